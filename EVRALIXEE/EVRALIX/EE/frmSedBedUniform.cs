/*
 * Edits a uniform sediment bed: per-class diameters and specific gravities, the number of bed
 * layers, and each layer's thickness, porosity and mass fractions. The two-argument constructor
 * copies the model's initial-condition arrays, class data and layers into fields, and SetControls
 * fills the class grid, the layer grid and the read-only density grid from those copies. Changing
 * a count box resizes the copies and rebuilds the grids, and Open and Save move the same values
 * through a text file with one value per line. OK validates the grids, reads them into the copies,
 * updates the model's counts, resizes the model's modules and assigns the copies back before
 * deriving the remaining sediment settings.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using EVRALIX.EFDC;
using EVRALIX;
using System.Linq;

namespace EVRALIX.EE
{
    /// <summary>
    /// Dialog for a uniform sediment bed. It edits private copies of the model's bed and
    /// initial-condition arrays and writes them back to the model only when OK succeeds, so Cancel
    /// leaves the model as it was.
    /// </summary>
    public class frmSedBedUniform : System.Windows.Forms.Form
    {
        /// <summary>
        /// Owner form passed to the two-argument constructor.
        /// </summary>
        protected System.Windows.Forms.Form m_parent;

        /// <summary>
        /// Cohesive class count the dialog works with. It can differ from the model's NSED while
        /// the dialog is open, and btnOk_Click writes it to the model.
        /// </summary>
        protected int m_NSED;
        /// <summary>
        /// Noncohesive class count the dialog works with. SetVariablesFromForm derives it as the
        /// total minus the cohesive count rather than reading its own box.
        /// </summary>
        protected int m_NSND;
        /// <summary>
        /// Used as the length of every per-class array the dialog resizes (IC mass and fraction
        /// copies, layer fractions, diameters and gravities) and as the class count in the file
        /// layout.
        /// </summary>
        public int m_NSXD
        {
            // Total class count. Cohesive classes come first in every per-class array, then
            // noncohesive, so noncohesive class n sits at index m_NSED + n.
            get { return m_NSED + m_NSND; }
        }

        /// <summary>
        /// Grid cell count, read once in the constructor. It is the cell dimension passed when the
        /// IC copies are resized.
        /// </summary>
        protected int m_LC;
        /// <summary>
        /// Layer count for the dialog. It changes through the layer-count box, through loading a
        /// file and through OK, and it reaches the model's KB only in btnOk_Click.
        /// </summary>
        protected int m_KB;
        /// <summary>
        /// Model being edited. Every Set method reads the cohesive and noncohesive switches from
        /// it, so it must be set before any grid is built.
        /// </summary>
        protected EFDC.Model m_model;
        /// <summary>
        /// Per-class diameters copied from the model's class list. Index i matches column i + 1 of
        /// dgvData, with cohesive classes first.
        /// </summary>
        protected double[] m_SEDDIA;
        /// <summary>
        /// The dialog's own layer objects. OK edits them, and SetControlValues then makes this
        /// array the bed's layer array.
        /// </summary>
        protected EFDC.BedLayer[] m_LayerData;
        /// <summary>
        /// Per-class specific gravities, kept in the same order and length as m_SEDDIA and shown in
        /// row 1 of dgvData.
        /// </summary>
        protected double[] SSG;

        /// <summary>
        /// Bed module of the model, cached so OK can resize it and hand it the edited layers.
        /// </summary>
        private EFDC.SedimentBed m_SedBed = null;
        /// <summary>
        /// Sediment module of the model, the source of the IC arrays copied in SetUndoRedoValues
        /// and the target of SetControlValues.
        /// </summary>
        private EFDC.SedimentModule m_SedTrans = null;
        #region Undo/Redo IC Values
        /// <summary>
        /// Copies of the sediment module's initial-condition arrays. They are resized along with
        /// the layer and class counts while the dialog is open, and are assigned back to the module
        /// in SetControlValues.
        /// </summary>
        private float[][][] ICmass;
        private float[][][] ICfraction;
        private float[][] ICVoidRatio;
        private float[][] ICWetDensity;
        private float[][] ICThickness;
        private float[][] ICPorosity;

        #endregion

        /// <summary>
        /// Designer container that owns the ErrorProvider, disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpSediment;
        /// <summary>
        /// Read-only box for the noncohesive count. Its text is written by IsValid and
        /// SetVariablesFromForm as total minus cohesive.
        /// </summary>
        private System.Windows.Forms.TextBox m_txtNSND;
        /// <summary>
        /// Total-class box. Leaving it or pressing Enter runs textBoxIRWRK_Leave, which can rebuild
        /// the class columns.
        /// </summary>
        private System.Windows.Forms.TextBox m_txtNSXD;
        /// <summary>
        /// Cohesive-class box. Its Leave event runs m_btnOk_Click, which recomputes the noncohesive
        /// count and rebuilds the grids.
        /// </summary>
        private System.Windows.Forms.TextBox m_txtNSED;
        private System.Windows.Forms.Label lblNSND;
        private System.Windows.Forms.Label lblNSXD;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.GroupBox grpFile;
        private System.Windows.Forms.TextBox textBoxTitle;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Label lblNSED;
        /// <summary>
        /// Marks the first control that fails in Valid.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errors;
        private System.Windows.Forms.Panel panelClasses;
        private System.Windows.Forms.GroupBox grpLayers;
        private System.Windows.Forms.Panel panelLayerGrid;
        /// <summary>
        /// Editable layer grid with one row per layer. Its column layout is built in SetLayerGrid
        /// and read back by Valid, OK, Open and Save.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvLayerMass;
        private System.Windows.Forms.GroupBox grpDensity;
        /// <summary>
        /// Read-only density grid with one row per layer, rebuilt by SetBedMass.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvLayerDensity;
        private System.Windows.Forms.Panel panelLayerCount;
        /// <summary>
        /// Layer-count box. Leaving it or pressing Enter runs m_txtKB_Leave.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxNBLAY;
        private System.Windows.Forms.Label lblNBLAY;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Panel panelTop;
        /// <summary>
        /// Class grid with two rows and one column per class after the label column.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvData;
        private System.Windows.Forms.Label lblNote;

        /// <summary>
        /// Builds the controls only. m_model stays null, and SetControls reads m_model, so filling
        /// the grids needs the two-argument constructor.
        /// </summary>
        public frmSedBedUniform()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// If model is null, the fields stay unset and SetControls is not run, so the grids remain
        /// empty.
        /// </summary>
        public frmSedBedUniform(System.Windows.Forms.Form parent, EFDC.Model model) : this()
        {
            this.m_parent = parent;
            if (model == null) return;

            // The counts are cached here and are changed only inside the dialog until btnOk_Click
            // writes them back to the model.
            m_model = model;
            m_NSED = m_model.NSED;
            m_NSND = m_model.NSND;
            m_KB = m_model.KB;
            m_LC = m_model.Grid.LC;
            m_SedBed = m_model.SedimentBed;
            m_SedTrans = m_model.SedimentModule;

            // Must run before SetControls, because the grids are filled from the copies made here
            // (m_SEDDIA, SSG, m_LayerData).
            SetUndoRedoValues();    //Sets the undo/redo IC Variables.

            SetControls();
        }

        /// <summary>
        /// Builds dgvData first and dgvLayerMass second, because SetBedMass reads the fractions
        /// from dgvLayerMass and the specific gravities from row 1 of dgvData.
        /// </summary>
        public void SetControls()
        {
            textBoxTitle.Text = m_model.ProjectTitle;

            SetNoncohesiveSediment();
            SetLayerGrid();
            SetBedMass();
        }

        /// <summary>
        /// Rebuilds dgvData from a new DataTable with one label column and one column per class,
        /// then fills the cells from m_SEDDIA and SSG.
        /// </summary>
        private void SetNoncohesiveSediment()
        {
            // A class type that is switched off shows as 0 here, but the dgvData columns below are
            // still built from m_NSED and m_NSND.
            m_txtNSED.Text = (m_model.IsCohesiveOn) ? m_NSED.ToString() : "0";
            m_txtNSND.Text = (m_model.IsNoncohesiveOn) ? m_NSND.ToString() : "0";
            m_txtNSXD.Text = $"{m_NSXD}";

            DataTable dt = new DataTable();
            //Add Columns
            dt.Columns.Add("Variable");
            for (int i = 0; i < m_NSED; i++)
                dt.Columns.Add("Cohesive " + (i + 1).ToString());
            for (int i = 0; i < m_NSND; i++)
                dt.Columns.Add("NonCohesive " + (i + 1).ToString());


            //Add Rows
            dt.Rows.Add();
            dt.Rows.Add();

            // The grid is detached from the old table before the new one is bound, so a changed
            // class count yields the new column set.
            dgvData.DataSource = null;
            dgvData.DataSource = dt;

            // Row 0 holds diameters and row 1 specific gravity. Column 0 is the label, so class i
            // is in column i + 1. Load, save and SetBedMass depend on this row order.
            dgvData.Rows[0].Cells[0].Value = "Solids Diameter (m)";
            dgvData.Rows[1].Cells[0].Value = "Specific Gravity";
            // This loop indexes m_SEDDIA and SSG up to m_NSXD, so both arrays must hold at least
            // that many entries. ResizeArrays_Bed keeps them at that length after a count change.
            for (int i = 0; i < m_NSXD; i++)
            {
                dgvData.Rows[0].Cells[i + 1].Value = m_SEDDIA[i].ToString();
                dgvData.Rows[1].Cells[i + 1].Value = SSG[i].ToString();
            }
            dgvData.Columns[0].ReadOnly = true;
            dgvData.Columns[0].Width = 100;

            for (int i = 0; i < m_NSXD; i++)
                dgvData.Columns[i + 1].Width = 60;

            // Sorting is turned off in every column so that row 0 stays the diameters and row 1
            // stays the specific gravities.
            dgvData.Columns.Cast<DataGridViewColumn>().ToList().ForEach(f => f.SortMode = DataGridViewColumnSortMode.NotSortable);
        }

        /// <summary>
        /// Fills the read-only density grid. For each layer the dry density is the
        /// mass-fraction-weighted mean of the specific gravities, and the shown density is (1 -
        /// porosity) times that mean in kg/m3.
        /// </summary>
        private void SetBedMass()
        {
            // Per-layer accumulators, reset at the start of each pass through the layer loop.
            double DRYDEN = 0.0;
            double SUM = 0.0;
            double WDEN = 0.0;
            double denFactor = 0.0;

            //Set Bed Mass
            int idx = -1;

            // The density table is built new on each call with one row per layer, so it follows
            // m_KB after a resize.
            DataTable dt = new DataTable();
            //Add Columns
            dt.Columns.Add("Layer");
            dt.Columns.Add("Wet Density");
            //Add Layers for Bed Blocks
            for (int k = 0; k < m_KB; k++) dt.Rows.Add();

            dgvLayerDensity.DataSource = dt;

            // idx advances with k, so row k of dgvLayerMass supplies the fractions for row k of
            // the density grid.
            for (int k = 0; k < m_KB; k++)
            {
                idx++;

                DRYDEN = 0.0;
                SUM = 0.0;
                for (int n = 0; n < m_NSXD; n++)
                {
                    // If a cell does not parse, the previous class's fraction is reused as the
                    // default, not zero.
                    denFactor = Utilities.ParseDbl(dgvLayerMass.Rows[idx].Cells[n + 3].Value.ToString(), denFactor, "");
                    DRYDEN += Utilities.ParseDbl(dgvData.Rows[1].Cells[n + 1].Value.ToString(), 0.0, "") * denFactor; 
                    // For example, fractions 0.5 and 0.5 with specific gravities 2.65 and 2.0 give
                    // DRYDEN = 1.325 + 1.0 = 2.325 and SUM = 1.0, so the mean stays 2.325.
                    SUM += denFactor;
                }

                // If the fractions sum to less than 0.01, the weighted mean cannot be formed, so
                // 2.65 is used instead.
                if (SUM < 1E-2)
                    DRYDEN = 2.65;
                else
                    DRYDEN /= SUM;

                // Converts specific gravity to kg/m3, which works out to DRYDEN * 1000. For
                // example, 2.65 becomes 2650.
                WDEN = 1000000.0 * DRYDEN / 1000.0;

                //Set Rows
                dgvLayerDensity.Rows[k].Cells[0].Value = m_LayerData[k].WetDensity.ToString();
                // For example, porosity 0.4 and 2650 kg/m3 give 0.6 * 2650 = 1590. A zero product
                // is shown as "2.65".
                if ((1.0F - m_LayerData[k].Porosity) * WDEN == 0)
                    dgvLayerDensity.Rows[k].Cells[1].Value = "2.65";
                else
                    dgvLayerDensity.Rows[k].Cells[1].Value = $"{((1.0F - m_LayerData[k].Porosity) * WDEN):0.####}";
            }

            //Set Column Widths
            for (int i = 0; i < 2; i++)
                dgvLayerDensity.Columns[i].Width = 65;

            // Sorting is disabled so that row k keeps matching layer row k of dgvLayerMass.
            dgvLayerDensity.Columns.Cast<DataGridViewColumn>().ToList().ForEach(f => f.SortMode = DataGridViewColumnSortMode.NotSortable);
        }

        /// <summary>
        /// Builds the editable layer grid. Column 0 is the layer number, 1 is thickness, 2 is
        /// porosity, and columns from 3 onward hold cohesive fractions followed by noncohesive
        /// fractions. Only the classes whose type is switched on get a column.
        /// </summary>
        private void SetLayerGrid()
        {
            // Shows the current m_KB. m_txtKB_Leave compares the typed value with m_KB to decide
            // whether anything must be rebuilt.
            textBoxNBLAY.Text = m_KB.ToString();

            //Set Layer Inputs
            DataTable dt = new DataTable();

            //Add Columns
            dt.Columns.Add("Layer");
            dt.Columns.Add("Thickness");
            dt.Columns.Add("Porosity");

            if (m_model.IsCohesiveOn)
            {
                for (int i = 0; i < m_NSED; i++)
                    dt.Columns.Add("Cohesive " + (i + 1));
            }

            if (m_model.IsNoncohesiveOn)
            {
                for (int i = 0; i < m_NSND; i++)
                    dt.Columns.Add("NonCohesive " + (i + 1));
            }
                
            //Add Layers for Bed Blocks
            for (int k = 0; k < m_KB; k++) dt.Rows.Add();

            // Binding the new table creates the columns that the cell writes below index into.
            dgvLayerMass.DataSource = dt;

            //Set Rows
            int NSEDL = 0;
            // NSEDX offsets the noncohesive columns past the cohesive ones only when cohesive is
            // on. With cohesive off, noncohesive class n is in column n + 3 and reads MassFrac[n].
            int NSEDX = (m_model.IsCohesiveOn) ? m_NSED : 0;
            int idxLay = 0;

            for (int m = 0; m < m_KB; m++)
            {
                // When NSEDFLUME <= 0, rows are shown in reverse layer order. With KB = 5, row 0
                // shows layer 5 and row 4 shows layer 1. btnOk_Click uses the same mapping to read
                // the rows back.
                if (m_model.SedimentBed.NSEDFLUME <= 0)
                    idxLay = m_KB - m - 1;
                else
                    idxLay = m;

                // The first column shows the 1-based layer number that the row edits, so the
                // reversed order is visible to the user.
                dgvLayerMass.Rows[m].Cells[0].Value = $"{idxLay + 1}";
                // The first two rows are always shown as zeros. DataGridView1_CellFormatting makes
                // them read-only, which matches the note on the form.
                if (m > 1)
                {
                    dgvLayerMass.Rows[m].Cells[1].Value = m_LayerData[idxLay].Thickness.ToString();
                    dgvLayerMass.Rows[m].Cells[2].Value = m_LayerData[idxLay].Porosity.ToString();
                }
                else
                {
                    dgvLayerMass.Rows[m].Cells[1].Value = 0;
                    dgvLayerMass.Rows[m].Cells[2].Value = 0;
                }

                if (m_model.IsCohesiveOn)
                {
                    for (int n = 0; n < m_NSED; n++)
                    {
                        if (m > 1)
                            dgvLayerMass.Rows[m].Cells[n + 3].Value = m_LayerData[idxLay].MassFrac[n].ToString();
                        else
                            dgvLayerMass.Rows[m].Cells[n + 3].Value = 0;
                    }
                }
                if (m_model.IsNoncohesiveOn)
                {
                    for (int n = 0; n < m_NSND; n++)
                    {
                        if (m > 1)
                            dgvLayerMass.Rows[m].Cells[n + NSEDX + 3].Value = m_LayerData[idxLay].MassFrac[n + NSEDX].ToString();
                        else
                            dgvLayerMass.Rows[m].Cells[n + NSEDX + 3].Value = 0;
                    }
                }

                NSEDL++;
            }

            // Column setup needs at least three rows. With fewer, the widths and sort modes are
            // left at their defaults.
            if (dgvLayerMass.Rows.Count > 2)
            {
                dgvLayerMass.Rows[1].ReadOnly = true;   //Set Top Layer 1 Values to read only
                dgvLayerMass.Rows[2].ReadOnly = true;   //Set Top Layer 1 Values to read only
                dgvLayerMass.Columns[0].ReadOnly = true;
                dgvLayerMass.Columns[0].Width = 60;

                //Set Columns
                int width = (m_model.IsCohesiveOn) ? m_NSED : 0;
                width += (m_model.IsNoncohesiveOn) ? m_NSND : 0;
                // width counts only the class columns that exist, and the extra two cover
                // thickness and porosity. For 2 cohesive and 3 noncohesive classes this sets
                // columns 1 to 7.
                for (int i = 0; i < width + 2; i++)
                    dgvLayerMass.Columns[i + 1].Width = 90;

                dgvLayerMass.Columns.Cast<DataGridViewColumn>().ToList().ForEach(f => f.SortMode = DataGridViewColumnSortMode.NotSortable);
            }
        }

        // Return whether two floating-point numbers are equal to a certain precision.
        private bool IsEqual(double a, double b, double precision)
        {
            // This is an absolute tolerance, so a negative precision acts like its magnitude.
            if (Math.Abs(a - b) <= Math.Abs(precision))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Checks the text fields against their ranges and then every grid cell that OK will parse.
        /// It stops at the first failure so the ErrorProvider marks that one control.
        /// </summary>
        private bool Valid()
        {
            // The total-class field allows 0 to 40, each class count 0 to 20, and the layer count
            // 0 to 99. m_txtKB_Leave separately requires 3 to 99 layers.
            if (!DataValid.NumericTextValid(errors, m_txtNSXD, "Layer Count", null, -1, 0, 40)) return false;
            // The two class-count boxes are checked separately from the total, and neither check
            // compares the total with their sum.
            if (!DataValid.NumericTextValid(errors, m_txtNSED, "NSED", null, -1, 0, 20)) return false;
            if (!DataValid.NumericTextValid(errors, m_txtNSND, "NSND", null, -1, 0, 20)) return false;
            if (!DataValid.NumericTextValid(errors, textBoxNBLAY, "IRWRK", null, -1, 0, 99)) return false;

            // widthData is the column offset of the first noncohesive class. SetLayerGrid uses the
            // same offset, so the cells checked here are the ones OK parses.
            int widthData = (m_model.IsCohesiveOn) ? m_NSED : 0;
            for (int i = 0; i < m_KB; i++)
            {
                if (!DataValid.CellValid(dgvLayerMass.Rows[i].Cells[1], "Layer Thickness")) return false;
                if (!DataValid.CellValid(dgvLayerMass.Rows[i].Cells[2], "Layer Porosity")) return false;
                if (m_model.IsCohesiveOn)
                {
                    for (int j = 0; j < m_NSED; j++)
                        if (!DataValid.CellValid(dgvLayerMass.Rows[i].Cells[j + 3], "Layer " + (j + 1).ToString() + " Mass Fraction")) return false;
                }

                if (m_model.IsNoncohesiveOn)
                {
                    for (int j = 0; j < m_NSND; j++)
                        if (!DataValid.CellValid(dgvLayerMass.Rows[i].Cells[j + widthData + 3], "Layer " + (j + 1).ToString() + " Mass Fraction")) return false;
                }
            }
            // Both class rows are checked for every class column: row 0 holds diameters and row 1
            // holds specific gravities.
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < m_NSED; j++) if (!DataValid.CellValid(dgvData.Rows[i].Cells[j + 1], "Sediment Data")) return false;
                for (int j = 0; j < m_NSND; j++) if (!DataValid.CellValid(dgvData.Rows[i].Cells[j + widthData + 1], "Sediment Data")) return false;
            }
            for (int i = 0; i < m_KB; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    // Guards the column and row index, because the density grid has only two
                    // columns and its rows are rebuilt separately from m_KB.
                    if (j + 1 < dgvLayerDensity.ColumnCount && i < dgvLayerDensity.RowCount)
                        if (!DataValid.CellValid(dgvLayerDensity.Rows[i].Cells[j + 1], "Sediment Data")) return false;
                }
            }
            // Reached only when every checked field and cell passed.
            return true;
        }

        /// <summary>
        /// Applies the edits to the model. The order matters: resize the local arrays, copy the
        /// grid into m_LayerData, resize the model modules, then write the IC copies and layer data
        /// back, and finally set the derived sediment variables.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // On failure the dialog stays open with the ErrorProvider marking the failing control.
            if (!Valid()) return;

            int tempBED;
            int tempNSED;
            int tempNSND;
            // If the box text is not an integer, TryParse leaves the count at 0, and for the layer
            // count this is rejected just below.
            int.TryParse(textBoxNBLAY.Text, out tempBED);
            int.TryParse(m_txtNSED.Text, out tempNSED);
            int.TryParse(m_txtNSND.Text, out tempNSND);

            // This checks the value typed in the box, which is parsed just above.
            if (tempBED <= 2)
            {
                MessageBox.Show("You must have more than 2 Layers defined.", "Error");
                return;
            }
                
            // The layer copies are resized to the new count before any rows are read into them.
            if (tempBED != m_KB)
            {
                m_KB = tempBED;
                ResizeArraysLayer();
            }

            // A class-count change resizes the per-class copies (IC mass and fractions, layer
            // fractions, diameters and gravities) to the new total.
            if (tempNSED != m_NSED || tempNSND != m_NSND)
            {
                m_NSED = tempNSED;
                m_NSND = tempNSND;
                ResizeArrays_Bed();
            }

            // widthData is the column offset of the noncohesive fractions, and widthSum is the
            // number of class columns actually shown.
            int widthData = (m_model.IsCohesiveOn) ? m_NSED : 0;
            int widthSum = (m_model.IsCohesiveOn) ? m_NSED : 0;
            widthSum += (m_model.IsNoncohesiveOn) ? m_NSND : 0;

            int idxLay = 0;
            for (int k = 0; k < m_KB; k++)
            {
                // This is the same row-to-layer mapping as SetLayerGrid, so row k is written back
                // to the layer it was read from.
                if (m_model.SedimentBed.NSEDFLUME <= 0)
                    idxLay = m_KB - k - 1;
                else
                    idxLay = k;

                // Each parse gets the layer's current value as its default.
                m_LayerData[idxLay].Thickness = Utilities.ParseFlt(dgvLayerMass.Rows[k].Cells[1].Value.ToString(), m_LayerData[idxLay].Thickness, "");
                m_LayerData[idxLay].Porosity = Utilities.ParseFlt(dgvLayerMass.Rows[k].Cells[2].Value.ToString(), m_LayerData[idxLay].Porosity, "");

                // Layers with positive thickness must have fractions that sum to 1 within 0.001.
                // For example, 0.3 + 0.6995 passes and 0.3 + 0.69 does not.
                if (m_LayerData[idxLay].Thickness > 0)
                {
                    // Only the fractions of the class types that are on are read and summed.
                    double MassFractionSum = 0;
                    if (m_model.IsCohesiveOn)
                    {
                        for (int i = 0; i < m_NSED; i++)
                        {
                            m_LayerData[idxLay].MassFrac[i] = Utilities.ParseFlt(dgvLayerMass.Rows[k].Cells[i + 3].Value.ToString(), m_LayerData[idxLay].MassFrac[i], "");
                            MassFractionSum += m_LayerData[idxLay].MassFrac[i];
                        }
                    }

                    if (m_model.IsNoncohesiveOn)
                    {
                        for (int i = 0; i < m_NSND; i++)
                        {
                            m_LayerData[idxLay].MassFrac[i + widthData] = Utilities.ParseFlt(dgvLayerMass.Rows[k].Cells[i + widthData + 3].Value.ToString(), m_LayerData[idxLay].MassFrac[i + widthData], "");
                            MassFractionSum += m_LayerData[idxLay].MassFrac[i + widthData];
                        }
                    }

                    //Check Sum Equals 1.0
                    if (!IsEqual(MassFractionSum, 1.0, 0.001))
                    {
                        MessageBox.Show("The sum of the mass fractions of the sediments in layer #" + (idxLay + 1).ToString() + " should be equal to 1.  " +
                            "Please correct the mass fractions.", EE_Config.ApplicationName());

                        // Returning here keeps the dialog open. Layers processed earlier in this
                        // loop have already been updated in m_LayerData.
                        return;
                    }
                }
                else
                {
                    // A layer with zero or negative thickness is stored as empty, with thickness
                    // and porosity set to 0.
                    m_LayerData[idxLay].Thickness = 0.0F;
                    if (m_model.IsCohesiveOn)
                    {
                        for (int i = 0; i < widthSum; i++)
                            m_LayerData[idxLay].MassFrac[i] = 0.0F;
                    }
                    m_LayerData[idxLay].Porosity = 0.0F;
                }

                // This increment has no effect on the next row, because idxLay is recomputed at
                // the top of each pass.
                idxLay++;
            }

            //Sediment Diameters
            for (int k = 0; k < m_NSXD && k + 1 < dgvData.ColumnCount; k++)
            {
                // The current diameter and gravity are passed as parse defaults. The dgvData
                // columns follow the same class order as m_SEDDIA and SSG.
                m_SEDDIA[k] = Utilities.ParseDbl(dgvData.Rows[0].Cells[k + 1].Value.ToString(), m_SEDDIA[k], "");
                SSG[k] = Utilities.ParseDbl(dgvData.Rows[1].Cells[k + 1].Value.ToString(), SSG[k], "");
            }

            for (int k = 0; k < m_NSED; k++)
                if (m_SEDDIA[k] <= 1.0) m_SEDDIA[k] = 9 + k;

            for (int k = 0; k < m_NSND; k++)
                if (m_SEDDIA[m_NSED + k] <= 1.0) m_SEDDIA[m_NSED + k] = 250 * k;

            // The model counts must be set before the module resizes below, because those calls
            // read KB, NSED, NSND and NSXD from the model.
            m_model.KB = m_KB;
            m_model.NSED = m_NSED;
            m_model.NSND = m_NSND;

            //Resize Arrays
            if (m_SedTrans.IsSedZLJ)
                m_SedTrans.ResizeArrays(m_model.Grid.LC, m_model.KB, m_model.NSED, m_model.NSND, m_model.SedZLJ.Bedload_Cutoff);
            else
                m_SedTrans.ResizeArrays(m_model.Grid.LC, m_KB, m_NSED, m_NSND, -1);

            // The bed is resized using the model's new KB and total class count, which were set
            // just above.
            if (m_SedBed != null) m_SedBed.ResizeArrays(m_model.Grid.LC, m_model.KB, m_model.NSXD);
           
            //Need to send correct number of Sediments
            if (m_model.SedZLJ != null) m_model.SedZLJ.ResizeArray();
            // Toxic arrays are resized only when toxics are on and the module exists.
            if (m_model.IsToxicsOn && m_model.ToxicModule != null) m_model.ToxicModule.ResizeArrays();

            // Boundary arrays are resized with the model's NDYE, NSED, NSND and NTOX values, so a
            // class-count change reaches the boundary data too.
            m_model.ResizeBoundaryArrays(m_model.NDYE, m_model.NSED, m_model.NSND, m_model.NTOX);

            SetControlValues();   //Set Model Control Variables to pass to SedimentBed Before the ResizeArrays for Bed Layers

            //Set Layer Arrays for Thickness, WDen, Porosity, Mass Fractions
            m_SedBed.MaxUniformLayers = tempBED;
            // For fewer than 28 layers, and only if the array has room, the two entries just past
            // the last layer get the last layer's data with zero thickness.
            if (tempBED < 28 && tempBED + 2 < m_SedBed.LayerData.Length)
            {
                if (m_SedTrans.IsSedZLJ)
                    m_SedTrans.ResizeArrays(m_model.Grid.LC, m_model.KB, m_model.NSED, m_model.NSND, m_model.SedZLJ.Bedload_Cutoff);
                else
                    m_SedTrans.ResizeArrays(m_model.Grid.LC, m_KB, m_NSED, m_NSND, -1);

                if (m_SedBed != null) m_SedBed.ResizeArrays(m_model.Grid.LC, m_model.KB, m_model.NSXD);
                if (m_model.SedZLJ != null) m_model.SedZLJ.ResizeArray();
                if (m_model.IsToxicsOn && m_model.ToxicModule != null) m_model.ToxicModule.ResizeArrays();

                m_SedBed.LayerData[tempBED] = m_SedBed.LayerData[tempBED - 1];
                m_SedBed.LayerData[tempBED + 1] = m_SedBed.LayerData[tempBED - 1];

                m_SedBed.LayerData[tempBED].Thickness = 0.0f;
                m_SedBed.LayerData[tempBED + 1].Thickness = 0.0f;
            }

            // After the padding step, the modules are resized once more with KB equal to m_KB.
            m_model.KB = m_KB;
            if (m_SedTrans.IsSedZLJ)
                m_SedTrans.ResizeArrays(m_model.Grid.LC, m_model.KB, m_model.NSED, m_model.NSND, m_model.SedZLJ.Bedload_Cutoff);
            else
                m_SedTrans.ResizeArrays(m_model.Grid.LC, m_KB, m_NSED, m_NSND, -1);

            if (m_SedBed != null) m_SedBed.ResizeArrays(m_model.Grid.LC, m_model.KB, m_model.NSXD);
            if (m_model.SedZLJ != null) m_model.SedZLJ.ResizeArray();
            if (m_model.IsToxicsOn && m_model.ToxicModule != null) m_model.ToxicModule.ResizeArrays();

            // This clears the layers from the typed count up to m_KB.
            for (int K = tempBED; K < m_KB; K++)
            {
                m_SedBed.LayerData[K].Clear();
            }

            // Derived settings are computed last, from the layer array that SetControlValues
            // placed in the bed.
            SetSedimentVariable();
            // Setting DialogResult closes a modal form and reports OK to its caller.
            DialogResult = DialogResult.OK;
        }

        //Open File in user specified format
        private void btnOpen_Click(object sender, EventArgs e)
        {
            // The outer handler catches failures in the file dialog itself. Failures while reading
            // are reported by the inner handler with the file name.
            try
            {
                OpenFileDialog fileDlg = new OpenFileDialog();
                fileDlg.Title = "Open Layer Input File";
                fileDlg.Filter = "eea files (*.eea)|*.eea|All Files (*.*)|*.*";
                fileDlg.InitialDirectory = FolderSettings.GetWorkingFolder();

                if (fileDlg.ShowDialog(this) == DialogResult.OK)
                {
                    string line = String.Empty;
                    try
                    {
                        // FileShare.ReadWrite lets the file be read while another process still
                        // has it open for writing.
                        using (StreamReader sr = new StreamReader(new FileStream(fileDlg.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                        {
                            line = sr.ReadLine();       //Title
                            // Only the first number on the count line, the layer count, is used.
                            // The second line of the file is skipped.
                            line = sr.ReadLine();       //Number of Layers
                            line = sr.ReadLine();
                            string[] words = Regex.Split(line.Trim(), @"\s+");
                            textBoxNBLAY.Text = words[0];
                            // If the text is not an integer, TryParse sets m_KB to 0.
                            int.TryParse(textBoxNBLAY.Text, out m_KB);

                            line = sr.ReadLine();       //Number of Sediment Classes
                            words = Regex.Split(line.Trim(), @"\s+");
                            m_txtNSED.Text = words[0];
                            m_txtNSND.Text = words[1];
                            // Each class count becomes 0 if its text is not an integer.
                            int.TryParse(m_txtNSED.Text, out m_NSED);
                            int.TryParse(m_txtNSND.Text, out m_NSND);
                            // The total is taken from the file's two class counts, so it stays
                            // consistent with NSED and NSND.
                            m_txtNSXD.Text = $"{(Utilities.ParseInt(words[0].ToString(), 0, "") + Utilities.ParseInt(words[1].ToString(), 0, ""))}";

                            // Both resize methods run before the grids are rebuilt, so the copies
                            // already match the file's counts when SetNoncohesiveSediment and
                            // SetLayerGrid index them.
                            ResizeArraysLayer();
                            ResizeArrays_Bed();
                            SetNoncohesiveSediment();
                            SetLayerGrid();

                            //Set Layer Arrays
                            for (int k = 0; k < m_KB; k++)
                            {
                                // Each layer block is thickness, wet density, porosity and then
                                // one fraction per class, in the order that btnSave_Click writes.
                                line = sr.ReadLine();
                                dgvLayerMass.Rows[k].Cells[1].Value = line;
                                line = sr.ReadLine();
                                // Wet density has no grid column. It goes straight into
                                // m_LayerData, and the layer keeps its old value if the line does
                                // not parse.
                                float.TryParse(line, out m_LayerData[k].WetDensity);
                                line = sr.ReadLine();
                                dgvLayerMass.Rows[k].Cells[2].Value = line;
                                // One fraction line is read per class in the file's total, in
                                // column order starting at column 3.
                                for (int m = 0; m < m_NSXD; m++)
                                {
                                    line = sr.ReadLine();
                                    dgvLayerMass.Rows[k].Cells[m + 3].Value = line;
                                }
                            }

                            //Set Sediment Cell Inputs
                            //Specific Gravity
                            for (int k = 0; k < m_NSED; k++)
                            {
                                // Specific gravities come before diameters in the file, with
                                // cohesive classes first in each group.
                                line = sr.ReadLine();
                                dgvData.Rows[1].Cells[k + 1].Value = line;
                            }
                            for (int k = 0; k < m_NSND; k++)
                            {
                                line = sr.ReadLine();
                                dgvData.Rows[1].Cells[k + 1 + m_NSED].Value = line;
                            }

                            //Solids Diameter
                            for (int k = 0; k < m_NSED; k++)
                            {
                                line = sr.ReadLine();
                                dgvData.Rows[0].Cells[k + 1].Value = line;
                            }
                            for (int k = 0; k < m_NSND; k++)
                            {
                                line = sr.ReadLine();
                                dgvData.Rows[0].Cells[k + 1 + m_NSED].Value = line;
                            }

                            // The working folder is updated only after the whole file has been
                            // read.
                            FolderSettings.SetWorkingFolder(Path.GetDirectoryName(fileDlg.FileName));
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // A read failure stops loading partway, and the grid cells filled up to
                        // that point keep their new values.
                        CommonLib.ShowReadWriteFileError(fileDlg.FileName, ex);
                    }
                }
            }
            catch (System.Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.Message, EE_Config.ApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //Save File in user specified format
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog offers the working folder and a default file name, and Save writes
                // the same layout that Open reads.
                SaveFileDialog objOpenFileDialog1 = new SaveFileDialog();

                objOpenFileDialog1.Title = "Save Layer Input File";
                objOpenFileDialog1.Filter = "eea files (*.eea)|*.eea|All Files (*.*)|*.*";
                objOpenFileDialog1.FileName = "layer_input.eea";
                objOpenFileDialog1.InitialDirectory = FolderSettings.GetWorkingFolder();

                if (objOpenFileDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    //---Write data to file
                    try
                    {
                        // StreamWriter creates the chosen file or overwrites it.
                        using (StreamWriter theWriter = new StreamWriter(objOpenFileDialog1.FileName))
                        {
                            // The title line comes from the model's project title, not from the
                            // title box.
                            theWriter.WriteLine("{0}", m_model.ProjectTitle);
                            theWriter.WriteLine("VEGETASTION PARAMETERS");
                            // This writes the same layout btnOpen_Click reads. The text on the
                            // second line is ignored when the file is loaded.
                            theWriter.WriteLine("{0} {1}", m_KB, m_NSXD);  //# of Layers and Sum Solid Classes
                            theWriter.WriteLine("{0} {1}", m_NSED, m_NSND);  //NSED and NSND

                            //Set Layer Arrays
                            for (int k = 0; k < m_KB; k++)
                            {
                                // Cell values are written as they are, so an empty cell becomes an
                                // empty line.
                                theWriter.WriteLine(dgvLayerMass.Rows[k].Cells[1].Value);    //Thickness
                                // Wet density has no grid column, so it is written from
                                // m_LayerData at row index k.
                                theWriter.WriteLine(m_LayerData[k].WetDensity.ToString());
                                theWriter.WriteLine(dgvLayerMass.Rows[k].Cells[2].Value);    //Porosity
                                for (int m = 0; m < m_NSXD; m++)
                                    theWriter.WriteLine(dgvLayerMass.Rows[k].Cells[m + 3].Value);   //Mass Fractions
                            }

                            //Sediment Cell Inputs
                            //Specific Gravity
                            for (int k = 0; k < m_NSED; k++)
                            {
                                theWriter.WriteLine(dgvData.Rows[1].Cells[k + 1].Value);
                            }
                            for (int k = 0; k < m_NSND; k++)
                            {
                                theWriter.WriteLine(dgvData.Rows[1].Cells[k + 1 + m_NSED].Value);
                            }

                            //Solids Diameter
                            for (int k = 0; k < m_NSED; k++)
                            {
                                theWriter.WriteLine(dgvData.Rows[0].Cells[k + 1].Value);
                            }
                            for (int k = 0; k < m_NSND; k++)
                            {
                                theWriter.WriteLine(dgvData.Rows[0].Cells[k + 1 + m_NSED].Value);
                            }
                        }
                    }
                    catch (System.Exception exc)
                    {
                        CommonLib.ShowReadWriteFileError(objOpenFileDialog1.FileName, exc);
                        return;
                    }
                    // This message is shown only after a successful write, because the catch above
                    // returns.
                    MessageBox.Show(string.Format("{0} was successfully written.", objOpenFileDialog1.FileName), EE_Config.ApplicationName());
                    // The working folder is updated only after a successful write.
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(objOpenFileDialog1.FileName));
                }
            }
            catch (System.Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.Message, EE_Config.ApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void frmSedBedUniform_KeyDown(object sender, KeyEventArgs e)
        {
            // Every key falls to the default case, and nothing is done.
            switch (e.KeyCode)
            {
                default:
                    break;
            }
        }

        // Copy computational variables to form values
        private void SetUndoRedoValues()
        {
            // These are deep copies, so edits in the dialog do not reach the model until
            // SetControlValues assigns them back.
            ICmass = DeepCopyByExpressionTrees.DeepClone(m_SedTrans.MassIC);
            // Each IC array is cloned from the sediment module.
            ICfraction = DeepCopyByExpressionTrees.DeepClone(m_SedTrans.FractionIC);
            ICVoidRatio = DeepCopyByExpressionTrees.DeepClone(m_SedTrans.VoidRatioIC);
            ICWetDensity = DeepCopyByExpressionTrees.DeepClone(m_SedTrans.WetDensityIC);
            ICThickness = DeepCopyByExpressionTrees.DeepClone(m_SedTrans.ThicknessIC);
            ICPorosity = DeepCopyByExpressionTrees.DeepClone(m_SedTrans.PorosityIC);

            // Both arrays are sized from the model's class list, and index i follows the order of
            // that list.
            m_SEDDIA = new double[m_model.SedimentModule.Classes.Count];
            SSG = new double[m_model.SedimentModule.Classes.Count];
            // i walks the class list in its enumeration order, which SetControlValues relies on
            // when it writes diameters back by index.
            int i = 0;
            foreach (SedimentClass SD in m_model.SedimentModule.Classes)
            {
                m_SEDDIA[i] = SD.SEDDIA;
                SSG[i] = SD.SSG;

                i++;
            }

            m_LayerData = new BedLayer[m_KB];
            i = 0;
            foreach (BedLayer BL in m_model.SedimentBed.LayerData)
            {
                // Each copy is created for m_NSXD classes, and its MassFrac is then replaced by a
                // clone of the source layer's array.
                BedLayer blNew = new BedLayer(m_NSXD);
                blNew.Thickness = BL.Thickness;
                blNew.Porosity = BL.Porosity;
                blNew.WetDensity = BL.WetDensity;
                blNew.MassFrac = DeepCopyByExpressionTrees.DeepClone(BL.MassFrac);

                m_LayerData[i] = blNew;

                i++;
            }
        }

        // Set IC variables to values from form 
        private void SetControlValues()
        {
            // The arrays are assigned by reference, so after OK the module holds the dialog's
            // arrays.
            m_SedTrans.MassIC = ICmass;
            m_SedTrans.FractionIC = ICfraction;
            m_SedTrans.VoidRatioIC = ICVoidRatio;
            m_SedTrans.WetDensityIC = ICWetDensity;
            m_SedTrans.ThicknessIC = ICThickness;
            m_SedTrans.PorosityIC = ICPorosity;

            // Diameters are written back per class by index, over the model's class count.
            for (int i = 0; i < m_model.SedimentModule.Classes.Count; i++)
                m_model.SedimentModule.Classes[i].SEDDIA = m_SEDDIA[i];

            // The bed's layer array is replaced by the dialog's layers, which is why the later
            // m_SedBed calls in btnOk_Click see the edited layers.
            m_SedBed.LayerData = m_LayerData;
            m_model.SedimentModule.SSG = SSG;
        }

        /// <summary>
        /// Runs when the layer count changes. The IC copies and the layer objects follow m_KB, and
        /// their class dimension uses the current m_NSXD.
        /// </summary>
        private void ResizeArraysLayer()
        {
            //Resize arrays to new size 
            EVRALIX.ArrayResize.Resize3D(ref ICmass, m_NSXD, m_LC, m_KB);
            EVRALIX.ArrayResize.Resize2D(ref ICVoidRatio, m_LC, m_KB);
            EVRALIX.ArrayResize.Resize3D(ref ICfraction, m_NSXD, m_LC, m_KB);
            EVRALIX.ArrayResize.Resize2D(ref ICWetDensity, m_LC, m_KB);
            EVRALIX.ArrayResize.Resize2D(ref ICThickness, m_LC, m_KB);
            EVRALIX.ArrayResize.Resize2D(ref ICPorosity, m_LC, m_KB);

            EVRALIX.EFDC.SedimentBed.ResizeUniformLayerArrays(ref m_LayerData, m_KB, m_NSXD);
        }

        /// <summary>
        /// Called after NSED or NSND changes. Arrays indexed by class are resized to the new total.
        /// </summary>
        public void ResizeArrays_Bed()
        {
            EVRALIX.ArrayResize.Resize3D(ref ICmass, m_NSXD, m_LC, m_KB);
            EVRALIX.ArrayResize.Resize3D(ref ICfraction, m_NSXD, m_LC, m_KB);

            EVRALIX.EFDC.SedimentBed.ResizeUniformLayerArrays(ref m_LayerData, m_KB, m_NSXD);

            // Diameters and gravities follow the new class total, so SetNoncohesiveSediment can
            // fill a column for every class.
            EVRALIX.ArrayResize.Resize1D(ref m_SEDDIA, m_NSXD);
            EVRALIX.ArrayResize.Resize1D(ref SSG, m_NSXD);
        }

        private void m_txtKB_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the layer-count box applies the value the same way leaving the box does.
            if (e.KeyCode == Keys.Return)
                m_txtKB_Leave(sender, e);
        }

        private void dataGridView1_CellStateChanged(object sender, DataGridViewCellStateChangedEventArgs e)
        {
            // Only selection changes are handled, and every other state change passes through
            // unchanged.
            if ((e.Cell == null) || (e.StateChanged != DataGridViewElementStates.Selected))
                return;

            //Disable selection 0th column
            if (e.Cell.ColumnIndex == 0)
                e.Cell.Selected = false;
        }

        /// <summary>
        /// Same rule as dataGridView1_CellStateChanged, applied to the layer grid, whose column 0
        /// is the read-only layer number.
        /// </summary>
        private void dgvLayerMass_CellStateChanged(object sender, DataGridViewCellStateChangedEventArgs e)
        {
            if ((e.Cell == null) || (e.StateChanged != DataGridViewElementStates.Selected))
                return;

            //Disable selection 0th column
            if (e.Cell.ColumnIndex == 0)
                e.Cell.Selected = false;
        }
        /// <summary>
        /// Nothing is loaded here, because the two-argument constructor already fills the controls.
        /// </summary>
        private void frmSedBedUniform_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs when the cohesive-count box loses focus, not when the OK button is clicked. It
        /// rebuilds the grids only if the derived noncohesive count is not negative.
        /// </summary>
        private void m_btnOk_Click(object sender, EventArgs e)
        {
            if (IsValid())
            {
                SetVariablesFromForm();
            }
            else
            {
                MessageBox.Show("Please fix your data to resolve the problems indicated.", EE_Config.ApplicationName());
                // Focus goes back to the cohesive-count box so the counts can be corrected.
                m_txtNSED.Focus();
            }
        }

        //Set Noncohesive Sediment Class Label
        private void textBoxIRWRK_Leave(object sender, System.EventArgs e)
        {
            int irwrk = 0;
            // A total that does not parse counts as 0, which equals the current sum only when both
            // counts are 0.
            int.TryParse(m_txtNSXD.Text, out irwrk);
            // Totals outside 0 to 99, or equal to the current NSED + NSND, cause no rebuild.
            if ((irwrk < 0) || (irwrk > 99)) return;
            if (irwrk == (m_NSED + m_NSND)) return;

            SetVariablesFromForm();
        }

        private void textBoxIRWRK_TextChanged(object sender, System.EventArgs e)
        {

        }

        private void m_txtNSED_TextChanged(object sender, System.EventArgs e)
        {

        }

        private void textBoxNBLAY_TextChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Writes the derived noncohesive count into its box even when that count is negative. For
        /// example, a total of 2 with NSED = 3 shows -1 and returns false.
        /// </summary>
        private bool IsValid()
        {
            int tempNSED;
            int.TryParse(m_txtNSED.Text, out tempNSED);
            int.TryParse(m_txtNSXD.Text, out int tempIRWRK);

            // NSND is derived as total minus cohesive count. For example, a total of 5 with NSED =
            // 2 gives 3.
            int iND = tempIRWRK - tempNSED;
            m_txtNSND.Text = iND.ToString();

            if (iND < 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Passes keys from the layer grid to the shared DataGrid key handler.
        /// </summary>
        private void txtIRWRK_KeyDown(object sender, KeyEventArgs e)
        {
            DataGrid.dgvData_KeyDown(sender, e, dgvLayerMass, null);
        }

        private void dgvData_KeyDown(object sender, KeyEventArgs e)
        {
            DataGrid.dgvData_KeyDown(sender, e, dgvData, null);
        }

        private void dgvLayerDensity_KeyDown(object sender, KeyEventArgs e)
        {
            DataGrid.dgvData_KeyDown(sender, e, dgvLayerDensity, null);
        }

        private void dataGridView2_CellChanged(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Enter in the total-class box runs the same logic as leaving it.
        /// </summary>
        private void m_KB_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                textBoxIRWRK_Leave(sender, e);
        }

        /// <summary>
        /// Runs when the layer-count box loses focus and when Enter is pressed in it.
        /// </summary>
        private void m_txtKB_Leave(object sender, EventArgs e)
        {
            // Layer counts from 3 to 99 are accepted here. An unchanged count returns before
            // anything is resized.
            if (!DataValid.NumericTextValid(errors, textBoxNBLAY, "Layer Count", null, -1, 3, 99)) return;

            int tempKB;
            int.TryParse(textBoxNBLAY.Text, out tempKB);

            if (tempKB == m_KB) return;

            // The new count is stored before anything is resized, since ResizeArraysLayer reads
            // m_KB.
            m_KB = tempKB;
            // The resize and grid rebuilds run in this order because SetLayerGrid and SetBedMass
            // index m_LayerData by the new m_KB.
            m_SedBed.MaxUniformLayers = m_KB;
            ResizeArraysLayer();
            SetNoncohesiveSediment();
            SetLayerGrid();
            SetBedMass();
        }

        private void SetVariablesFromForm()
        {
            // NSND is recomputed from the total field rather than read from its own box, which is
            // read-only.
            m_NSED = Utilities.ParseInt(m_txtNSED.Text, m_NSED, "");
            // The cohesive count keeps its current value if its box does not parse, and the total
            // counts as 0 if its box does not parse.
            m_NSND = Utilities.ParseInt(m_txtNSXD.Text, 0, "") - Utilities.ParseInt(m_txtNSED.Text, 0, "");
            m_txtNSND.Text = m_NSND.ToString();

            // The per-class copies are resized before the grids are rebuilt, because both grid
            // methods index them by the new total.
            ResizeArrays_Bed();
            SetNoncohesiveSediment();
            SetLayerGrid();
        }

        /// <summary>
        /// Runs as each cell of dgvLayerMass is formatted for display, so the colours and locks are
        /// applied again after every edit or rebuild.
        /// </summary>
        private void DataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Rows 0 and 1 are greyed and locked on every format pass, so the lock also holds
            // after the grid is rebuilt.
            if (e.RowIndex < 2)
            {
                dgvLayerMass.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Color.LightGray;
                dgvLayerMass.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = true;
            }
            else
            {
                dgvLayerMass.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Color.White;
                dgvLayerMass.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = false;
            }
        }

        /// <summary>
        /// Cancel closes the form through the DialogResult set on the button in
        /// InitializeComponent. This handler adds nothing.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets sediment-model switches for a uniform bed and the values derived from the layer
        /// data.
        /// </summary>
        private void SetSedimentVariable()
        {
            // Sets the switches for a uniform bed, fills HBEDMAX from the thickest layer when it
            // is 0, sets SDEN per class, and derives porosity values from layer 0.
            EFDC.SedimentModule sedTrans = m_model.SedimentModule;
            EFDC.SedimentBed sedBed = m_model.SedimentBed;
            EFDC.SedOrigModule sedORG = m_model.SedORG;

            //Set Sediment Input Variables
            if (sedORG.ISEDINT < 2) sedORG.ISEDINT = 2;
            sedORG.ISEDBINT = 1;
            sedORG.IBMECH = 1;
            sedORG.SEDVRDT = -1.0;

            //Set Layer Thickness
            if (sedORG.HBEDMAX == 0)
            {
                sedORG.HBEDMAX = -1;
                // Starting from the lowest float means any layer thickness, even 0, becomes the
                // maximum.
                float thickness = float.MinValue;
                for (int k = 0; k < sedBed.LayerData.Length; k++)
                {
                    if (thickness < sedBed.LayerData[k].Thickness) thickness = sedBed.LayerData[k].Thickness;
                }

                // For example, a thickest layer of 0.2 gives HBEDMAX = 0.3.
                sedORG.HBEDMAX = thickness * 1.5F;
            }

            //Set SDEN
            if ((m_model.IsCohesiveOn) && (m_model.IsNoncohesiveOn))
            {
                // Runs only when both class types are on, and classes whose SSG is 0 or less keep
                // their SDEN.
                for (int CN = 0; CN < m_model.NSXD; CN++)
                {
                    if (sedTrans.Classes[CN].SSG > 0)
                        sedTrans.Classes[CN].SDEN = 1 / (sedTrans.Classes[CN].SSG * 1E6);
                }
            }

            //Set Variables to Bed Porosity Layer #1
            sedBed.BEDPORC = sedBed.LayerData[0].Porosity;
            // Converts porosity to a void ratio. For example, 0.4 gives 0.4 / 0.6, about 0.667.
            sedORG.SEDVDRD = sedBed.BEDPORC / (1.0 - sedBed.BEDPORC);
        }

        /// <summary>
        /// Disposes the designer container, which owns the ErrorProvider, before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Lays out the class grid and count boxes at top left, the file group at top right, the
        /// layer and density grids in the middle and OK and Cancel at the bottom. It also wires the
        /// Leave and KeyDown handlers of the three count boxes and the grid handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSedBedUniform));
            this.grpSediment = new System.Windows.Forms.GroupBox();
            this.dgvData = new System.Windows.Forms.DataGridView();
            this.panelClasses = new System.Windows.Forms.Panel();
            this.m_txtNSND = new System.Windows.Forms.TextBox();
            this.lblNSXD = new System.Windows.Forms.Label();
            this.lblNSND = new System.Windows.Forms.Label();
            this.m_txtNSXD = new System.Windows.Forms.TextBox();
            this.lblNSED = new System.Windows.Forms.Label();
            this.m_txtNSED = new System.Windows.Forms.TextBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.grpFile = new System.Windows.Forms.GroupBox();
            this.textBoxTitle = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.errors = new System.Windows.Forms.ErrorProvider(this.components);
            this.panelTop = new System.Windows.Forms.Panel();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.grpLayers = new System.Windows.Forms.GroupBox();
            this.panelLayerGrid = new System.Windows.Forms.Panel();
            this.dgvLayerMass = new System.Windows.Forms.DataGridView();
            this.grpDensity = new System.Windows.Forms.GroupBox();
            this.dgvLayerDensity = new System.Windows.Forms.DataGridView();
            this.panelLayerCount = new System.Windows.Forms.Panel();
            this.textBoxNBLAY = new System.Windows.Forms.TextBox();
            this.lblNBLAY = new System.Windows.Forms.Label();
            this.lblNote = new System.Windows.Forms.Label();
            this.grpSediment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
            this.panelClasses.SuspendLayout();
            this.grpFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errors)).BeginInit();
            this.panelTop.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.grpLayers.SuspendLayout();
            this.panelLayerGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLayerMass)).BeginInit();
            this.grpDensity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLayerDensity)).BeginInit();
            this.panelLayerCount.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpSediment
            // 
            this.grpSediment.Controls.Add(this.dgvData);
            this.grpSediment.Controls.Add(this.panelClasses);
            this.grpSediment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpSediment.Location = new System.Drawing.Point(0, 0);
            this.grpSediment.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.grpSediment.Name = "grpSediment";
            this.grpSediment.Padding = new System.Windows.Forms.Padding(7, 4, 7, 4);
            this.grpSediment.Size = new System.Drawing.Size(744, 214);
            this.grpSediment.TabIndex = 0;
            this.grpSediment.TabStop = false;
            this.grpSediment.Text = "Sediment Classes";
            // 
            // dgvData
            // 
            this.dgvData.AllowUserToAddRows = false;
            this.dgvData.AllowUserToDeleteRows = false;
            this.dgvData.AllowUserToResizeRows = false;
            this.dgvData.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvData.Location = new System.Drawing.Point(7, 58);
            this.dgvData.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.dgvData.Name = "dgvData";
            this.dgvData.RowHeadersVisible = false;
            this.dgvData.RowHeadersWidth = 51;
            this.dgvData.Size = new System.Drawing.Size(730, 152);
            this.dgvData.TabIndex = 13;
            this.dgvData.CellStateChanged += new System.Windows.Forms.DataGridViewCellStateChangedEventHandler(this.dataGridView1_CellStateChanged);
            this.dgvData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvData_KeyDown);
            // 
            // panelClasses
            // 
            this.panelClasses.Controls.Add(this.m_txtNSND);
            this.panelClasses.Controls.Add(this.lblNSXD);
            this.panelClasses.Controls.Add(this.lblNSND);
            this.panelClasses.Controls.Add(this.m_txtNSXD);
            this.panelClasses.Controls.Add(this.lblNSED);
            this.panelClasses.Controls.Add(this.m_txtNSED);
            this.panelClasses.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelClasses.Location = new System.Drawing.Point(7, 19);
            this.panelClasses.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panelClasses.Name = "panelClasses";
            this.panelClasses.Size = new System.Drawing.Size(730, 39);
            this.panelClasses.TabIndex = 1;
            // 
            // m_txtNSND
            // 
            this.m_txtNSND.Enabled = false;
            this.m_txtNSND.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.m_txtNSND.Location = new System.Drawing.Point(621, 6);
            this.m_txtNSND.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.m_txtNSND.Name = "m_txtNSND";
            this.m_txtNSND.ReadOnly = true;
            this.m_txtNSND.Size = new System.Drawing.Size(52, 23);
            this.m_txtNSND.TabIndex = 8;
            this.m_txtNSND.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSedBedUniform_KeyDown);
            // 
            // lblNSXD
            // 
            this.lblNSXD.Location = new System.Drawing.Point(56, 6);
            this.lblNSXD.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblNSXD.Name = "lblNSXD";
            this.lblNSXD.Size = new System.Drawing.Size(129, 25);
            this.lblNSXD.TabIndex = 3;
            this.lblNSXD.Text = "Total Classes";
            this.lblNSXD.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNSND
            // 
            this.lblNSND.Location = new System.Drawing.Point(444, 6);
            this.lblNSND.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblNSND.Name = "lblNSND";
            this.lblNSND.Size = new System.Drawing.Size(169, 25);
            this.lblNSND.TabIndex = 7;
            this.lblNSND.Text = "Noncohesive Classes";
            this.lblNSND.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_txtNSXD
            // 
            this.m_txtNSXD.Location = new System.Drawing.Point(193, 6);
            this.m_txtNSXD.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.m_txtNSXD.Name = "m_txtNSXD";
            this.m_txtNSXD.Size = new System.Drawing.Size(52, 22);
            this.m_txtNSXD.TabIndex = 4;
            this.m_txtNSXD.TextChanged += new System.EventHandler(this.textBoxIRWRK_TextChanged);
            this.m_txtNSXD.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_KB_KeyDown);
            this.m_txtNSXD.Leave += new System.EventHandler(this.textBoxIRWRK_Leave);
            // 
            // lblNSED
            // 
            this.lblNSED.Location = new System.Drawing.Point(247, 6);
            this.lblNSED.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblNSED.Name = "lblNSED";
            this.lblNSED.Size = new System.Drawing.Size(128, 25);
            this.lblNSED.TabIndex = 5;
            this.lblNSED.Text = "Cohesive Classes";
            this.lblNSED.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_txtNSED
            // 
            this.m_txtNSED.Location = new System.Drawing.Point(383, 6);
            this.m_txtNSED.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.m_txtNSED.Name = "m_txtNSED";
            this.m_txtNSED.Size = new System.Drawing.Size(52, 22);
            this.m_txtNSED.TabIndex = 6;
            this.m_txtNSED.TextChanged += new System.EventHandler(this.m_txtNSED_TextChanged);
            this.m_txtNSED.Leave += new System.EventHandler(this.m_btnOk_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(15, 30);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(97, 17);
            this.lblTitle.TabIndex = 7;
            this.lblTitle.Text = "Project Title";
            // 
            // grpFile
            // 
            this.grpFile.Controls.Add(this.textBoxTitle);
            this.grpFile.Controls.Add(this.btnSave);
            this.grpFile.Controls.Add(this.btnOpen);
            this.grpFile.Controls.Add(this.lblTitle);
            this.grpFile.Dock = System.Windows.Forms.DockStyle.Right;
            this.grpFile.Location = new System.Drawing.Point(744, 0);
            this.grpFile.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.grpFile.Name = "grpFile";
            this.grpFile.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.grpFile.Size = new System.Drawing.Size(277, 214);
            this.grpFile.TabIndex = 1;
            this.grpFile.TabStop = false;
            this.grpFile.Text = "Layer Input File";
            // 
            // textBoxTitle
            // 
            this.textBoxTitle.Location = new System.Drawing.Point(15, 50);
            this.textBoxTitle.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxTitle.Name = "textBoxTitle";
            this.textBoxTitle.Size = new System.Drawing.Size(253, 22);
            this.textBoxTitle.TabIndex = 8;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(168, 92);
            this.btnSave.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(100, 28);
            this.btnSave.TabIndex = 10;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(15, 92);
            this.btnOpen.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(100, 28);
            this.btnOpen.TabIndex = 9;
            this.btnOpen.Text = "Open";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(584, 4);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(185, 28);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.button2_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(824, 4);
            this.btnOk.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(185, 28);
            this.btnOk.TabIndex = 8;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // errors
            // 
            this.errors.ContainerControl = this;
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.grpSediment);
            this.panelTop.Controls.Add(this.grpFile);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(1021, 214);
            this.panelTop.TabIndex = 9;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnCancel);
            this.panelButtons.Controls.Add(this.btnOk);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 475);
            this.panelButtons.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(1021, 49);
            this.panelButtons.TabIndex = 11;
            // 
            // grpLayers
            // 
            this.grpLayers.Controls.Add(this.panelLayerGrid);
            this.grpLayers.Controls.Add(this.grpDensity);
            this.grpLayers.Controls.Add(this.panelLayerCount);
            this.grpLayers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpLayers.Location = new System.Drawing.Point(0, 214);
            this.grpLayers.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.grpLayers.Name = "grpLayers";
            this.grpLayers.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.grpLayers.Size = new System.Drawing.Size(1021, 261);
            this.grpLayers.TabIndex = 10;
            this.grpLayers.TabStop = false;
            this.grpLayers.Text = "Bed Layers";
            // 
            // panelLayerGrid
            // 
            this.panelLayerGrid.Controls.Add(this.dgvLayerMass);
            this.panelLayerGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLayerGrid.Location = new System.Drawing.Point(4, 50);
            this.panelLayerGrid.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panelLayerGrid.Name = "panelLayerGrid";
            this.panelLayerGrid.Padding = new System.Windows.Forms.Padding(7, 18, 7, 4);
            this.panelLayerGrid.Size = new System.Drawing.Size(746, 207);
            this.panelLayerGrid.TabIndex = 16;
            // 
            // dgvLayerMass
            // 
            this.dgvLayerMass.AllowUserToAddRows = false;
            this.dgvLayerMass.AllowUserToDeleteRows = false;
            this.dgvLayerMass.AllowUserToResizeRows = false;
            this.dgvLayerMass.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvLayerMass.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLayerMass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvLayerMass.Location = new System.Drawing.Point(7, 18);
            this.dgvLayerMass.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.dgvLayerMass.Name = "dgvLayerMass";
            this.dgvLayerMass.RowHeadersVisible = false;
            this.dgvLayerMass.RowHeadersWidth = 51;
            this.dgvLayerMass.Size = new System.Drawing.Size(732, 185);
            this.dgvLayerMass.TabIndex = 10;
            this.dgvLayerMass.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView2_CellChanged);
            this.dgvLayerMass.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.DataGridView1_CellFormatting);
            this.dgvLayerMass.CellStateChanged += new System.Windows.Forms.DataGridViewCellStateChangedEventHandler(this.dgvLayerMass_CellStateChanged);
            this.dgvLayerMass.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIRWRK_KeyDown);
            // 
            // grpDensity
            // 
            this.grpDensity.Controls.Add(this.dgvLayerDensity);
            this.grpDensity.Dock = System.Windows.Forms.DockStyle.Right;
            this.grpDensity.Location = new System.Drawing.Point(750, 50);
            this.grpDensity.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.grpDensity.Name = "grpDensity";
            this.grpDensity.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.grpDensity.Size = new System.Drawing.Size(267, 207);
            this.grpDensity.TabIndex = 17;
            this.grpDensity.TabStop = false;
            this.grpDensity.Text = "Layer Density";
            // 
            // dgvLayerDensity
            // 
            this.dgvLayerDensity.AllowUserToAddRows = false;
            this.dgvLayerDensity.AllowUserToDeleteRows = false;
            this.dgvLayerDensity.AllowUserToResizeRows = false;
            this.dgvLayerDensity.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvLayerDensity.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLayerDensity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvLayerDensity.Location = new System.Drawing.Point(4, 19);
            this.dgvLayerDensity.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.dgvLayerDensity.Name = "dgvLayerDensity";
            this.dgvLayerDensity.ReadOnly = true;
            this.dgvLayerDensity.RowHeadersVisible = false;
            this.dgvLayerDensity.RowHeadersWidth = 51;
            this.dgvLayerDensity.Size = new System.Drawing.Size(259, 184);
            this.dgvLayerDensity.TabIndex = 11;
            this.dgvLayerDensity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvLayerDensity_KeyDown);
            // 
            // panelLayerCount
            // 
            this.panelLayerCount.Controls.Add(this.textBoxNBLAY);
            this.panelLayerCount.Controls.Add(this.lblNote);
            this.panelLayerCount.Controls.Add(this.lblNBLAY);
            this.panelLayerCount.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLayerCount.Location = new System.Drawing.Point(4, 19);
            this.panelLayerCount.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panelLayerCount.Name = "panelLayerCount";
            this.panelLayerCount.Size = new System.Drawing.Size(1013, 31);
            this.panelLayerCount.TabIndex = 14;
            // 
            // textBoxNBLAY
            // 
            this.textBoxNBLAY.Location = new System.Drawing.Point(196, 4);
            this.textBoxNBLAY.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxNBLAY.Name = "textBoxNBLAY";
            this.textBoxNBLAY.Size = new System.Drawing.Size(52, 22);
            this.textBoxNBLAY.TabIndex = 9;
            this.textBoxNBLAY.TextChanged += new System.EventHandler(this.textBoxNBLAY_TextChanged);
            this.textBoxNBLAY.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_txtKB_KeyDown);
            this.textBoxNBLAY.Leave += new System.EventHandler(this.m_txtKB_Leave);
            // 
            // lblNBLAY
            // 
            this.lblNBLAY.Location = new System.Drawing.Point(7, 4);
            this.lblNBLAY.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblNBLAY.Name = "lblNBLAY";
            this.lblNBLAY.Size = new System.Drawing.Size(185, 25);
            this.lblNBLAY.TabIndex = 7;
            this.lblNBLAY.Text = "Number of Bed Layers";
            this.lblNBLAY.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNote
            // 
            this.lblNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblNote.Location = new System.Drawing.Point(276, 4);
            this.lblNote.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(732, 25);
            this.lblNote.TabIndex = 7;
            this.lblNote.Text = "The top two rows are read only.";
            this.lblNote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmSedBedUniform
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 524);
            this.Controls.Add(this.grpLayers);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.panelTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSedBedUniform";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Uniform Sediment Bed";
            this.Load += new System.EventHandler(this.frmSedBedUniform_Load);
            this.grpSediment.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
            this.panelClasses.ResumeLayout(false);
            this.panelClasses.PerformLayout();
            this.grpFile.ResumeLayout(false);
            this.grpFile.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errors)).EndInit();
            this.panelTop.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.grpLayers.ResumeLayout(false);
            this.panelLayerGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLayerMass)).EndInit();
            this.grpDensity.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLayerDensity)).EndInit();
            this.panelLayerCount.ResumeLayout(false);
            this.panelLayerCount.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
