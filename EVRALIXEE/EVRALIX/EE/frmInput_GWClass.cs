/*
 * A dialog that edits a working copy of a model's groundwater seepage classes in a transposed
 * grid, one column per class. The model constructor deep-copies the classes, and DisplayData
 * builds the grid from that copy. GetData copies grid edits back into the copy before the class
 * count changes, before a save and on OK. Open reads GWSEEP.INP from a chosen folder into the
 * model and copies the classes again. Save writes the copy to a chosen file. Open and Save both
 * use the model field, so they depend on the constructor that takes a model.
 */
namespace EVRALIX.EE
{
    using EVRALIX.EFDC;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Edits the groundwater seepage classes as a grid, with their count set in a text box.
    /// </summary>
    public class frmInput_GWClass : Form
    {
        /// <summary>
        /// Set only by the model constructor; Open reads through its GroundwaterModule and Save
        /// writes through it.
        /// </summary>
        private EVRALIX.EFDC.Model model;
        /// <summary>
        /// Holds the edited classes; being public, the code that shows the dialog can read them
        /// after it closes.
        /// </summary>
        public List<GWSeepage> GWClasses;
        private IContainer components;
        private Button button_CANCEL;
        private Button button_OK;
        private TextBox textBox_NumClass;
        private Label label_NumClass;
        private Button button_OPEN;
        private Button button_SAVE;
        private DataGridView dataGridView_DATA;

        /// <summary>
        /// Starts with an empty list and no model, so the grid shows only the label column.
        /// </summary>
        public frmInput_GWClass()
        {
            this.GWClasses = new List<GWSeepage>();
            this.InitializeComponent();
            this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }

        /// <summary>
        /// Chaining to this() creates the controls first, so textBox_NumClass exists when the count
        /// is written into it.
        /// </summary>
        public frmInput_GWClass(EVRALIX.EFDC.Model model) : this()
        {
            this.model = model;
            // Works on a deep copy so edits stay local to the dialog until they are written back.
            this.GWClasses = model.GroundwaterModule.Classes.DeepClone<List<GWSeepage>>(null);
            this.textBox_NumClass.Text = this.GWClasses.Count.ToString();
            this.DisplayData();
        }

