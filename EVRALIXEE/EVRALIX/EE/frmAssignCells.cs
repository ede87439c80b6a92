/*
 * Builds one float per grid cell from a value the user types, applied in one of four ways: to
 * every cell, to cells whose centers fall inside polygons from a shape file, to cells containing
 * X, Y points from a text file, or to cells named by I, J in a text file. OnOK checks the model,
 * the value and the file in that order, resets the count, and then calls exactly one Assign
 * method. Each file-based method first calls AssignEverywhere with NaN, which both sizes the array
 * and seeds it. After the dialog closes, callers read Values, Value, Count and IsOverwrite.
 */
using EVRALIX.EFDC;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    /// <summary>
    /// Dialog that builds one float per grid cell (index = cell ID - 1, length Grid.LC). Cells not
    /// targeted by the chosen option are left as NaN, so callers can tell assigned cells from
    /// untouched ones.
    /// </summary>
    public class frmAssignCells : Form
    {
        /// <summary>
        /// When this is null, OnOK returns before any validation, so Values stays null and the form
        /// closes with OK.
        /// </summary>
        EVRALIX.EFDC.Model
        m_model;

        /// <summary>
        /// Starts as the constructor value. OnOK's TryParse overwrites it, and a failed parse sets
        /// it to 0. So after an invalid entry followed by Cancel, Value reports 0 rather than the
        /// original value.
        /// </summary>
        float
        m_value;

        /// <summary>
        /// Null after OK when there is no model; otherwise sized to Grid.LC by AssignEverywhere
        /// before any option writes into it.
        /// </summary>
        float[]
        m_values;

        /// <summary>
        /// Number of assignments made, not distinct cells: a cell hit by two polygons or two file
        /// lines is counted twice.
        /// </summary>
        int
        m_count;

        /// <summary>
        /// Reads and writes the checkbox directly. No assignment code in this dialog consults it,
        /// so the caller must apply the overwrite rule when merging Values.
        /// </summary>
        public bool
        IsOverwrite
        {
            get
            {
                return
                CBoxOverwrite.Checked;
            }
            set
            {
                CBoxOverwrite.Checked = value;
            }
        }

        /// <summary>
        /// Returns the field itself, so a later OK that reaches an Assign method replaces the
        /// array, and a file-based option that finds no file keeps the old one.
        /// </summary>
        public float[]
        Values
        {
            get
            {
                return
                m_values;
            }
        }

        public float
        Value
        {
            get
            {
                return
                m_value;
            }
        }

        /// <summary>
        /// Holds the number of assignments from the last OK that reached the dispatch step.
        /// </summary>
        public int
        Count
        {
            get
            {
                return
                m_count;
            }
        }

        /// <summary>
        /// InitializeComponent must run first because it creates LabelValue and TBoxValue. A null
        /// or empty title or caption keeps the designer text, "Assign Cells" and "Value:".
        /// </summary>
        public frmAssignCells(EVRALIX.EFDC.Model model, string title, string caption, float value)
        {
            InitializeComponent();

            m_model = model;

            m_value = value;

            if (!string.IsNullOrEmpty(title))
            {
                Text = title;
            }

            if (!string.IsNullOrEmpty(caption))
            {
                LabelValue.Text = caption;
            }

            // ToString and OnOK's TryParse both use the current culture, so the initial text
            // parses back to the same value.
            TBoxValue.Text = value.ToString();
        }

        #region Events

        /// <summary>
        /// All four radios share this handler. The file group is enabled for every option except
        /// Everywhere, which matches the designer's start state of Everywhere checked with the file
        /// group disabled.
        /// </summary>
        private void OnRadioChanged(object a, EventArgs c)
        {
            GroupBoxFile.Enabled = !RadioEveryWhere.Checked;
        }

        /// <summary>
        /// Fills in the path but does not validate it; OnOK and the Assign methods check that the
        /// file exists. FilterIndex is 1-based, so 1 selects the shape file filter.
        /// </summary>
        private void OnFileBrowse(object a, EventArgs c)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = "Load Shape File";
            ofd.Filter = "Shape File (*.shp)|*.shp|Text File (*.txt)|*.txt|All Files (*.*)|*.*";
            ofd.FilterIndex = 1;
            ofd.Multiselect = false;
            ofd.InitialDirectory = FolderSettings.GetWorkingFolder("");

            if (ofd.ShowDialog(this) == DialogResult.OK)
            {
                TBoxFile.Text = ofd.FileName;
            }
        }
        #endregion

        /// <summary>
        /// ButtonOK has DialogResult.OK, so the form closes after this handler unless a check sets
        /// DialogResult to None.
        /// </summary>
        private void OnOK(object a, EventArgs c)
        {
            // Without a model there is no grid to size the array against. The dialog still closes
            // with OK, so callers must check Values for null.
            if (m_model == null)
            {
                m_values = null;
                return;
            }

            if (!float.TryParse(TBoxValue.Text, out m_value))
            {
                MessageBox.Show("Invalid VALUE entry " + TBoxValue.Text + "!", "Invalid VALUE entry", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Keeps the dialog open so the user can correct the entry instead of closing with
                // a bad value.
                DialogResult = DialogResult.None;
                return;
            }

            // The file is checked only for the three file-based options, so a stale path is
            // ignored when Everywhere is chosen.
            if (!RadioEveryWhere.Checked && !File.Exists(TBoxFile.Text))
            {
                MessageBox.Show("File not found " + TBoxFile.Text + "!", "Invalid FILE entry", MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.None;
                return;
            }

            // Reset so a repeated OK never reports the count of an earlier run.
            m_count = 0;

            // create list and assign value

            if (RadioEveryWhere.Checked)
            {
                m_count = AssignEverywhere(m_value);
            }
            else if (RadioShapeOverlay.Checked)
            {
                m_count = AssignByShapeFile(m_value);
            }
            else if (RadioDataByCoords.Checked)
            {
                m_count = AssignByCellCenterCoord(m_value);
            }
            else if (RadioDataByLayerIJ.Checked)
            {
                m_count = AssignByCellLayerIJ(m_value);
            }
        }

        /// <summary>
        /// Allocates a fresh array on every call, which discards any earlier result. For example,
        /// when LC is 500, all 500 entries get a and the method returns 500.
        /// </summary>
        private int AssignEverywhere(float a)
        {
            int n = m_model.Grid.LC;

            m_values = new float[n];

            for (int i = 0; i < n; i++)
            {
                m_values[i] = a;
            }

            return n;
        }

        /// <summary>
        /// Only Polyline3D objects in the layer are tested, and any other objects are ignored. The
        /// cost grows as the number of cells times the number of polygons.
        /// </summary>
        private int AssignByShapeFile(float a)
        {
            int n = 0;

            string path = TBoxFile.Text;

            // A missing file returns 0 and leaves m_values as it was: null on the first run, or
            // the previous result.
            if (!File.Exists(path))
            {
                return n;
            }

            // Seed every cell with NaN first; the return count is discarded because only matched
            // cells are counted here.
            AssignEverywhere(float.NaN);

            OverlayLayer layer = new OverlayLayer(0, false);

            layer.ReadFromFile(path, true);

            foreach (object obj in layer.Objects)
            {
                // check if THIS IS POLYLINE3D
                if (obj is Polyline3D)
                {
                    Polyline3D polyline3d = obj as Polyline3D;

                    // Every polygon is tested against every cell, so a later polygon overwrites
                    // nothing new but adds to n again for overlapping cells.
                    for (int i = 0; i < m_model.Grid.LC; i++)
                    {
                        Cell cell = m_model.Grid.Cells[i];

                        // now use point in polygon algorithm
                        if (PointInPolygon.CrossingsTest(new Point3D(cell.Xc, cell.Yc, 0.0), polyline3d.Points, false))
                        {
                            m_values[i] = a;

                            ++n;
                        }
                    }
                }
            }

            return n;
        }

        /// <summary>
        /// Each usable line holds X and Y and an optional value. For example, "100.5 200.25 3.7"
        /// sets the cell containing that point to 3.7, and "100.5 200.25" sets it to the dialog
        /// value. A line with fewer than two tokens, or whose X or Y fails to parse, is skipped
        /// without notice.
        /// </summary>
        private int AssignByCellCenterCoord(float a)
        {
            int n = 0;

            string path = TBoxFile.Text;

            if (!File.Exists(path))
            {
                return n;
            }

            AssignEverywhere(float.NaN);

            using (StreamReader reader = new StreamReader(path))
            {
                while (!reader.EndOfStream)
                {
                    string line = reader.ReadLine();

                    // Lines that are blank or start with a comment character are skipped; a
                    // leading space before the comment character defeats this check.
                    if (string.IsNullOrEmpty(line) || Utilities.Comments.Contains(line[0])) { continue; }

                    // Trimming first stops Split from producing an empty leading token when the
                    // line starts with whitespace.
                    string[] l = System.Text.RegularExpressions.Regex.Split(line.Trim(), "\\s+");

                    if (l.Length > 1)
                    {
                        if (float.TryParse(l[0], out float x))
                        {
                            if (float.TryParse(l[1], out float y))
                            {
                                // A third column, when present, overrides the dialog value for
                                // this point. If it fails to parse, the dialog value a is kept.
                                float value = l.Length > 2 ? Utilities.ParseFlt(l[2], a) : a;

                                // Cells are searched in parallel; Break stops scheduling later
                                // indices but cells already running may also match, so a point on
                                // a shared edge can write and count more than once.
                                System.Threading.Tasks.Parallel.For(0, m_model.Grid.LC, (i, state) =>
                                {
                                    // A point outside every cell writes nothing and leaves n
                                    // unchanged. Repeated points on the same cell overwrite its
                                    // value, and the last one in the file wins.
                                    if (m_model.Grid.Cells[i].Contains(x, y, false))
                                    {
                                        m_values[i] = value;

                                        // n is shared by the parallel workers, so it must be
                                        // incremented atomically.
                                        System.Threading.Interlocked.Increment(ref n);

                                        state.Break();
                                    }

                                });
                            }
                        }
                    }
                }
            }

            return n;

        }

        /// <summary>
        /// Each usable line holds I, J and an optional value. For example, "12 7 0.5" writes 0.5 to
        /// the cell at I=12, J=7. A line that repeats a cell overwrites the earlier value and adds
        /// to n again.
        /// </summary>
        private int AssignByCellLayerIJ(float a)
        {
            int n = 0;

            string path = TBoxFile.Text;

            if (!File.Exists(path))
            {
                return n;
            }

            AssignEverywhere(float.NaN);

            using (StreamReader reader = new StreamReader(path))
            {
                while (!reader.EndOfStream)
                {
                    string
                    line = reader.ReadLine();

                    if (string.IsNullOrEmpty(line) || Utilities.Comments.Contains(line[0])) { continue; }

                    string[] l =
                        System.Text.RegularExpressions.Regex.Split(line.Trim(), "\\s+");

                    if (l.Length > 1)
                    {
                        if (int.TryParse(l[0], out int i))
                        {
                            if (int.TryParse(l[1], out int j))
                            {
                                // The lookup returns null for pairs with no cell, and those lines
                                // are skipped without counting.
                                Cell cell = m_model.Grid.Cell(i, j);

                                if (cell != null)
                                {
                                    // As with coordinates, an unparsable third column keeps
                                    // the dialog value.
                                    float value = l.Length > 2 ? Utilities.ParseFlt(l[2], a) : a;

                                    // Cell IDs are 1-based while the array is 0-based, e.g. ID 1
                                    // goes to index 0.
                                    m_values[cell.ID - 1] = value;

                                    ++n;
                                }
                            }
                        }
                    }
                }

            }

            return n;
        }

        #region Designer

        /// <summary>
        /// Never assigned in this class, so Dispose passes only through to the base form.
        /// </summary>
        private IContainer components = null;

        private TextBox TBoxValue;
        private Label LabelValue;
        private GroupBox GroupBoxOptions;
        private RadioButton RadioShapeOverlay;
        private RadioButton RadioDataByCoords;
        private GroupBox GroupBoxFile;
        private RadioButton RadioDataByLayerIJ;
        private Button ButtonBrowse;
        private TextBox TBoxFile;
        private Button ButtonOK;
        private Button ButtonCancel;
        private CheckBox CBoxOverwrite;
        /// <summary>
        /// Checked by default and tested first in OnOK, so it takes precedence in the dispatch.
        /// </summary>
        private RadioButton RadioEveryWhere;

        /// <summary>
        /// Disposes the component container, when there is one, before the base form releases its
        /// controls.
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
        /// Creates and positions the controls. It wires all four radios to OnRadioChanged, Browse
        /// to OnFileBrowse and OK to OnOK. It gives OK and Cancel their DialogResult values, so
        /// both buttons close the form, and it loads the form icon from resources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmAssignCells));
            TBoxValue = new TextBox();
            LabelValue = new Label();
            GroupBoxOptions = new GroupBox();
            RadioEveryWhere = new RadioButton();
            RadioShapeOverlay = new RadioButton();
            RadioDataByLayerIJ = new RadioButton();
            RadioDataByCoords = new RadioButton();
            CBoxOverwrite = new CheckBox();
            GroupBoxFile = new GroupBox();
            ButtonBrowse = new Button();
            TBoxFile = new TextBox();
            ButtonOK = new Button();
            ButtonCancel = new Button();
            GroupBoxOptions.SuspendLayout();
            GroupBoxFile.SuspendLayout();
            SuspendLayout();
            //
            // TBoxValue
            //
            TBoxValue.Font = new Font("Microsoft Sans Serif", 7.8f, FontStyle.Bold, GraphicsUnit.Point, 0);
            TBoxValue.Location = new Point(450, 18);
            TBoxValue.Margin = new Padding(2);
            TBoxValue.Name = "TBoxValue";
            TBoxValue.Size = new Size(57, 19);
            TBoxValue.TabIndex = 5;
            TBoxValue.Text = "0";
            //
            // LabelValue
            //
            LabelValue.Location = new Point(86, 17);
            LabelValue.Margin = new Padding(2, 0, 2, 0);
            LabelValue.Name = "LabelValue";
            LabelValue.Size = new Size(361, 20);
            LabelValue.TabIndex = 4;
            LabelValue.Text = "Value:";
            LabelValue.TextAlign = ContentAlignment.MiddleRight;
            //
            // GroupBoxOptions
            //
            GroupBoxOptions.Controls.Add(RadioEveryWhere);
            GroupBoxOptions.Controls.Add(RadioShapeOverlay);
            GroupBoxOptions.Controls.Add(RadioDataByLayerIJ);
            GroupBoxOptions.Controls.Add(RadioDataByCoords);
            GroupBoxOptions.Location = new Point(9, 52);
            GroupBoxOptions.Margin = new Padding(2);
            GroupBoxOptions.Name = "GroupBoxOptions";
            GroupBoxOptions.Padding = new Padding(2);
            GroupBoxOptions.Size = new Size(503, 115);
            GroupBoxOptions.TabIndex = 6;
            GroupBoxOptions.TabStop = false;
            GroupBoxOptions.Text = "Options";
            //
            // RadioEveryWhere
            //
            RadioEveryWhere.AutoSize = true;
            RadioEveryWhere.Checked = true;
            RadioEveryWhere.Location = new Point(14, 21);
            RadioEveryWhere.Margin = new Padding(2);
            RadioEveryWhere.Name = "RadioEveryWhere";
            RadioEveryWhere.Size = new Size(154, 17);
            RadioEveryWhere.TabIndex = 0;
            RadioEveryWhere.TabStop = true;
            RadioEveryWhere.Tag = "Everywhere";
            RadioEveryWhere.Text = "Assign value everywhere";
            RadioEveryWhere.UseVisualStyleBackColor = true;
            RadioEveryWhere.CheckedChanged += new EventHandler(OnRadioChanged);
            //
            // RadioShapeOverlay
            //
            RadioShapeOverlay.Location = new Point(14, 43);
            RadioShapeOverlay.Margin = new Padding(2);
            RadioShapeOverlay.Name = "RadioShapeOverlay";
            RadioShapeOverlay.Size = new Size(265, 17);
            RadioShapeOverlay.TabIndex = 0;
            RadioShapeOverlay.Tag = "ShapeOverlay";
            RadioShapeOverlay.Text = "Assign value to cells inside polygons";
            RadioShapeOverlay.UseVisualStyleBackColor = true;
            RadioShapeOverlay.CheckedChanged += new EventHandler(OnRadioChanged);
            //
            // RadioDataByLayerIJ
            //
            RadioDataByLayerIJ.AutoSize = true;
            RadioDataByLayerIJ.Location = new Point(14, 86);
            RadioDataByLayerIJ.Margin = new Padding(2);
            RadioDataByLayerIJ.Name = "RadioDataByLayerIJ";
            RadioDataByLayerIJ.Size = new Size(256, 17);
            RadioDataByLayerIJ.TabIndex = 0;
            RadioDataByLayerIJ.Tag = "DataByLayerIJ";
            RadioDataByLayerIJ.Text = "Assign values from file by cell I, J";
            RadioDataByLayerIJ.UseVisualStyleBackColor = true;
            RadioDataByLayerIJ.CheckedChanged += new EventHandler(OnRadioChanged);
            //
            // RadioDataByCoords
            //
            RadioDataByCoords.AutoSize = true;
            RadioDataByCoords.Location = new Point(14, 65);
            RadioDataByCoords.Margin = new Padding(2);
            RadioDataByCoords.Name = "RadioDataByCoords";
            RadioDataByCoords.Size = new Size(256, 17);
            RadioDataByCoords.TabIndex = 0;
            RadioDataByCoords.Tag = "DataByCoords";
            RadioDataByCoords.Text = "Assign values from file by X, Y coordinates";
            RadioDataByCoords.UseVisualStyleBackColor = true;
            RadioDataByCoords.CheckedChanged += new EventHandler(OnRadioChanged);
            //
            // CBoxOverwrite
            //
            CBoxOverwrite.AutoSize = true;
            CBoxOverwrite.Location = new Point(22, 255);
            CBoxOverwrite.Margin = new Padding(2);
            CBoxOverwrite.Name = "CBoxOverwrite";
            CBoxOverwrite.Size = new Size(163, 17);
            CBoxOverwrite.TabIndex = 9;
            CBoxOverwrite.Text = "Overwrite existing values";
            CBoxOverwrite.UseVisualStyleBackColor = true;
            //
            // GroupBoxFile
            //
            GroupBoxFile.Controls.Add(ButtonBrowse);
            GroupBoxFile.Controls.Add(TBoxFile);
            GroupBoxFile.Enabled = false;
            GroupBoxFile.Location = new Point(9, 183);
            GroupBoxFile.Margin = new Padding(2);
            GroupBoxFile.Name = "GroupBoxFile";
            GroupBoxFile.Padding = new Padding(2);
            GroupBoxFile.Size = new Size(503, 50);
            GroupBoxFile.TabIndex = 7;
            GroupBoxFile.TabStop = false;
            GroupBoxFile.Text = "File";
            //
            // ButtonBrowse
            //
            ButtonBrowse.Location = new Point(441, 15);
            ButtonBrowse.Margin = new Padding(2);
            ButtonBrowse.Name = "ButtonBrowse";
            ButtonBrowse.Size = new Size(56, 22);
            ButtonBrowse.TabIndex = 8;
            ButtonBrowse.Text = "Browse";
            ButtonBrowse.UseVisualStyleBackColor = true;
            ButtonBrowse.Click += new EventHandler(OnFileBrowse);
            //
            // TBoxFile
            //
            TBoxFile.Location = new Point(14, 16);
            TBoxFile.Margin = new Padding(2);
            TBoxFile.Name = "TBoxFile";
            TBoxFile.Size = new Size(424, 20);
            TBoxFile.TabIndex = 5;
            //
            // ButtonOK
            //
            ButtonOK.DialogResult = DialogResult.OK;
            ButtonOK.Location = new Point(382, 252);
            ButtonOK.Margin = new Padding(2);
            ButtonOK.Name = "ButtonOK";
            ButtonOK.Size = new Size(63, 22);
            ButtonOK.TabIndex = 8;
            ButtonOK.Text = "OK";
            ButtonOK.UseVisualStyleBackColor = true;
            ButtonOK.Click += new EventHandler(OnOK);
            //
            // ButtonCancel
            //
            ButtonCancel.DialogResult = DialogResult.Cancel;
            ButtonCancel.Location = new Point(449, 252);
            ButtonCancel.Margin = new Padding(2);
            ButtonCancel.Name = "ButtonCancel";
            ButtonCancel.Size = new Size(63, 22);
            ButtonCancel.TabIndex = 8;
            ButtonCancel.Text = "Cancel";
            ButtonCancel.UseVisualStyleBackColor = true;
            //
            // frmAssignCells
            //
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(526, 288);
            Controls.Add(CBoxOverwrite);
            Controls.Add(ButtonCancel);
            Controls.Add(ButtonOK);
            Controls.Add(GroupBoxFile);
            Controls.Add(GroupBoxOptions);
            Controls.Add(TBoxValue);
            Controls.Add(LabelValue);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Margin = new Padding(2);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmAssignCells";
            Text = "Assign Cells";
            GroupBoxOptions.ResumeLayout(false);
            GroupBoxOptions.PerformLayout();
            GroupBoxFile.ResumeLayout(false);
            GroupBoxFile.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
