/*
 * Dialog that collects an output bitmap's file path, pixel size and resolution. The constructor
 * fills the text box and spinners from the caller's values while m_updating is set. After that,
 * the spinner handlers round to tens and keep the aspect ratio, the resolution combo rescales both
 * spinners, and the format combo rewrites the extension. Browse and the format combo update
 * m_filename as they go, while OK also copies the spinners into m_size, which callers read back
 * through FileName and BitmapSize.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVRALIX.EFDC;
using Obfuscator.Runtime;
using Obfuscator.Strings;


namespace EVRALIX
{
  /// <summary>
  /// Dialog state: m_size keeps the caller's size, so aspect-ratio scaling always uses the original
  /// proportions rather than the current spinner values.
  /// </summary>
  public class frmBitmapSettings : Form
  {
    /// <summary>
    /// May be null; Browse then skips the folder check and the group working folder.
    /// </summary>
    protected Model m_model;
    protected string m_filename;
    protected System.Drawing.Size m_size;
    protected int m_resolution;
    /// <summary>
    /// Set around programmatic value changes; the spinner and resolution handlers return early
    /// while it is true, but the format handler does not check it.
    /// </summary>
    private bool m_updating;
    private IContainer components;
    private Label lblFile;
    private Button btnBrowse;
    private TextBox txtFileName;
    private GroupBox grpSize;
    private Label lblHeight;
    private Label lblWidth;
    private ComboBox cboResolution;
    private CheckBox chkKeepAspect;
    private Label lblResolution;
    private Button btnCancel;
    private Button btnOK;
    private NumericUpDown nudHeight;
    private NumericUpDown nudWidth;
    private Label lblFormat;
    private ComboBox cboFormat;

    /// <summary>
    /// Holds the caller's name until Browse, a format change or OK replaces it.
    /// </summary>
    public string FileName => m_filename;

    /// <summary>
    /// Updated only in btnOK_Click, so after Cancel this is still the caller's size.
    /// </summary>
    public System.Drawing.Size BitmapSize => m_size;

    public frmBitmapSettings()
    {
      ProtectionRuntime.Initialize();
      InitializeComponent();
    }

    public frmBitmapSettings(Model model, string filename, System.Drawing.Size size)
    {
      ProtectionRuntime.Initialize();
      InitializeComponent();
      m_model = model;
      m_filename = filename;
      txtFileName.Text = m_filename;
      m_size = size;
      // Setting the spinners fires their ValueChanged handlers; the flag stops them from rounding
      // or rescaling the caller's size.
      m_updating = true;
      // NumericUpDown throws if a value lies outside Minimum..Maximum, so the caller's size must
      // fit 0 to 1000000.
      nudWidth.Value = size.Width;
      nudHeight.Value = size.Height;
      // filename must not be null, because the extension is lower-cased; a name without an
      // extension yields an empty string.
      string extension = System.IO.Path.GetExtension(filename);
      // The size group is disabled for one specific extension; Browse and the format handler
      // repeat the same test.
      grpSize.Enabled = extension.ToLower() != StringDecoder.Decode(785308945 >> 5 ^ 24538958);
      // Selecting an item raises cboFormat_SelectedIndexChanged, which m_updating does not block;
      // it rebuilds the text box from the directory, base name and this same extension.
      cboFormat.SelectedItem = extension.ToLower();
      // m_resolution is the baseline for later rescaling in cboResolution_SelectedIndexChanged.
      int.TryParse(cboResolution.Text, out m_resolution);
      m_updating = false;
    }

    private void btnBrowse_Click(object e, EventArgs g)
    {
      try
      {
        if (m_model != null)
          FolderEE.CheckFolder(m_model.WorkPath, StringDecoder.Decode(-731545453 ^ -731540721));
        string str1 = System.IO.Path.Combine(FolderSettings.ModelFolder, StringDecoder.Decode(unchecked (926649025 + -1612466031) ^ -685813554));
        SaveFileDialog saveFileDialog = new SaveFileDialog();
        saveFileDialog.Filter = StringDecoder.Decode(91990982 ^ 91992692);
        saveFileDialog.Title = StringDecoder.Decode(-748495839 ^ -748501197);
        if (m_model != null)
          saveFileDialog.InitialDirectory = FolderSettings.GetWorkingFolderByGroup(m_model.MD5Hash, 2, "");
        // A non-empty model folder overrides the group working folder set above.
        if (!string.IsNullOrEmpty(str1))
        {
          saveFileDialog.InitialDirectory = str1;
          saveFileDialog.FileName = m_filename;
        }
        string extension = System.IO.Path.GetExtension(saveFileDialog.FileName);
        string str2 = extension.ToLower();
        // FilterIndex is 1-based and must follow the order of entries in the Filter string.
        if (str2 == StringDecoder.Decode(-965466887 >> 5 ^ -30164863))
          saveFileDialog.FilterIndex = 1;
        else if (str2 == StringDecoder.Decode(1004576597 ^ 1004571857))
          saveFileDialog.FilterIndex = 2;
        else if (str2 == StringDecoder.Decode(128374093 ^ 128372239))
          saveFileDialog.FilterIndex = 3;
        else if (str2 == StringDecoder.Decode(-748495839 ^ -748501137))
          saveFileDialog.FilterIndex = 4;
        else if (str2 == StringDecoder.Decode(1381170779 ^ 1381164289))
          saveFileDialog.FilterIndex = 5;
        else if (str2 == StringDecoder.Decode(1424425023 ^ 1424431961))
          saveFileDialog.FilterIndex = 6;
        // Cancel or an empty name leaves the text box, m_filename and the format untouched.
        if (saveFileDialog.ShowDialog(this) == DialogResult.OK && saveFileDialog.FileName != "")
        {
          txtFileName.Text = saveFileDialog.FileName;
          m_filename = saveFileDialog.FileName;
          FolderSettings.SetWorkingFolder(System.IO.Path.GetDirectoryName(saveFileDialog.FileName));
          extension = System.IO.Path.GetExtension(saveFileDialog.FileName);
          grpSize.Enabled = extension.ToLower() != StringDecoder.Decode(-1077998522 ^ -1077996064);
          cboFormat.SelectedItem = extension.ToLower();
          FolderSettings.SetWorkingFolder(System.IO.Path.GetDirectoryName(saveFileDialog.FileName));
        }
      }
      catch (Exception ex)
      {
        // Any failure while browsing is reported here instead of escaping the click handler.
        MessageBox.Show(ex.Message, StringDecoder.Decode(1335921129 << 6 ^ -400396320), MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// btnOK has DialogResult.OK, so the form closes after this handler copies the values out.
    /// </summary>
    private void btnOK_Click(object e, EventArgs g)
    {
      m_filename = txtFileName.Text;
      // Spinner values are whole numbers here, so the decimal-to-int casts lose nothing.
      m_size = new System.Drawing.Size((int) nudWidth.Value, (int) nudHeight.Value);
    }

    private void frmBitmapSettings_Load(object e, EventArgs g)
    {
    }

    private void nudWidth_ValueChanged(object e, EventArgs g)
    {
      if (m_updating)
        return;
      long result;
      // The decimal is parsed through its string, so a value with a fractional part fails to parse
      // and the handler does nothing.
      if (!long.TryParse(nudWidth.Value.ToString(), out result))
        return;
      // Rounds down to a multiple of 10 to match Increment, e.g. 1234 -> 1230.
      long num = result / 10L * 10L;
      // Assigning Value re-raises ValueChanged; the flag keeps the two handlers from calling each
      // other.
      m_updating = true;
      nudWidth.Value = num;
      if (chkKeepAspect.Checked)
        nudHeight.Value = Math.Min(num * m_size.Height / m_size.Width, (long) nudHeight.Maximum);
      m_updating = false;
    }

    private void nudHeight_ValueChanged(object e, EventArgs g)
    {
      if (m_updating)
        return;
      long result;
      if (!long.TryParse(nudHeight.Value.ToString(), out result))
        return;
      long num = result / 10L * 10L;
      m_updating = true;
      nudHeight.Value = num;
      if (chkKeepAspect.Checked)
        nudWidth.Value = Math.Min(num * m_size.Width / m_size.Height, (long) nudWidth.Maximum);
      m_updating = false;
    }

    private void cboResolution_SelectedIndexChanged(object e, EventArgs g)
    {
      if (m_updating)
        return;
      int result;
      if (!int.TryParse(cboResolution.Text, out result))
        return;
      // Pixel size scales with the resolution ratio, e.g. going from 96 to 192 turns 800 into
      // 192*800/96 = 1600.
      long num1 = (long) nudWidth.Value;
      long num2 = (long) nudHeight.Value;
      m_updating = true;
      // Integer division truncates, e.g. 96 to 72 with width 1000 gives 72*1000/96 = 750.
      nudWidth.Value = result * num1 / m_resolution;
      nudHeight.Value = result * num2 / m_resolution;
      // Updated after scaling so the next change is measured from this resolution.
      m_resolution = result;
      m_updating = false;
    }

    private void cboFormat_SelectedIndexChanged(object e, EventArgs g)
    {
      string str = cboFormat.Text;
      // The combo text is appended directly to the bare file name, so each format item must
      // include its leading dot.
      string dir = string.IsNullOrWhiteSpace(txtFileName.Text) ? "" : System.IO.Path.GetDirectoryName(txtFileName.Text) ?? txtFileName.Text;
      // E.g. a path ending in map.png with .jpg selected becomes the same path ending in map.jpg.
      txtFileName.Text = System.IO.Path.Combine(dir, System.IO.Path.GetFileNameWithoutExtension(txtFileName.Text) + str);
      m_filename = txtFileName.Text;
      // Unlike the other two places, this tests the combo text rather than an extracted extension.
      grpSize.Enabled = str.ToLower() != StringDecoder.Decode(1496166135 ^ 1496168273);
    }

    /// <summary>
    /// Disposes designer-owned components before the base form releases its controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout: both spinners step by 10 up to 1000000, Keep Aspect starts checked, and
    /// OK and Cancel carry DialogResult values that close the form.
    /// </summary>
    private void InitializeComponent()
    {
      lblFile = new Label();
      btnBrowse = new Button();
      txtFileName = new TextBox();
      grpSize = new GroupBox();
      nudHeight = new NumericUpDown();
      nudWidth = new NumericUpDown();
      lblHeight = new Label();
      lblWidth = new Label();
      cboResolution = new ComboBox();
      chkKeepAspect = new CheckBox();
      lblResolution = new Label();
      btnCancel = new Button();
      btnOK = new Button();
      lblFormat = new Label();
      cboFormat = new ComboBox();
      grpSize.SuspendLayout();
      ((ISupportInitialize) nudHeight).BeginInit();
      ((ISupportInitialize) nudWidth).BeginInit();
      SuspendLayout();
      lblFile.Location = new System.Drawing.Point(15, 15);
      lblFile.Margin = new Padding(4, 0, 4, 0);
      lblFile.Name = StringDecoder.Decode(128374093 ^ 128372287);
      lblFile.Size = new System.Drawing.Size(73, 25);
      lblFile.TabIndex = 7;
      lblFile.Text = StringDecoder.Decode(-2130204973 ^ -2130199209);
      lblFile.TextAlign = ContentAlignment.MiddleRight;
      btnBrowse.Location = new System.Drawing.Point(676, 14);
      btnBrowse.Margin = new Padding(4, 4, 4, 4);
      btnBrowse.Name = StringDecoder.Decode(-1308978409 ^ -1308981107);
      btnBrowse.Size = new System.Drawing.Size(33, 25);
      btnBrowse.TabIndex = 6;
      btnBrowse.Text = StringDecoder.Decode(2130271355 ^ 2130266059);
      btnBrowse.UseVisualStyleBackColor = true;
      btnBrowse.Click += new EventHandler(btnBrowse_Click);
      txtFileName.Location = new System.Drawing.Point(91, 15);
      txtFileName.Margin = new Padding(4, 4, 4, 4);
      txtFileName.Name = StringDecoder.Decode(~1867380183 ^ -1867378286);
      txtFileName.Size = new System.Drawing.Size(577, 22);
      txtFileName.TabIndex = 5;
      grpSize.Controls.Add(nudHeight);
      grpSize.Controls.Add(nudWidth);
      grpSize.Controls.Add(lblHeight);
      grpSize.Controls.Add(lblWidth);
      grpSize.Controls.Add(cboResolution);
      grpSize.Controls.Add(chkKeepAspect);
      grpSize.Controls.Add(lblResolution);
      grpSize.Location = new System.Drawing.Point(19, 73);
      grpSize.Margin = new Padding(4, 4, 4, 4);
      grpSize.Name = StringDecoder.Decode(1926056488 ^ 1926058468);
      grpSize.Padding = new Padding(4, 4, 4, 4);
      grpSize.Size = new System.Drawing.Size(692, 100);
      grpSize.TabIndex = 8;
      grpSize.TabStop = false;
      grpSize.Text = StringDecoder.Decode(-996008377 ^ -996014687);
      nudHeight.Increment = new Decimal(new int[4]
      {
        10,
        0,
        0,
        0
      });
      nudHeight.Location = new System.Drawing.Point(419, 64);
      nudHeight.Margin = new Padding(4, 4, 4, 4);
      nudHeight.Maximum = new Decimal(new int[4]
      {
        1000000,
        0,
        0,
        0
      });
      nudHeight.Name = StringDecoder.Decode(1191104363 ^ 1191105379);
      nudHeight.Size = new System.Drawing.Size(113, 22);
      nudHeight.TabIndex = 17;
      nudHeight.ValueChanged += new EventHandler(nudHeight_ValueChanged);
      nudWidth.Increment = new Decimal(new int[4]
      {
        10,
        0,
        0,
        0
      });
      nudWidth.Location = new System.Drawing.Point(216, 64);
      nudWidth.Margin = new Padding(4, 4, 4, 4);
      nudWidth.Maximum = new Decimal(new int[4]
      {
        1000000,
        0,
        0,
        0
      });
      nudWidth.Name = StringDecoder.Decode(-289089772 ^ -289092864);
      nudWidth.Size = new System.Drawing.Size(113, 22);
      nudWidth.TabIndex = 16;
      nudWidth.ValueChanged += new EventHandler(nudWidth_ValueChanged);
      lblHeight.Location = new System.Drawing.Point(337, 62);
      lblHeight.Margin = new Padding(4, 0, 4, 0);
      lblHeight.Name = StringDecoder.Decode(-656249745 ^ -656246179);
      lblHeight.Size = new System.Drawing.Size(73, 25);
      lblHeight.TabIndex = 14;
      lblHeight.Text = StringDecoder.Decode(unchecked (-(208256076)) ^ -208248940);
      lblHeight.TextAlign = ContentAlignment.MiddleRight;
      lblWidth.Location = new System.Drawing.Point(13, 62);
      lblWidth.Margin = new Padding(4, 0, 4, 0);
      lblWidth.Name = StringDecoder.Decode(unchecked (679318654 + -360028858) ^ 319287014);
      lblWidth.Size = new System.Drawing.Size(195, 25);
      lblWidth.TabIndex = 12;
      lblWidth.Text = StringDecoder.Decode(unchecked (-1343176046 - -232924495) ^ -1110246445);
      lblWidth.TextAlign = ContentAlignment.MiddleRight;
      cboResolution.FormattingEnabled = true;
      cboResolution.Items.AddRange(new object[7]
      {
        StringDecoder.Decode(1247486763 ^ 1247493999),
        StringDecoder.Decode(946153512 << 5 ^ 212146508),
        StringDecoder.Decode(-289089772 ^ -289092798),
        StringDecoder.Decode(~1418312919 ^ -1418305720),
        StringDecoder.Decode(-(208256076) ^ -208248866),
        StringDecoder.Decode(unchecked (488909907 - -2145286189) ^ -1660765964),
        StringDecoder.Decode(-1888641184 >> 4 ^ -118045304)
      });
      cboResolution.Location = new System.Drawing.Point(216, 27);
      cboResolution.Margin = new Padding(4, 4, 4, 4);
      cboResolution.Name = StringDecoder.Decode(1543412711 ^ 1543407469);
      cboResolution.Size = new System.Drawing.Size(112, 24);
      cboResolution.TabIndex = 11;
      cboResolution.Text = StringDecoder.Decode(-78597962 >> 4 ^ -4909233);
      cboResolution.SelectedIndexChanged += new EventHandler(cboResolution_SelectedIndexChanged);
      chkKeepAspect.AutoSize = true;
      chkKeepAspect.Checked = true;
      chkKeepAspect.CheckState = CheckState.Checked;
      chkKeepAspect.Location = new System.Drawing.Point(540, 64);
      chkKeepAspect.Margin = new Padding(4, 4, 4, 4);
      chkKeepAspect.Name = StringDecoder.Decode(-212853004 ^ -212860306);
      chkKeepAspect.RightToLeft = RightToLeft.Yes;
      chkKeepAspect.Size = new System.Drawing.Size(138, 21);
      chkKeepAspect.TabIndex = 10;
      chkKeepAspect.Text = StringDecoder.Decode(unchecked (-(142190750)) ^ -142193716);
      chkKeepAspect.TextAlign = ContentAlignment.MiddleCenter;
      chkKeepAspect.UseVisualStyleBackColor = true;
      lblResolution.Location = new System.Drawing.Point(13, 28);
      lblResolution.Margin = new Padding(4, 0, 4, 0);
      lblResolution.Name = StringDecoder.Decode(2130271355 ^ 2130266905);
      lblResolution.Size = new System.Drawing.Size(195, 25);
      lblResolution.TabIndex = 9;
      lblResolution.Text = StringDecoder.Decode(-1514479675 << 3 ^ 769057532);
      lblResolution.TextAlign = ContentAlignment.MiddleRight;
      btnCancel.DialogResult = DialogResult.Cancel;
      btnCancel.Location = new System.Drawing.Point(611, 180);
      btnCancel.Margin = new Padding(4, 4, 4, 4);
      btnCancel.Name = StringDecoder.Decode(-753834057 ^ 2076477289 ^ -1462372506);
      btnCancel.Size = new System.Drawing.Size(100, 28);
      btnCancel.TabIndex = 27;
      btnCancel.Text = StringDecoder.Decode(785308945 >> 5 ^ 24535334);
      btnCancel.UseVisualStyleBackColor = true;
      btnOK.DialogResult = DialogResult.OK;
      btnOK.Location = new System.Drawing.Point(476, 180);
      btnOK.Margin = new Padding(4, 4, 4, 4);
      btnOK.Name = StringDecoder.Decode(unchecked (1024178455 - 1987982814) ^ -963799847);
      btnOK.Size = new System.Drawing.Size(100, 28);
      btnOK.TabIndex = 26;
      btnOK.Text = StringDecoder.Decode(-710900204 ^ -710897158);
      btnOK.UseVisualStyleBackColor = true;
      btnOK.Click += new EventHandler(btnOK_Click);
      lblFormat.Location = new System.Drawing.Point(453, 44);
      lblFormat.Margin = new Padding(4, 0, 4, 0);
      lblFormat.Name = StringDecoder.Decode(unchecked (367687729 - -402334483) ^ 770018688);
      lblFormat.Size = new System.Drawing.Size(139, 25);
      lblFormat.TabIndex = 28;
      lblFormat.Text = StringDecoder.Decode(unchecked (-(208256076)) ^ -208249156);
      lblFormat.TextAlign = ContentAlignment.MiddleRight;
      cboFormat.FormattingEnabled = true;
      cboFormat.Items.AddRange(new object[6]
      {
        StringDecoder.Decode(91990982 ^ 91992672),
        StringDecoder.Decode(-276598196 >> 3 ^ -34570803),
        StringDecoder.Decode(1424425023 ^ 1424431997),
        StringDecoder.Decode(-681744763 ^ -681738805),
        StringDecoder.Decode(unchecked (-1503228310 - 337923221) ^ -1841145201),
        StringDecoder.Decode(-1810818877 ^ -1810824283)
      });
      cboFormat.Location = new System.Drawing.Point(600, 45);
      cboFormat.Margin = new Padding(4, 4, 4, 4);
      cboFormat.Name = StringDecoder.Decode(-1810818877 ^ -1810823709);
      cboFormat.Size = new System.Drawing.Size(68, 24);
      cboFormat.TabIndex = 11;
      cboFormat.SelectedIndexChanged += new EventHandler(cboFormat_SelectedIndexChanged);
      AutoScaleDimensions = new SizeF(8f, 16f);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new System.Drawing.Size(723, 218);
      Controls.Add(lblFormat);
      Controls.Add(btnCancel);
      Controls.Add(btnOK);
      Controls.Add(grpSize);
      Controls.Add(cboFormat);
      Controls.Add(lblFile);
      Controls.Add(btnBrowse);
      Controls.Add(txtFileName);
      FormBorderStyle = FormBorderStyle.FixedToolWindow;
      Margin = new Padding(4, 4, 4, 4);
      Name = StringDecoder.Decode(unchecked (-(-802676743)) ^ 802684221);
      StartPosition = FormStartPosition.CenterScreen;
      Text = StringDecoder.Decode(-996008377 ^ -996015321);
      Load += new EventHandler(frmBitmapSettings_Load);
      grpSize.ResumeLayout(false);
      grpSize.PerformLayout();
      ((ISupportInitialize) nudHeight).EndInit();
      ((ISupportInitialize) nudWidth).EndInit();
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