        /// <summary>
        /// Any exception from the read or the copy is shown as a message, and the working folder is
        /// not updated because that step comes last.
        /// </summary>
        private void button_OPEN_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dialog = new OpenFileDialog {
                    Title = "Select an groundwater seepage file...",
                    Filter = "GWSEEP File (*.INP)|*.INP",
                    InitialDirectory = FolderSettings.GetWorkingFolder("")
                };
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The file name is fixed; only the folder of the chosen file is used, so
                    // picking a file with another name still reads GWSEEP.INP from that folder.
                    this.model.GroundwaterModule.Read_GWSEEP(Path.GetDirectoryName(dialog.FileName), "GWSEEP.INP", null);
                    // Runs after Read_GWSEEP and before the copy is taken, so the copy reflects
                    // both calls.
                    this.model.GroundwaterModule.ReadClass_EE();
                    // The read replaces the model's classes, so the copy is taken again afterwards
                    // and the grid rebuilt from it.
                    this.GWClasses = this.model.GroundwaterModule.Classes.DeepClone<List<GWSeepage>>(null);
                    this.textBox_NumClass.Text = this.GWClasses.Count.ToString();
                    this.DisplayData();
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dialog.FileName));
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "Error reading file", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Lays the classes out transposed: one column per class, with rows Name, Description and
        /// Seepage in that order. Column 0 holds the row labels and is read-only. GetData relies on
        /// this row order and on column i+1 matching class i.
        /// </summary>
        private void DisplayData()
        {
            // With 3 classes the table has 4 columns: "Column" for the row labels, then Column1 to
            // Column3.
            DataTable dt = new DataTable("GWSeepage");
            dt.Columns.Add("Column");
            for (int i = 0; i < this.GWClasses.Count; i++)
            {
                dt.Columns.Add(string.Format("Column{0}", i + 1));
            }
            DataRow dr = null;
            dr = dt.NewRow();
            dr[0] = "Name";
            for (int any = 0; any < this.GWClasses.Count; any++)
            {
                dr[any + 1] = string.Format("{0}", this.GWClasses[any].Name);
            }
            dt.Rows.Add(dr);
            dr = dt.NewRow();
            dr[0] = "Description";
            for (int j = 0; j < this.GWClasses.Count; j++)
            {
                dr[j + 1] = string.Format("{0}", this.GWClasses[j].Desc);
            }
            dt.Rows.Add(dr);
            dr = dt.NewRow();
            dr[0] = "Seepage";
            for (int k = 0; k < this.GWClasses.Count; k++)
            {
                dr[k + 1] = string.Format("{0}", this.GWClasses[k].Seepage);
            }
            dt.Rows.Add(dr);
            // Rebinding discards any grid edits not yet copied back, which is why callers run
            // GetData before calling this.
            this.dataGridView_DATA.DataSource = dt;
            this.dataGridView_DATA.ColumnHeadersVisible = true;
            // Column 0 always exists, because the label column is added even when there are no
            // classes.
            this.dataGridView_DATA.Columns[0].ReadOnly = true;
            this.dataGridView_DATA.RowHeadersVisible = false;
            // Turning off the new-row line keeps exactly three rows, which GetData reads as rows
            // 0, 1 and 2.
            this.dataGridView_DATA.AllowUserToAddRows = false;
        }

        private void textBox_NumClass_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Only Enter applies the count; typing alone changes nothing until the key is
                // pressed.
                int.TryParse(this.textBox_NumClass.Text, out int value);
                // Guards against a null list before GetData and the resize read its Count.
                if (this.GWClasses == null)
                {
                    this.GWClasses = new List<GWSeepage>();
                }
                // Must run while the grid still matches the old count, so edits to existing
                // classes survive the rebuild below.
                this.GetData();
                // Growing keeps the existing classes and appends new ones numbered from Count+1,
                // so 2 classes raised to 4 adds classes 3 and 4. A non-numeric entry parses as 0
                // and clears the list.
                if ((value >= 0) && (value > this.GWClasses.Count))
                {
                    // Number of classes to append, e.g. 4 requested minus 2 present gives 2.
                    int num2 = value - this.GWClasses.Count;
                    int count = this.GWClasses.Count;
                    for (int i = 0; i < num2; i++)
                    {
                        this.GWClasses.Add(new GWSeepage(count + i + 1));
                    }
                }
                else if ((value >= 0) && (value < this.GWClasses.Count))
                {
                    // Clamps the count to remove so RemoveRange never runs past the end; with 5
                    // classes and value 2 it removes 3 entries starting at index 2.
                    int num4 = ((this.GWClasses.Count - value) >= this.GWClasses.Count) ? this.GWClasses.Count : (this.GWClasses.Count - value);
                    this.GWClasses.RemoveRange(value, num4);
                }
                // Runs even when the count is unchanged, which rebinds the grid to the values
                // GetData just read.
                this.DisplayData();
            }
        }

        private void button_SAVE_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog dialog = new SaveFileDialog {
                    Title = "Save GWSEEP file.",
                    Filter = "GWSEEP file (*.INP)|*.INP;*.INP|All files (*.*)|*.*",
                    FilterIndex = 1,
                    FileName = "GWSEEP.INP",
                    InitialDirectory = FolderSettings.GetWorkingFolder("")
                };
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The folder is remembered before writing, so it is kept even if the write
                    // throws.
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dialog.FileName));
                    // Writes the dialog's classes; the model's own classes are left as they are.
                    this.GetData();
                    this.model.GroundwaterModule.Write_GWSEEP(this.model, dialog.FileName, null, 0, this.GWClasses);
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "Error saving file", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Copies the grid back into GWClasses by position. A Seepage cell that does not parse
        /// leaves the class's Seepage at 0.
        /// </summary>
        private void GetData()
        {
            // Reads cell i+1 for class i, so the list and the grid columns must have the same
            // count, as they do after DisplayData.
            for (int i = 0; i < this.GWClasses.Count; i++)
            {
                this.GWClasses[i].Name = this.dataGridView_DATA.Rows[0].Cells[i + 1].Value.ToString();
                this.GWClasses[i].Desc = this.dataGridView_DATA.Rows[1].Cells[i + 1].Value.ToString();
                float.TryParse(this.dataGridView_DATA.Rows[2].Cells[i + 1].Value.ToString(), out this.GWClasses[i].Seepage);
            }
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // Only the local copy is updated here; the model's classes are not touched in this
            // form.
            this.GetData();
        }

        /// <summary>
        /// Grid key handling is passed to a shared helper along with this grid.
        /// </summary>
        private void dataGridView_DATA_KeyDown(object sender, KeyEventArgs e)
        {
            EVRALIX.DataGrid.dgvData_KeyDown(sender, e, this.dataGridView_DATA, null);
        }

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base form
        /// release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OK and Cancel both have a DialogResult set, so either one closes the dialog. OK first
        /// runs its Click handler, which calls GetData, while Cancel has no handler and leaves the
        /// copy as GetData last set it.
        /// </summary>
        private void InitializeComponent()
        {
            this.button_CANCEL = new Button();
            this.button_OK = new Button();
            this.textBox_NumClass = new TextBox();
            this.label_NumClass = new Label();
            this.button_OPEN = new Button();
            this.button_SAVE = new Button();
            this.dataGridView_DATA = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)this.dataGridView_DATA).BeginInit();
            base.SuspendLayout();
            this.button_CANCEL.DialogResult = DialogResult.Cancel;
            this.button_CANCEL.Location = new Point(0x1a7, 0xdf);
            this.button_CANCEL.Name = "button_CANCEL";
            this.button_CANCEL.Size = new Size(0x4b, 0x17);
            this.button_CANCEL.TabIndex = 30;
            this.button_CANCEL.Text = "Cancel";
            this.button_CANCEL.UseVisualStyleBackColor = true;
            this.button_OK.DialogResult = DialogResult.OK;
            this.button_OK.Location = new Point(320, 0xdf);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new Size(0x4b, 0x17);
            this.button_OK.TabIndex = 0x1d;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new EventHandler(this.button_OK_Click);
            this.textBox_NumClass.Location = new Point(0xb3, 0x25);
            this.textBox_NumClass.Name = "textBox_NumClass";
            this.textBox_NumClass.Size = new Size(0x25, 20);
            this.textBox_NumClass.TabIndex = 4;
            this.textBox_NumClass.Text = "0";
            this.textBox_NumClass.KeyDown += new KeyEventHandler(this.textBox_NumClass_KeyDown);
            this.label_NumClass.Location = new Point(12, 0x25);
            this.label_NumClass.Name = "label_NumClass";
            this.label_NumClass.Size = new Size(0xa1, 20);
            this.label_NumClass.TabIndex = 3;
            this.label_NumClass.Text = "Number of Classes";
            this.label_NumClass.TextAlign = ContentAlignment.MiddleRight;
            this.button_OPEN.Location = new Point(14, 12);
            this.button_OPEN.Name = "button_OPEN";
            this.button_OPEN.Size = new Size(0x99, 0x17);
            this.button_OPEN.TabIndex = 1;
            this.button_OPEN.Text = "Open Existing GWSEEP File...";
            this.button_OPEN.UseVisualStyleBackColor = true;
            this.button_OPEN.Click += new EventHandler(this.button_OPEN_Click);
            this.button_SAVE.Location = new Point(0xb3, 12);
            this.button_SAVE.Name = "button_SAVE";
            this.button_SAVE.Size = new Size(0x9a, 0x17);
            this.button_SAVE.TabIndex = 2;
            this.button_SAVE.Text = "Save As GWSEEP File...";
            this.button_SAVE.UseVisualStyleBackColor = true;
            this.button_SAVE.Click += new EventHandler(this.button_SAVE_Click);
            this.dataGridView_DATA.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dataGridView_DATA.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_DATA.Location = new Point(14, 0x41);
            this.dataGridView_DATA.Name = "dataGridView_DATA";
            this.dataGridView_DATA.Size = new Size(0x1e4, 150);
            this.dataGridView_DATA.TabIndex = 5;
            this.dataGridView_DATA.KeyDown += new KeyEventHandler(this.dataGridView_DATA_KeyDown);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x205, 0xfe);
            base.Controls.Add(this.dataGridView_DATA);
            base.Controls.Add(this.textBox_NumClass);
            base.Controls.Add(this.label_NumClass);
            base.Controls.Add(this.button_CANCEL);
            base.Controls.Add(this.button_OK);
            base.Controls.Add(this.button_SAVE);
            base.Controls.Add(this.button_OPEN);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Name = "frmInput_GWClass";
            this.Text = "Groundwater Seepage Classes";
            ((System.ComponentModel.ISupportInitialize)this.dataGridView_DATA).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
