/*
 * Runs an export dialog for a view control. It works in one of two modes, chosen by the isAVI
 * flag. In AVI mode the constructor turns the start and end day values into text. On OK that text
 * is parsed back into an AviOptions, clamped and saved as settings. In image mode a capture-size
 * box is shown, where the pixel and inch boxes update each other through TextChanged handlers, and
 * Apply raises UpdateFormSize. Both modes suggest a path in a per-model folder, and OK stores that
 * path and the control's outer screen rectangle for the Rect, ExportFile and AVI properties.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

namespace EVRALIX.EE
{
    /// <summary>
    /// Export dialog for a model view. In AVI mode it collects the file, time range, skip, frame
    /// rate and compression. In PNG mode it edits the capture size in pixels and inches.
    /// </summary>
    public class frmAVIExport : Form
    {
        /// <summary>
        /// The control being exported. Its size is read for the capture box, it can be resized, and
        /// its outer screen rectangle is stored on OK.
        /// </summary>
        protected Control m_control;
        /// <summary>
        /// Written only by FormPosition, which runs from btnOK_Click, so it stays an empty
        /// Rectangle until OK gets past the overwrite check.
        /// </summary>
        protected Rectangle m_rect;
        protected bool m_isAVI;
        /// <summary>
        /// Created empty in the constructor and exposed through ExportForms. No method here adds to
        /// it.
        /// </summary>
        protected List<Object> m_forms;
        protected List<Form> m_mainforms;
        protected List<Form> m_subforms;

        /// <summary>
        /// Set from textBox3 only after the target path has been cleared, so it is null when the
        /// dialog ends any other way.
        /// </summary>
        protected String m_exportfile;
        /// <summary>
        /// Created only in AVI mode. In image mode it stays null, and so does the AVI property.
        /// </summary>
        protected AviOptions m_avi;
        protected EFDC.Model m_model;

        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBox1;
        private Button btnCancel;
        private Button btnOK;
        private GroupBox groupBox2;
        private Label label2;
        private TextBox txtStartDate;
        private TextBox txtEndDate;
        private Label label3;
        private Button btnMediaFile;
        private TextBox textBox3;
        private Label label1;
        private TextBox textBox2;
        private Label label4;
        private GroupBox groupBox3;
        private Label label5;
        private TextBox textBox1;
        private GroupBox groupBox5;
        private CheckBox checkBox1;
        private GroupBox groupBox4;
        private TextBox txtHeight;
        private Label label9;
        private Label label8;
        private TextBox txtWidth;
        private Button btnSetCaptureSize;
        private TextBox textBox4;
        private Label label6;
        private TextBox txtCaptureSize;
        private Label label7;
        private TextBox txtprtDimensionHeight;
        private Label label11;
        private Label label10;
        private TextBox txtprtDimensionWidth;

        public Rectangle Rect { get { return m_rect; } }
        public String ExportFile { get { return m_exportfile; } }
        public List<object> ExportForms { get { return m_forms; } }
        public AviOptions AVI { get { return m_avi; } }
        /// <summary>
        /// Raised by the Apply button with a Rect of (0, 0, width, height) taken from the pixel
        /// boxes.
        /// </summary>
        public event EventHandler<Rect> UpdateFormSize;



        /// <summary>
        /// start and end are day counts. In Julian mode they are shown as is. Otherwise they are
        /// added as days to times.BaseDate.
        /// </summary>
        public frmAVIExport(Form parent, Control control, EFDC.Model model, TimeArray times, bool isAVI, double start = 0.0, double end = 0.0)
        {
            m_forms = new List<Object>();
            m_mainforms = new List<Form>();
            m_subforms = new List<Form>();

            InitializeComponent();

            // Runs after InitializeComponent, so the executable's icon replaces the resource icon
            // set there.
            Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);

            // At a demo level above 2, the dialog closes before any member is set. The early
            // return skips all setup.
            if(Act_Program.DemoLevel > 2)
            {
                MessageBox.Show("This feature is not available in the Evaluation version");
                Close();
                return;
            }

            m_control = control;
            m_isAVI = isAVI;
            m_model = model;
            // Hidden by default. Only SetAutoSizeOptions shows it, in image mode.
            groupBox4.Visible = false;

            if (isAVI)
            {
                this.Text = "Capture an AVI File";
                groupBox5.Visible = true;

                m_avi = new AviOptions();
                m_avi.StartTime = start;
                m_avi.EndTime = end;

                // Defaults are 1 snapshot and 30 frames per second. The saved AVIExportTimeBegin
                // and AVIExportTimeEnd values are not read back here; the time boxes always come
                // from start and end.
                textBox2.Text = CommonLib.GetSetting("AVIExportTimeSkip", "1");
                textBox1.Text = CommonLib.GetSetting("AVIExportFrameRate", "30");

                String starts, ends;
                if (times.IsJulian)
                {
                    // Precision sets the number of decimals. For example, with Precision 3 a start
                    // of 12.5 shows as "12.500".
                    String format = String.Format("F{0}", times.Precision);
                    starts = start.ToString(format);
                    ends = end.ToString(format);
                }
                else
                {
                    // For example, a start of 1.5 shows BaseDate plus one day and twelve hours,
                    // formatted with times.Format.
                    DateTime tm = times.BaseDate;
                    tm = tm.AddDays(start);
                    starts = tm.ToString(times.Format);

                    tm = times.BaseDate;
                    tm = tm.AddDays(end);
                    ends = tm.ToString(times.Format);
                }

                txtStartDate.Text = starts;
                txtEndDate.Text = ends;
            }
            else
            {
                // m_control is already assigned above, and this call needs it to read the
                // control's size.
                SetAutoSizeOptions();
                this.Text = "Capture an application PNG Image";
                groupBox5.Visible = false;

                // With the AVI options hidden, the buttons move under the capture-size box and the
                // form shrinks to fit.
                btnOK.Top = groupBox4.Top + groupBox4.Height + 10;
                btnCancel.Top = btnOK.Top;

                // groupBox5 is hidden, so its height is left out. The 80 covers the margins and
                // the title bar.
                this.Height = groupBox1.Height + groupBox4.Height + btnOK.Height + 80;
            }

            // Folder group 3 holds videos and group 2 holds images, each per model hash. The
            // folder is created if it does not exist.
            string folder = isAVI ? FolderSettings.GetWorkingFolderByGroup(m_model.MD5Hash, 3, "") : FolderSettings.GetWorkingFolderByGroup(m_model.MD5Hash, 2, "");
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }

            // The default file name comes from the view; other parents (the chart window) give
            // their own name.
            string f1 = parent is frmView3D ? (parent as frmView3D).GetExportFileName() : parent is frmView2D ? (parent as frmView2D).GetExportFileName() : parent.Name;
            string f2 = m_isAVI ? ".avi" : ".png";
            textBox3.Text = Path.Combine(folder, f1 + f2);

        }

        /// <summary>
        /// The OK button's DialogResult is OK in InitializeComponent. Setting DialogResult here
        /// decides how the dialog ends, and the No set on a failed delete replaces the button's
        /// value.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Any existing file at the target path is deleted first. If it still exists
            // afterwards, the delete did not succeed, and the dialog refuses to continue rather
            // than overwrite it.
            Utilities.DeleteFile(textBox3.Text);
            if (File.Exists(textBox3.Text))
            {
                MessageBox.Show("Cannot overwrite existing file.");
                DialogResult = DialogResult.No;
                return;
            }

            // The rectangle is taken at this moment, so it includes any resizing done earlier with
            // Apply.
            FormPosition();
            m_exportfile = textBox3.Text;

            if (m_isAVI)
            {
                // DateTime.TryParse always writes its out argument. This DateBegin value is
                // replaced by each parse below, and text that cannot be read gives
                // DateTime.MinValue.
                DateTime tm = m_model.Timing.DateBegin;
                // The text is first read as a plain number of days, which is the Julian display
                // form. Otherwise it is read as a date and turned into days since DateBase. For
                // example, a date a day and a half after DateBase gives 1.5.
                if (!Double.TryParse(txtStartDate.Text, out m_avi.StartTime))
                {
                    DateTime.TryParse(txtStartDate.Text, out tm);
                    m_avi.StartTime = tm.ToOADate() - m_model.Timing.DateBase.ToOADate();
                }

                // The end time follows the same two-step parse as the start time.
                if (!Double.TryParse(txtEndDate.Text, out m_avi.EndTime))
                {
                    DateTime.TryParse(txtEndDate.Text, out tm);
                    m_avi.EndTime = tm.ToOADate() - m_model.Timing.DateBase.ToOADate();
                }

                // A blank box leaves the current TimeSkip unchanged. Text that is not a number
                // makes TryParse write 0, and the next line raises that to 1.
                if (textBox2.Text.Trim() != "")
                    int.TryParse(textBox2.Text, out m_avi.TimeSkip);
                // The snapshot skip is never below 1.
                if (m_avi.TimeSkip < 1) m_avi.TimeSkip = 1;

                if (textBox1.Text.Trim() != "")
                    int.TryParse(textBox1.Text, out m_avi.FrameRate);
                // The frame rate is kept at 1 or more, so unreadable or zero input still gives a
                // usable rate.
                if (m_avi.FrameRate < 1) m_avi.FrameRate = 1;

                // The box starts checked, so compression is on unless the user clears it.
                m_avi.AviCompressed = checkBox1.Checked;


                // The settings are saved exactly as typed, not as the parsed numbers.
                CommonLib.SaveSetting("AVIExportTimeBegin", txtStartDate.Text);
                CommonLib.SaveSetting("AVIExportTimeEnd", txtEndDate.Text);
                CommonLib.SaveSetting("AVIExportFrameRate", textBox1.Text);
                CommonLib.SaveSetting("AVIExportTimeSkip", textBox2.Text);

            }

            // Reached in image mode straight after the rectangle and file are stored, since
            // nothing in the AVI block applies.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Builds the screen rectangle of m_control including its frame. Border is half the width
        /// difference, and the title bar is the height difference minus one border. For example,
        /// Width 816 with client 800 gives border 8. Height 639 with client 600 gives a title bar
        /// of 31.
        /// </summary>
        void FormPosition()
        {
            Control c = m_control;
            Point tl = WinCapture.PointToCurrentScreen(c, Point.Empty);

            int border = (c.Width - c.ClientSize.Width) / 2;
            int titlebar = c.Height - c.ClientSize.Height - border;

            // Moves the client origin back to the outer top-left corner of the window frame.
            tl.Offset(-border, -titlebar);

            // br minus tl gives back c.Width and c.Height. So before rounding, w and h are just
            // the control's outer size; only the origin depends on the frame sizes.
            Point br = new Point(tl.X + c.Width, tl.Y + c.Height);

            int w = br.X - tl.X;
            int h = br.Y - tl.Y;

            // Width and height are rounded up to even numbers. For example, 817 x 639 becomes 818
            // x 640.
            if (w % 2 != 0)
                w++;
            if (h % 2 != 0)
                h++;

            m_rect = new Rectangle(tl.X, tl.Y, w, h);
        }

        /// <summary>
        /// Image mode only. Shows groupBox4 and fills it with the screen size, the desktop DPI and
        /// the current outer size of the control, using the same frame and even-rounding rules as
        /// FormPosition.
        /// </summary>
        private void SetAutoSizeOptions()
        {
            groupBox4.Visible = true;
            // Shows the primary screen's full bounds, for example "1920 x 1080".
            txtCaptureSize.Text = String.Format("{0} x {1}", Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
            // This height is overwritten inside the using block below, so the box ends up holding
            // DpiX.
            textBox4.Text = Screen.PrimaryScreen.Bounds.Height.ToString();

            // A handle of zero gives a Graphics for the whole screen, so DpiX is the desktop DPI.
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                textBox4.Text = g.DpiX.ToString();
            }

            Control c = m_control;
            Point tl = WinCapture.PointToCurrentScreen(c, Point.Empty);

            int border = (c.Width - c.ClientSize.Width) / 2;
            int titlebar = c.Height - c.ClientSize.Height - border;

            tl.Offset(-border, -titlebar);

            Point br = new Point(tl.X + c.Width, tl.Y + c.Height);

            int w = br.X - tl.X;
            int h = br.Y - tl.Y;

            if (w % 2 != 0)
                w++;
            if (h % 2 != 0)
                h++;

            // Setting txtWidth fires computerUnitLength. If txtHeight is still empty, its parse
            // fails and the call returns early. Setting txtHeight next fires it again, and that
            // call fills both inch boxes. Both calls need textBox4 to hold the DPI already, which
            // is why the DPI is written first.
            txtWidth.Text = w.ToString();
            txtHeight.Text = h.ToString();
        }

        /// <summary>
        /// Resizes m_control directly, and only when both pixel boxes hold whole numbers. Otherwise
        /// the control is left as it was.
        /// </summary>
        private void btnSetSize_Click(object sender, EventArgs e)
        {
            int w = 0, h = 0;
            if (int.TryParse(txtWidth.Text, out w) && int.TryParse(txtHeight.Text, out h))
            {
                Control c = m_control;
                c.Width = w;
                c.Height = h;
            }
        }

        /// <summary>
        /// A null from BrowseFiles means the dialog was cancelled or failed, and the current path
        /// is kept.
        /// </summary>
        private void btnMediaFile_Click(object sender, EventArgs e)
        {
            string file;
            if (m_isAVI)
                file = BrowseFiles("Avi Files (*.avi)|*.avi");
            else
                file = BrowseFiles("PNG Files (*.png)|*.png");
            if (file != null)
                textBox3.Text = file;
        }

        /// <summary>
        /// Returns the chosen path, or null on cancel or on any exception, which is shown in a
        /// message box.
        /// </summary>
        private string BrowseFiles(string filter)
        {
            try
            {
                using (SaveFileDialog dlg = new SaveFileDialog())
                {
                dlg.Filter = filter;
                dlg.FilterIndex = 1;
                dlg.RestoreDirectory = true;
                if (m_isAVI)
                    dlg.InitialDirectory = textBox3.Text.Length > 0 ? TrimFilename() : FolderSettings.GetWorkingFolderByGroup(m_model.MD5Hash, 3, "");
                else
                    dlg.InitialDirectory = textBox3.Text.Length > 0 ? TrimFilename() : FolderSettings.GetWorkingFolderByGroup(m_model.MD5Hash, 2, "");


                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // The chosen folder is remembered twice: as the general working folder and for
                    // this model's video or image group.
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dlg.FileName));
                    if (m_isAVI)
                        FolderSettings.SetWorkingFolderByGroup(m_model.MD5Hash, 3, Path.GetDirectoryName(dlg.FileName));
                    else
                        FolderSettings.SetWorkingFolderByGroup(m_model.MD5Hash, 2, Path.GetDirectoryName(dlg.FileName));

                    return dlg.FileName;
                }
                else
                    return null;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "File Selection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        /// <summary>
        /// For example, "D:\exports\view.png" gives "D:\exports\". Paths that use only forward
        /// slashes give an empty string.
        /// </summary>
        private string TrimFilename()
        {
            // Keeps the folder part, including the trailing backslash. If there is no backslash,
            // it returns an empty string.
            return textBox3.Text.Substring(0, textBox3.Text.LastIndexOf(@"\") + 1);
        }

        private void frmAVIExport_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// This only raises UpdateFormSize with the entered size. Resizing is left to the
        /// subscriber.
        /// </summary>
        private void btnSetCaptureSize_Click(object sender, EventArgs e)
        {
            int w = 0, h = 0;
            if (int.TryParse(txtWidth.Text, out w) && int.TryParse(txtHeight.Text, out h))
            {
                // With no subscriber, Apply does nothing.
                if (UpdateFormSize != null)
                    UpdateFormSize(sender, new Rect(0, 0, w, h));
            }
        }

        private void txtPixelWidth_TextChanged(object sender, EventArgs e)
        {
            computerUnitLength();
        }

        private void txtPixelHeight_TextChanged(object sender, EventArgs e)
        {
            computerUnitLength();
        }

        /// <summary>
        /// Converts the pixel boxes to inches. The DPI is parsed before the pixel boxes are
        /// checked, so it relies on textBox4 already holding a number. SetAutoSizeOptions writes it
        /// before any pixel box changes, and the box is disabled so the user cannot edit it.
        /// </summary>
        private void computerUnitLength()
        {
            int width = 0, height = 0;
            double dpi = double.Parse(textBox4.Text);

            if (!int.TryParse(txtWidth.Text, out width) || !int.TryParse(txtHeight.Text, out height)) return;

            // Unhooking the inch handlers stops the text written below from recalculating the
            // pixel boxes. Without this, the two conversions would trigger each other.
            txtprtDimensionWidth.TextChanged -= new EventHandler(txtprtDimensionWidth_TextChanged);
            txtprtDimensionHeight.TextChanged -= new EventHandler(txtprtDimensionHeight_TextChanged);

            // Inches are pixels divided by DPI. For example, 1920 px at 96 DPI gives 20.
            txtprtDimensionWidth.Text = String.Format("{0}", width / dpi);
            txtprtDimensionHeight.Text = String.Format("{0}", height / dpi);

            txtprtDimensionWidth.TextChanged += new EventHandler(txtprtDimensionWidth_TextChanged);
            txtprtDimensionHeight.TextChanged += new EventHandler(txtprtDimensionHeight_TextChanged);
        }



        /// <summary>
        /// An edit to either inch box recalculates both pixel boxes from both inch boxes.
        /// </summary>
        private void txtprtDimensionWidth_TextChanged(object sender, EventArgs e)
        {
            computerPixelLength();
        }

        private void txtprtDimensionHeight_TextChanged(object sender, EventArgs e)
        {
            computerPixelLength();
        }

        /// <summary>
        /// Converts the inch boxes back to pixels, the reverse of computerUnitLength. It returns
        /// early if either box is not a number.
        /// </summary>
        private void computerPixelLength()
        {
            double width = 0, height = 0;
            double dpi = double.Parse(textBox4.Text);

            if (!double.TryParse(txtprtDimensionWidth.Text, out width) || !double.TryParse(txtprtDimensionHeight.Text, out height)) return;

            // Unhooked for the same reason as in computerUnitLength, so the pixel edits do not
            // fire back into the inch boxes.
            txtWidth.TextChanged -= new EventHandler(txtPixelWidth_TextChanged);
            txtHeight.TextChanged -= new EventHandler(txtPixelHeight_TextChanged);
            // The result is rounded to whole pixels. For example, 6.5 in at 96 DPI gives 624.
            txtWidth.Text = String.Format("{0}", Math.Round(width * dpi, 0));
            txtHeight.Text = String.Format("{0}", Math.Round(height * dpi, 0));
            txtWidth.TextChanged += new EventHandler(txtPixelWidth_TextChanged);
            txtHeight.TextChanged += new EventHandler(txtPixelHeight_TextChanged);
        }

        /// <summary>
        /// Disposes components only when it is set. InitializeComponent here never assigns it, so
        /// only the base Form dispose does any work.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// groupBox4 and groupBox5 sit almost at the same place, and the constructor makes only one
        /// visible per mode. The TextChanged wiring below links the pixel boxes to
        /// computerUnitLength and the inch boxes to computerPixelLength. The 503 x 244 client size
        /// fits AVI mode; image mode resets Height in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAVIExport));
            this.groupBox1 = new GroupBox();
            this.btnMediaFile = new Button();
            this.textBox3 = new TextBox();
            this.label1 = new Label();
            this.groupBox2 = new GroupBox();
            this.textBox2 = new TextBox();
            this.label4 = new Label();
            this.txtEndDate = new TextBox();
            this.label3 = new Label();
            this.label2 = new Label();
            this.txtStartDate = new TextBox();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.groupBox3 = new GroupBox();
            this.checkBox1 = new CheckBox();
            this.label5 = new Label();
            this.textBox1 = new TextBox();
            this.groupBox5 = new GroupBox();
            this.groupBox4 = new GroupBox();
            this.textBox4 = new TextBox();
            this.label6 = new Label();
            this.txtCaptureSize = new TextBox();
            this.btnSetCaptureSize = new Button();
            this.txtHeight = new TextBox();
            this.label9 = new Label();
            this.label8 = new Label();
            this.txtWidth = new TextBox();
            this.label7 = new Label();
            this.txtprtDimensionHeight = new TextBox();
            this.label11 = new Label();
            this.label10 = new Label();
            this.txtprtDimensionWidth = new TextBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnMediaFile);
            this.groupBox1.Controls.Add(this.textBox3);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(481, 49);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Output";
            // 
            // btnMediaFile
            // 
            this.btnMediaFile.Location = new Point(413, 19);
            this.btnMediaFile.Name = "btnMediaFile";
            this.btnMediaFile.Size = new Size(62, 20);
            this.btnMediaFile.TabIndex = 3;
            this.btnMediaFile.Text = "Browse";
            this.btnMediaFile.Click += new EventHandler(this.btnMediaFile_Click);
            // 
            // textBox3
            // 
            this.textBox3.Location = new Point(114, 20);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new Size(293, 20);
            this.textBox3.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Location = new Point(9, 20);
            this.label1.Name = "label1";
            this.label1.Size = new Size(102, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "File Name:";
            this.label1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.textBox2);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.txtEndDate);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.txtStartDate);
            this.groupBox2.Location = new Point(6, 19);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(305, 109);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Time Range";
            // 
            // textBox2
            // 
            this.textBox2.Location = new Point(204, 71);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Size(95, 20);
            this.textBox2.TabIndex = 6;
            this.textBox2.Text = "1";
            // 
            // label4
            // 
            this.label4.Location = new Point(4, 71);
            this.label4.Name = "label4";
            this.label4.Size = new Size(201, 20);
            this.label4.TabIndex = 5;
            this.label4.Text = "Time Skip (snapshots):";
            this.label4.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtEndDate
            // 
            this.txtEndDate.Location = new Point(172, 45);
            this.txtEndDate.Name = "txtEndDate";
            this.txtEndDate.Size = new Size(127, 20);
            this.txtEndDate.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.Location = new Point(6, 45);
            this.label3.Name = "label3";
            this.label3.Size = new Size(162, 20);
            this.label3.TabIndex = 3;
            this.label3.Text = "End Time:";
            this.label3.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new Point(6, 19);
            this.label2.Name = "label2";
            this.label2.Size = new Size(162, 20);
            this.label2.TabIndex = 1;
            this.label2.Text = "Start Time:";
            this.label2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtStartDate
            // 
            this.txtStartDate.Location = new Point(172, 19);
            this.txtStartDate.Name = "txtStartDate";
            this.txtStartDate.Size = new Size(127, 20);
            this.txtStartDate.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(418, 211);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(336, 211);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.checkBox1);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.textBox1);
            this.groupBox3.Location = new Point(317, 19);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(158, 109);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Video";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = CheckState.Checked;
            this.checkBox1.Location = new Point(18, 46);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new Size(104, 17);
            this.checkBox1.TabIndex = 3;
            this.checkBox1.Text = "Compress Video";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.Location = new Point(6, 18);
            this.label5.Name = "label5";
            this.label5.Size = new Size(102, 20);
            this.label5.TabIndex = 1;
            this.label5.Text = "Frame Rate:";
            this.label5.TextAlign = ContentAlignment.MiddleRight;
            // 
            // textBox1
            // 
            this.textBox1.Location = new Point(111, 18);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(41, 20);
            this.textBox1.TabIndex = 2;
            this.textBox1.Tag = "";
            this.textBox1.Text = "30";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.groupBox2);
            this.groupBox5.Controls.Add(this.groupBox3);
            this.groupBox5.Location = new Point(12, 65);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new Size(481, 140);
            this.groupBox5.TabIndex = 2;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "AVI Options";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.txtprtDimensionHeight);
            this.groupBox4.Controls.Add(this.label11);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Controls.Add(this.txtprtDimensionWidth);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.textBox4);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.txtCaptureSize);
            this.groupBox4.Controls.Add(this.btnSetCaptureSize);
            this.groupBox4.Controls.Add(this.txtHeight);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Controls.Add(this.txtWidth);
            this.groupBox4.Location = new Point(12, 67);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(481, 126);
            this.groupBox4.TabIndex = 5;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Capture Size";
            // 
            // textBox4
            // 
            this.textBox4.Enabled = false;
            this.textBox4.Location = new Point(388, 19);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new Size(81, 20);
            this.textBox4.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.Location = new Point(5, 16);
            this.label6.Name = "label6";
            this.label6.Size = new Size(149, 20);
            this.label6.TabIndex = 6;
            this.label6.Text = "Screen Resolution:";
            this.label6.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtCaptureSize
            // 
            this.txtCaptureSize.Enabled = false;
            this.txtCaptureSize.Location = new Point(158, 17);
            this.txtCaptureSize.Name = "txtCaptureSize";
            this.txtCaptureSize.Size = new Size(101, 20);
            this.txtCaptureSize.TabIndex = 7;
            // 
            // btnSetCaptureSize
            // 
            this.btnSetCaptureSize.Location = new Point(406, 97);
            this.btnSetCaptureSize.Name = "btnSetCaptureSize";
            this.btnSetCaptureSize.Size = new Size(62, 23);
            this.btnSetCaptureSize.TabIndex = 5;
            this.btnSetCaptureSize.Text = "Apply";
            this.btnSetCaptureSize.Click += new EventHandler(this.btnSetCaptureSize_Click);
            // 
            // txtHeight
            // 
            this.txtHeight.Location = new Point(388, 45);
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.Size = new Size(81, 20);
            this.txtHeight.TabIndex = 4;
            this.txtHeight.TextChanged += new EventHandler(this.txtPixelHeight_TextChanged);
            // 
            // label9
            // 
            this.label9.Location = new Point(261, 43);
            this.label9.Name = "label9";
            this.label9.Size = new Size(121, 20);
            this.label9.TabIndex = 3;
            this.label9.Text = "Height (pixels):";
            this.label9.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            this.label8.Location = new Point(19, 43);
            this.label8.Name = "label8";
            this.label8.Size = new Size(135, 20);
            this.label8.TabIndex = 1;
            this.label8.Text = "Width (pixels):";
            this.label8.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtWidth
            // 
            this.txtWidth.Location = new Point(158, 43);
            this.txtWidth.Name = "txtWidth";
            this.txtWidth.Size = new Size(81, 20);
            this.txtWidth.TabIndex = 2;
            this.txtWidth.TextChanged += new EventHandler(this.txtPixelWidth_TextChanged);
            // 
            // label7
            // 
            this.label7.Location = new Point(282, 17);
            this.label7.Name = "label7";
            this.label7.Size = new Size(100, 20);
            this.label7.TabIndex = 10;
            this.label7.Text = "DPI:";
            this.label7.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtprtDimensionHeight
            // 
            this.txtprtDimensionHeight.Location = new Point(388, 71);
            this.txtprtDimensionHeight.Name = "txtprtDimensionHeight";
            this.txtprtDimensionHeight.Size = new Size(81, 20);
            this.txtprtDimensionHeight.TabIndex = 14;
            this.txtprtDimensionHeight.TextChanged += new EventHandler(this.txtprtDimensionHeight_TextChanged);
            // 
            // label11
            // 
            this.label11.Location = new Point(261, 71);
            this.label11.Name = "label11";
            this.label11.Size = new Size(121, 20);
            this.label11.TabIndex = 13;
            this.label11.Text = "Height (inches):";
            this.label11.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label10
            // 
            this.label10.Location = new Point(19, 70);
            this.label10.Name = "label10";
            this.label10.Size = new Size(135, 20);
            this.label10.TabIndex = 11;
            this.label10.Text = "Width (inches):";
            this.label10.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtprtDimensionWidth
            // 
            this.txtprtDimensionWidth.Location = new Point(158, 69);
            this.txtprtDimensionWidth.Name = "txtprtDimensionWidth";
            this.txtprtDimensionWidth.Size = new Size(81, 20);
            this.txtprtDimensionWidth.TabIndex = 12;
            this.txtprtDimensionWidth.TextChanged += new EventHandler(this.txtprtDimensionWidth_TextChanged);
            // 
            // frmAVIExport
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.ClientSize = new Size(503, 244);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox5);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAVIExport";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Export";
            this.Load += new EventHandler(this.frmAVIExport_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
