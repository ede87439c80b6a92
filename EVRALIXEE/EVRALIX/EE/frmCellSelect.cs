/*
 * Selects grid cells of a Model by comparing one per-cell quantity against a typed number, then
 * merges the matches into a shared Selection. When Select is clicked, btnSelect_Click calls
 * BuildNewCellSelection, which reads the parameter combo, the comparer combo and the value box. It
 * builds the list of matching cells from Cell properties through LINQ, or from a float array
 * through FilterData when the quantity is depth at a result time or a layer supplied by the
 * caller. That list is then combined with the current selection as a new, restricted or appended
 * set, which may replace what was selected before. Select does not close the form, so several
 * passes can run before Close.
 */
using EVRALIX.EFDC;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public class frmCellSelect : Form
    {
        /// <summary>
        /// The grid whose Cells are searched; both selection methods return early while this is
        /// null.
        /// </summary>
        private Model mod;
        /// <summary>
        /// The selection that btnSelect_Click edits; this form never creates it and only changes
        /// its contents.
        /// </summary>
        private Selection sel;
        /// <summary>
        /// One value per cell, where index i belongs to mod.Grid.Cells[i]; it is searched only when
        /// the extra parameter entry exists.
        /// </summary>
        private float[] useData;
        /// <summary>
        /// Result time used for the Depth parameter: 0 compares the Depth stored on each cell, and
        /// any other value reads depths from mod.Results.
        /// </summary>
        private int timeIndex;

        //All this work is in place to upgrade the methodology, post stable release just for the purposes of keeping things
        //semi-backwards compatible while the software stabilizes
        public frmCellSelect(Model model, Selection selection, float[] data = null, string layerName = "Selected View Layer", int timeIndex = -1)
        {
            // Must run first, because the lines below use cmbCondition.
            InitializeComponent();
            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            mod = model;
            sel = selection;
            useData = data;
            this.timeIndex = timeIndex;
            // The layer is offered only when it has exactly one value per cell (LC), because
            // FilterData indexes it from 0 to LC-1; a null or wrongly sized array leaves the combo
            // with its 11 fixed entries. When added, it becomes item 11 and maps to case 11 in
            // BuildNewCellSelection.
            if (useData != null && useData.Length == mod.Grid.LC)//take it only if it's valid
            {
                cmbCondition.Items.Add(layerName);
            }
        }

        /// <summary>
        /// Handles CheckedChanged for the three Selection Mode buttons, telling them apart by Tag:
        /// New is 0, Restrict is 1 and Append is 2. The handler does not read r.Checked, so it acts
        /// on the Tag of the sender whether that button was just checked or unchecked.
        /// </summary>
        private void changed(object sender, EventArgs e)
        {
            RadioButton r = sender as RadioButton;
            int tag = Convert.ToInt16(r.Tag);
            //tag of 1 indicates that we've picked a selection based option
            if (tag == 1)
            {
                // Restrict always replaces the selection with its intersection, and
                // btnSelect_Click ignores the Clear/Keep choice in that mode, so Keep is disabled
                // and Clear is forced to match.
                rbExisting.Enabled = false;

                radioButton1.Checked = true;
            }
            else
            {
                rbExisting.Enabled = true;
            }
        }

        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton r = sender as RadioButton;
            int tag = Convert.ToInt16(r.Tag);
        }

        /// <summary>
        /// Applies the cells that match the condition to sel under the chosen mode. Worked example
        /// with sel {A,B} and matches {B,C}: New with Clear gives {B,C}, New with Keep gives
        /// {A,B,C}, Restrict gives {B}, Append with Keep gives {A,B,C}, and Append with Clear gives
        /// {C}.
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            // This repeats the guard in BuildNewCellSelection, so that method never returns its
            // null result here.
            if (mod == null || cmbCondition.SelectedIndex < 0 || cmbComparer.SelectedIndex < 0)
                return;
            List<Cell> selected = BuildNewCellSelection();
            if (rbNew.Checked)
            {
                if (radioButton1.Checked)
                {
                    // Clear runs before any add, so afterwards the selection holds exactly the
                    // matching cells.
                    sel.Clear(true);
                }
                foreach (Cell c in selected)
                {
                    // The Contains check stops a cell from being added twice when Keep is chosen
                    // and the cell was already selected.
                    if (!sel.Contains(c))
                    {
                        sel.Add(c);
                    }

                }
            }
            else
            {
                if (rbRestricted.Checked)
                {
                    // Builds the intersection in a separate Selection, because sel cannot be
                    // cleared until every match has been tested against it.
                    Selection keep = new Selection();
                    foreach (Cell c in selected)
                    {
                        if (sel.Contains(c))
                        {
                            keep.Add(c);
                        }
                    }
                    // Clear(false) is used here, not the Clear(true) of the New branch.
                    sel.Clear(false);
                    sel.AddRange(keep);
                }
                else if (rbAppend.Checked)
                {
                    // Gathers only the matching cells that are not yet selected, so sel is tested
                    // before it changes.
                    Selection addon = new Selection();
                    foreach (Cell c in selected)
                    {
                        if (!sel.Contains(c))
                        {
                            addon.Add(c);
                        }
                    }
                    // With Clear chosen, Append leaves only the new cells that matched, and cells
                    // that matched but were already selected are dropped.
                    if (radioButton1.Checked)
                    {
                        sel.Clear(false);
                        sel.AddRange(addon);
                    }
                    else
                    {
                        sel.AddRange(addon);
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the cells whose value in data passes the comparer in cmbComparer.SelectedIndex,
        /// with 0 to 4 meaning =, &lt;, &gt;, &lt;= and &gt;=. It walks indices 0 to LC-1 and pairs
        /// data[i] with mod.Grid.Cells[i], so data must hold at least LC values. Any other index
        /// returns an empty list.
        /// </summary>
        private List<Cell> FilterData(float[] data, int cmb, double ctrlVal)
        {
            List<Cell> keep = new List<Cell>();
            switch (cmbComparer.SelectedIndex)
            {
                case 0://exact
                    for (int i = 0; i < mod.Grid.LC; i++)
                    {
                        // Each float from data is widened to double before it is compared with
                        // ctrlVal.
                        if (data[i] == ctrlVal)
                        {
                            keep.Add(mod.Grid.Cells[i]);
                        }
                    }
                    break;
                case 1://less than
                    for (int i = 0; i < mod.Grid.LC; i++)
                    {
                        if (data[i] < ctrlVal)
                        {
                            keep.Add(mod.Grid.Cells[i]);
                        }
                    }
                    break;
                case 2://greater than
                    for (int i = 0; i < mod.Grid.LC; i++)
                    {
                        if (data[i] > ctrlVal)
                        {
                            keep.Add(mod.Grid.Cells[i]);
                        }
                    }
                    break;
                case 3://less than or equal to
                    for (int i = 0; i < mod.Grid.LC; i++)
                    {
                        if (data[i] <= ctrlVal)
                        {
                            keep.Add(mod.Grid.Cells[i]);
                        }
                    }
                    break;
                case 4://greater than or equal to
                    for (int i = 0; i < mod.Grid.LC; i++)
                    {
                        if (data[i] >= ctrlVal)
                        {
                            keep.Add(mod.Grid.Cells[i]);
                        }
                    }
                    break;
            }
            return keep;
        }

        /// <summary>
        /// Returns null when no model, parameter or comparer is set; otherwise it returns a list of
        /// matching cells, which may be empty. The outer switch follows the order of the
        /// cmbCondition items, and each inner switch follows the order of the cmbComparer items.
        /// </summary>
        private List<Cell> BuildNewCellSelection()
        {
            List<Cell> ret = null;
            if (mod == null || cmbCondition.SelectedIndex < 0 || cmbComparer.SelectedIndex < 0)
                return ret;
            double ctrlVal = 0;
            // If the text does not parse, TryParse sets ctrlVal to 0, so an empty or invalid value
            // box compares against 0.
            double.TryParse(txtValue.Text, out ctrlVal);
            switch (cmbCondition.SelectedIndex)
            {
                case 0:
                    switch (cmbComparer.SelectedIndex)
                    {
                        case 0://exact
                            ret = mod.Grid.Cells.Where(c => c.BELV == ctrlVal).ToList();
                            break;
                        case 1://less than
                            ret = mod.Grid.Cells.Where(c => c.BELV < ctrlVal).ToList();
                            break;
                        case 2://greater than
                            ret = mod.Grid.Cells.Where(c => c.BELV > ctrlVal).ToList();
                            break;
                        case 3://less than or equal to
                            ret = mod.Grid.Cells.Where(c => c.BELV <= ctrlVal).ToList();
                            break;
                        case 4://greater than or equal to
                            ret = mod.Grid.Cells.Where(c => c.BELV >= ctrlVal).ToList();
                            break;
                    }
                    break;
                case 1:
                    switch (cmbComparer.SelectedIndex)
                    {
                        case 0://exact
                            ret = mod.Grid.Cells.Where(c => c.Rough == ctrlVal).ToList();
                            break;
                        case 1://less than
                            ret = mod.Grid.Cells.Where(c => c.Rough < ctrlVal).ToList();
                            break;
                        case 2://greater than
                            ret = mod.Grid.Cells.Where(c => c.Rough > ctrlVal).ToList();
                            break;
                        case 3://less than or equal to
                            ret = mod.Grid.Cells.Where(c => c.Rough <= ctrlVal).ToList();
                            break;
                        case 4://greater than or equal to
                            ret = mod.Grid.Cells.Where(c => c.Rough >= ctrlVal).ToList();
                            break;
                    }
                    break;
                case 2:
                    // Only time index 0 uses the Depth already stored on each cell.
                    if (timeIndex == 0)
                    {
                        switch (cmbComparer.SelectedIndex)
                        {
                            case 0://exact
                                ret = mod.Grid.Cells.Where(c => c.Depth == ctrlVal).ToList();
                                break;
                            case 1://less than
                                ret = mod.Grid.Cells.Where(c => c.Depth < ctrlVal).ToList();
                                break;
                            case 2://greater than
                                ret = mod.Grid.Cells.Where(c => c.Depth > ctrlVal).ToList();
                                break;
                            case 3://less than or equal to
                                ret = mod.Grid.Cells.Where(c => c.Depth <= ctrlVal).ToList();
                                break;
                            case 4://greater than or equal to
                                ret = mod.Grid.Cells.Where(c => c.Depth >= ctrlVal).ToList();
                                break;
                        }
                    }
                    else
                    {
                        // At any other time, depth comes back from the results as one float per
                        // cell and goes through FilterData, which selects the comparer by itself.
                        float[] dept = mod.Results.GetWaterDepth(0, timeIndex, null, false);
                        ret = FilterData(dept,cmbComparer.SelectedIndex, ctrlVal);
                    }
                    break;
                case 3:
                    switch (cmbComparer.SelectedIndex)
                    {
                        case 0://exact
                            ret = mod.Grid.Cells.Where(c => c.Xc == ctrlVal).ToList();
                            break;
                        case 1://less than
                            ret = mod.Grid.Cells.Where(c => c.Xc < ctrlVal).ToList();
                            break;
                        case 2://greater than
                            ret = mod.Grid.Cells.Where(c => c.Xc > ctrlVal).ToList();
                            break;
                        case 3://less than or equal to
                            ret = mod.Grid.Cells.Where(c => c.Xc <= ctrlVal).ToList();
                            break;
                        case 4://greater than or equal to
                            ret = mod.Grid.Cells.Where(c => c.Xc >= ctrlVal).ToList();
                            break;
                    }
                    break;
                case 4:
                    switch (cmbComparer.SelectedIndex)
                    {
                        case 0://exact
                            ret = mod.Grid.Cells.Where(c => c.Yc == ctrlVal).ToList();
                            break;
                        case 1://less than
                            ret = mod.Grid.Cells.Where(c => c.Yc < ctrlVal).ToList();
                            break;
                        case 2://greater than
                            ret = mod.Grid.Cells.Where(c => c.Yc > ctrlVal).ToList();
                            break;
                        case 3://less than or equal to
                            ret = mod.Grid.Cells.Where(c => c.Yc <= ctrlVal).ToList();
                            break;
                        case 4://greater than or equal to
                            ret = mod.Grid.Cells.Where(c => c.Yc >= ctrlVal).ToList();
                            break;
                    }
                    break;
                case 5:
                    switch (cmbComparer.SelectedIndex)
                    {
                        case 0://exact
                            // Col, Row and ID are compared as numbers with the parsed double, so
                            // "=" with 4.5 matches no cell.
                            ret = mod.Grid.Cells.Where(c => c.Col == ctrlVal).ToList();
                            break;
                        case 1://less than
                            ret = mod.Grid.Cells.Where(c => c.Col < ctrlVal).ToList();
                            break;
                        case 2://greater than
                            ret = mod.Grid.Cells.Where(c => c.Col > ctrlVal).ToList();
                            break;
                        case 3://less than or equal to
                            ret = mod.Grid.Cells.Where(c => c.Col <= ctrlVal).ToList();
                            break;
                        case 4://greater than or equal to
                            ret = mod.Grid.Cells.Where(c => c.Col >= ctrlVal).ToList();
                            break;
                    }
                    break;
                case 6:
                    switch (cmbComparer.SelectedIndex)
                    {
                        case 0://exact
                            ret = mod.Grid.Cells.Where(c => c.Row == ctrlVal).ToList();
                            break;
                        case 1://less than
                            ret = mod.Grid.Cells.Where(c => c.Row < ctrlVal).ToList();
                            break;
                        case 2://greater than
                            ret = mod.Grid.Cells.Where(c => c.Row > ctrlVal).ToList();
                            break;
                        case 3://less than or equal to
                            ret = mod.Grid.Cells.Where(c => c.Row <= ctrlVal).ToList();
                            break;
                        case 4://greater than or equal to
                            ret = mod.Grid.Cells.Where(c => c.Row >= ctrlVal).ToList();
                            break;
                    }
                    break;
                case 7:
                    switch (cmbComparer.SelectedIndex)
                    {
                        case 0://exact
                            ret = mod.Grid.Cells.Where(c => c.ID == ctrlVal).ToList();
                            break;
                        case 1://less than
                            ret = mod.Grid.Cells.Where(c => c.ID < ctrlVal).ToList();
                            break;
                        case 2://greater than
                            ret = mod.Grid.Cells.Where(c => c.ID > ctrlVal).ToList();
                            break;
                        case 3://less than or equal to
                            ret = mod.Grid.Cells.Where(c => c.ID <= ctrlVal).ToList();
                            break;
                        case 4://greater than or equal to
                            ret = mod.Grid.Cells.Where(c => c.ID >= ctrlVal).ToList();
                            break;
                    }
                    break;
                case 8:
                    switch (cmbComparer.SelectedIndex)
                    {
                        case 0://exact
                            ret = mod.Grid.Cells.Where(c => c.DX == ctrlVal).ToList();
                            break;
                        case 1://less than
                            ret = mod.Grid.Cells.Where(c => c.DX < ctrlVal).ToList();
                            break;
                        case 2://greater than
                            ret = mod.Grid.Cells.Where(c => c.DX > ctrlVal).ToList();
                            break;
                        case 3://less than or equal to
                            ret = mod.Grid.Cells.Where(c => c.DX <= ctrlVal).ToList();
                            break;
                        case 4://greater than or equal to
                            ret = mod.Grid.Cells.Where(c => c.DX >= ctrlVal).ToList();
                            break;
                    }
                    break;
                case 9:
                    switch (cmbComparer.SelectedIndex)
                    {
                        case 0://exact
                            ret = mod.Grid.Cells.Where(c => c.DY == ctrlVal).ToList();
                            break;
                        case 1://less than
                            ret = mod.Grid.Cells.Where(c => c.DY < ctrlVal).ToList();
                            break;
                        case 2://greater than
                            ret = mod.Grid.Cells.Where(c => c.DY > ctrlVal).ToList();
                            break;
                        case 3://less than or equal to
                            ret = mod.Grid.Cells.Where(c => c.DY <= ctrlVal).ToList();
                            break;
                        case 4://greater than or equal to
                            ret = mod.Grid.Cells.Where(c => c.DY >= ctrlVal).ToList();
                            break;
                    }
                    break;
                case 10:
                    // The typed number is turned into a KL value with KC - value + 1. Each
                    // comparison is then reversed so that it still holds for the typed number.
                    // Example with KC = 10 and an entry of 3: ctrlVal becomes 8, so "<" selects KL
                    // > 8 (KL 9 and 10, which map back to 2 and 1), and "=" selects KL 8.
                    ctrlVal = mod.Grid.KC-ctrlVal+1;
                    switch (cmbComparer.SelectedIndex)
                    {
                        case 0://exact
                            ret = mod.Grid.Cells.Where(c => c.KL == ctrlVal).ToList();
                            break;
                        case 1://less than
                            ret = mod.Grid.Cells.Where(c => c.KL > ctrlVal).ToList();
                            break;
                        case 2://greater than
                            ret = mod.Grid.Cells.Where(c => c.KL < ctrlVal).ToList();
                            break;
                        case 3://less than or equal to
                            ret = mod.Grid.Cells.Where(c => c.KL >= ctrlVal).ToList();
                            break;
                        case 4://greater than or equal to
                            ret = mod.Grid.Cells.Where(c => c.KL <= ctrlVal).ToList();
                            break;
                    }
                    break;
                case 11://the user supplied layer
                    // useData is always LC long here, because the constructor adds this entry only
                    // when that holds.
                    ret = FilterData(useData, cmbComparer.SelectedIndex, ctrlVal);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Choosing the first parameter (BELV) and "=" at load means the guards in btnSelect_Click
        /// pass as soon as the form opens.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            cmbCondition.SelectedIndex = 0;
            cmbComparer.SelectedIndex = 0;
        }

        /// <summary>
        /// Holds any components to be disposed with the form; the designer code never sets it, so
        /// it stays null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBox1;
        private TextBox txtValue;
        private Label lblValue;
        private ComboBox cmbComparer;
        private Label lblComparer;
        private ComboBox cmbCondition;
        private Label lblCondition;
        private GroupBox groupBox2;
        private RadioButton radioButton1;
        private RadioButton rbExisting;
        private GroupBox groupBox3;
        private RadioButton rbAppend;
        private RadioButton rbNew;
        private RadioButton rbRestricted;
        private Button btnSelect;
        private Button btnCancel;

        /// <summary>
        /// Disposes the component container only on explicit disposal, then leaves the controls to
        /// the base Form.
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
        /// Builds the controls. The order of the cmbCondition items (BELV through KL, indices 0 to
        /// 10) and of the cmbComparer items must match the case numbers in BuildNewCellSelection
        /// and FilterData. The Tags on the Selection Mode buttons are the values that changed
        /// reads. The two radio groups sit in separate GroupBoxes, so a mode and a Clear/Keep
        /// option are each chosen on their own. Close returns DialogResult.Cancel, while Select
        /// sets no DialogResult.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.txtValue = new TextBox();
            this.lblValue = new Label();
            this.cmbComparer = new ComboBox();
            this.lblComparer = new Label();
            this.cmbCondition = new ComboBox();
            this.lblCondition = new Label();
            this.groupBox2 = new GroupBox();
            this.radioButton1 = new RadioButton();
            this.rbExisting = new RadioButton();
            this.groupBox3 = new GroupBox();
            this.rbAppend = new RadioButton();
            this.rbNew = new RadioButton();
            this.rbRestricted = new RadioButton();
            this.btnSelect = new Button();
            this.btnCancel = new Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtValue);
            this.groupBox1.Controls.Add(this.lblValue);
            this.groupBox1.Controls.Add(this.cmbComparer);
            this.groupBox1.Controls.Add(this.lblComparer);
            this.groupBox1.Controls.Add(this.cmbCondition);
            this.groupBox1.Controls.Add(this.lblCondition);
            this.groupBox1.Location = new Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(386, 68);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Condition";
            // 
            // txtValue
            // 
            this.txtValue.Font = new Font(Font.FontFamily, 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.txtValue.Location = new Point(268, 32);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new Size(68, 20);
            this.txtValue.TabIndex = 5;
            this.txtValue.Text = "0";
            this.txtValue.TextAlign = HorizontalAlignment.Center;
            // 
            // lblValue
            // 
            this.lblValue.AutoSize = true;
            this.lblValue.Location = new Point(264, 15);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new Size(71, 13);
            this.lblValue.TabIndex = 4;
            this.lblValue.Text = "Value";
            // 
            // cmbComparer
            // 
            this.cmbComparer.Font = new Font(Font.FontFamily, 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.cmbComparer.FormattingEnabled = true;
            this.cmbComparer.Items.AddRange(new object[] {
            "=",
            "<",
            ">",
            "<=",
            ">="});
            this.cmbComparer.Location = new Point(176, 32);
            this.cmbComparer.Name = "cmbComparer";
            this.cmbComparer.Size = new Size(71, 21);
            this.cmbComparer.TabIndex = 3;
            // 
            // lblComparer
            // 
            this.lblComparer.AutoSize = true;
            this.lblComparer.Location = new Point(174, 15);
            this.lblComparer.Name = "lblComparer";
            this.lblComparer.Size = new Size(65, 13);
            this.lblComparer.TabIndex = 2;
            this.lblComparer.Text = "Comparer";
            // 
            // cmbCondition
            // 
            this.cmbCondition.Font = new Font(Font.FontFamily, 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.cmbCondition.FormattingEnabled = true;
            this.cmbCondition.Items.AddRange(new object[] {
            "BELV",
            "Rough",
            "Depth",
            "Xc",
            "Yc",
            "Col",
            "Row",
            "ID",
            "DX",
            "DY",
            "KL"});
            this.cmbCondition.Location = new Point(9, 32);
            this.cmbCondition.Name = "cmbCondition";
            this.cmbCondition.Size = new Size(149, 21);
            this.cmbCondition.TabIndex = 1;
            // 
            // lblCondition
            // 
            this.lblCondition.AutoSize = true;
            this.lblCondition.Location = new Point(6, 15);
            this.lblCondition.Name = "lblCondition";
            this.lblCondition.Size = new Size(58, 13);
            this.lblCondition.TabIndex = 0;
            this.lblCondition.Text = "Parameter";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioButton1);
            this.groupBox2.Controls.Add(this.rbExisting);
            this.groupBox2.Location = new Point(184, 86);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(214, 71);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Existing Selection";
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new Point(9, 42);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new Size(137, 17);
            this.radioButton1.TabIndex = 1;
            this.radioButton1.TabStop = true;
            this.radioButton1.Tag = "1";
            this.radioButton1.Text = "Clear Existing Selection";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new EventHandler(this.rb_CheckedChanged);
            // 
            // rbExisting
            // 
            this.rbExisting.AutoSize = true;
            this.rbExisting.Location = new Point(9, 19);
            this.rbExisting.Name = "rbExisting";
            this.rbExisting.Size = new Size(140, 17);
            this.rbExisting.TabIndex = 0;
            this.rbExisting.Tag = "0";
            this.rbExisting.Text = "Keep Existing Selection";
            this.rbExisting.UseVisualStyleBackColor = true;
            this.rbExisting.CheckedChanged += new EventHandler(this.rb_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rbAppend);
            this.groupBox3.Controls.Add(this.rbNew);
            this.groupBox3.Controls.Add(this.rbRestricted);
            this.groupBox3.Location = new Point(12, 86);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(166, 100);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Selection Mode";
            // 
            // rbAppend
            // 
            this.rbAppend.AutoSize = true;
            this.rbAppend.Location = new Point(6, 65);
            this.rbAppend.Name = "rbAppend";
            this.rbAppend.Size = new Size(104, 17);
            this.rbAppend.TabIndex = 2;
            this.rbAppend.Tag = "2";
            this.rbAppend.Text = "Append";
            this.rbAppend.UseVisualStyleBackColor = true;
            this.rbAppend.CheckedChanged += new EventHandler(this.changed);
            // 
            // rbNew
            // 
            this.rbNew.AutoSize = true;
            this.rbNew.Checked = true;
            this.rbNew.Location = new Point(6, 19);
            this.rbNew.Name = "rbNew";
            this.rbNew.Size = new Size(83, 17);
            this.rbNew.TabIndex = 1;
            this.rbNew.TabStop = true;
            this.rbNew.Tag = "0";
            this.rbNew.Text = "New";
            this.rbNew.UseVisualStyleBackColor = true;
            this.rbNew.CheckedChanged += new EventHandler(this.changed);
            // 
            // rbRestricted
            // 
            this.rbRestricted.AutoSize = true;
            this.rbRestricted.Location = new Point(6, 42);
            this.rbRestricted.Name = "rbRestricted";
            this.rbRestricted.Size = new Size(92, 17);
            this.rbRestricted.TabIndex = 0;
            this.rbRestricted.Tag = "1";
            this.rbRestricted.Text = "Restrict";
            this.rbRestricted.UseVisualStyleBackColor = true;
            this.rbRestricted.CheckedChanged += new EventHandler(this.changed);
            // 
            // btnSelect
            // 
            this.btnSelect.Location = new Point(211, 163);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new Size(75, 23);
            this.btnSelect.TabIndex = 3;
            this.btnSelect.Text = "Select";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new EventHandler(this.btnSelect_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(321, 163);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmCellSelect
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(429, 198);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCellSelect";
            this.Text = "Select Cells";
            this.Load += new EventHandler(this.OnLoad);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
