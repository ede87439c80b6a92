/*
 * Shows and edits the harvest rates of one shellfish-model cell as a grid with one column per
 * shellfish class and one row per harvest period. SetControls stores the model's shellfish module
 * and the cell ID, then LoadData copies that cell's rates into a DataTable bound to the grid.
 * Pressing OK runs GetControls, which parses the grid text back into the same cell's rates. Row
 * headers are painted with each period's mid-day value from the module's harvest data.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVRALIX;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    public class frmShellfishAQHR : System.Windows.Forms.Form
    {
        #region Construction
        public frmShellfishAQHR()
        {
            InitializeComponent();
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);

            // RowPostPaint uses this width for the rectangle that holds each period label.
            dgvLayer.RowHeadersWidth = 80;
        }
        protected System.Windows.Forms.Form m_parent;
        protected Model m_model;
        #region Constructor
        /// <summary>
        /// Chaining to the parameterless constructor builds the grid before SetControls fills it.
        /// </summary>
        public frmShellfishAQHR(System.Windows.Forms.Form parent, Model model, int cellID) : this()
        {
            m_parent = parent;
            m_model = model;
            SetControls(m_model, cellID);
        }
        #endregion

        #endregion

        #region Methods
        public void SetControls(Model model, int cellID)
        {
            m_model = model;
            Shellfish = model.SFLModule;
            // cellID is one-based, so cellID 5 reads CellMap[4] to find the index into Cells.
            this.cellID = cellID;
            LoadData();
        }
        public void GetControls()
        {
            float value = 0.0f;
            int iCell = Shellfish.CellMap[cellID - 1];

            for (int iSF = 0; iSF < Shellfish.NSF; iSF++)
            {
                for (int hr = 0; hr < Shellfish.NHR; hr++)
                {
                    // Cells whose text does not parse as a float are skipped, so the model keeps
                    // its previous rate for that class and period.
                    if (Single.TryParse(((DataTable)dgvLayer.DataSource).Rows[hr][iSF].ToString() , out value))
                    {
                        // Rates are indexed [class][period] while the table is [period row][class
                        // column], so the indices swap here and in LoadData.
                        Shellfish.Cells[iCell].harvest_rates[iSF][hr] = value;
                    }
                }
            }
        }
        private void LoadData()
        {
            DataTable table = new DataTable("Harvest_Rates");
            int iCell;

            for (int iSF = 0; iSF < Shellfish.NSF; iSF++)
            {
                string header = "SF_" + Shellfish.Classes[iSF].Name;
                // Columns are added with only a name, so they hold strings and each rate is stored
                // as its text, which GetControls parses back.
                table.Columns.Add(header);
            }

            DataRow row = null;
            // Rows are created empty first so the next loop can assign by index; with NHR of zero
            // the grid shows only column headers.
            for (int hr = 0; hr < Shellfish.NHR; hr++)
            {
                row = table.NewRow();
                table.Rows.Add(row);
            }

            iCell = Shellfish.CellMap[cellID - 1];
            for (int iSF = 0; iSF < Shellfish.NSF; iSF++)
            {
                for (int hr = 0; hr < Shellfish.NHR; hr++)
                {
                    table.Rows[hr][iSF] = Shellfish.Cells[iCell].harvest_rates[iSF][hr];
                }
            }

            dgvLayer.DataSource = table;
            // Row headers label the harvest periods by row position, so the rows are not sortable.
            foreach (DataGridViewColumn col in dgvLayer.Columns)
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
        }
        #endregion

        #region Event Listeners


        /// <summary>
        /// btnOK has DialogResult OK, so the form closes after the rates are written; Cancel closes
        /// without calling GetControls.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            GetControls();
        }

        private void dgvLayers_KeyDown(object sender, KeyEventArgs e)
        {
            EVRALIX.DataGrid.dgvData_KeyDown(sender, e, this.dgvLayer, null);
        }


        private void dgvLayers_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            int iRow = e.RowIndex;

            // Painting can run before SetControls sets Shellfish, and a negative index means there
            // is no data row.
            if (Shellfish == null || iRow < 0)
            {
                return;
            }

            DataGridView grid = (DataGridView)sender;
            // Guards the mid_days lookup when the grid holds more rows than harvest periods.
            if (iRow >= Shellfish.NHR || iRow >= grid.RowCount)
            {
                return;
            }

            float mid_days = Shellfish.Harvest.mid_days[iRow];
            string title = mid_days.ToString();

            // Painting using a StringFormat object.
            using (StringFormat drawFormat = new StringFormat())
            {
                drawFormat.Alignment = StringAlignment.Center;
                drawFormat.LineAlignment = StringAlignment.Center;
                // Covers only the row-header part of the row, so the label is centred there and
                // not over the data cells.
                Rectangle rect = new Rectangle(e.RowBounds.Left, e.RowBounds.Top,
                                grid.RowHeadersWidth, e.RowBounds.Height);
                e.Graphics.DrawString(title, grid.Font, SystemBrushes.ControlText, rect, drawFormat);
            }
        }

        private void dgvLayers_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            EVRALIX.CustomDraw.DataGridViewRowHeader(sender, e, "j");
        }
        #endregion

        #region Window Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.grpShellfishAQHR = new System.Windows.Forms.GroupBox();
            this.dgvLayer = new System.Windows.Forms.DataGridView();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpShellfishAQHR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLayer)).BeginInit();
            this.SuspendLayout();
            // 
            // grpShellfishAQHR
            // 
            this.grpShellfishAQHR.Controls.Add(this.dgvLayer);
            this.grpShellfishAQHR.Location = new System.Drawing.Point(11, 11);
            this.grpShellfishAQHR.Margin = new Padding(2, 2, 2, 2);
            this.grpShellfishAQHR.Name = "grpBenthicMapping";
            this.grpShellfishAQHR.Padding = new Padding(2, 2, 2, 2);
            this.grpShellfishAQHR.Size = new System.Drawing.Size(447, 293);
            this.grpShellfishAQHR.TabIndex = 17;
            this.grpShellfishAQHR.TabStop = false;
            this.grpShellfishAQHR.Text = "Harvest rates by shellfish class";
            // 
            // dgvLayer
            // 
            this.dgvLayer.AllowUserToAddRows = false;
            this.dgvLayer.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvLayer.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLayer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvLayer.Location = new System.Drawing.Point(2, 15);
            this.dgvLayer.Margin = new Padding(2, 2, 2, 2);
            this.dgvLayer.Name = "dgvLayer";
            this.dgvLayer.RowTemplate.Height = 24;
            this.dgvLayer.Size = new System.Drawing.Size(443, 276);
            this.dgvLayer.TabIndex = 0;
            this.dgvLayer.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvLayers_CellPainting);
            this.dgvLayer.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvLayers_RowPostPaint);
            this.dgvLayer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvLayers_KeyDown);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(252, 318);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 35;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(381, 318);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 36;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmShellfishAQHR
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(469, 355);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpShellfishAQHR);
            this.Name = "frmShellfishAQHR";
            this.Text = "Daily Shellfish Harvest Rates";
            this.grpShellfishAQHR.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLayer)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        #region Variables

        /// <summary>
        /// Holds the module taken from the model in SetControls and is null until then.
        /// </summary>
        private ShellfishModule Shellfish;

        private int cellID;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpShellfishAQHR;
        private System.Windows.Forms.DataGridView dgvLayer;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
    #endregion
}
