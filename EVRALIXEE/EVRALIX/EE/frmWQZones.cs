/*
 * Edits per-zone water-quality parameters in a dialog that shows one of three grids: the
 * water-quality module's kinetic coefficients, the per-zone rates of one phytoplankton class, or
 * the per-zone rates of one zooplankton class. The constructor fixes the mode in m_iZoneopt, and
 * InitializeForm keeps only the matching tab and fills its grid from the model arrays. Edits stay
 * in the grid until OK, when InitializeNewNumberZones writes every row back by index, so grid row
 * jj always maps to zone jj. Changing the zone count in the text box writes NWQZ to the model at
 * once, resizes the module and class arrays, and rebuilds the grid from them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public class frmWQZones : Form
    {
        /// <summary>
        /// Opens the kinetic or phytoplankton view depending on iZoneopt, and takes the zooplankton
        /// module from the model so that a zone count change resizes both modules. With the default
        /// option 0 the zone count box stays editable; any other option locks it.
        /// </summary>
        public frmWQZones(EVRALIX.EFDC.Model model, EVRALIX.EFDC.WaterQualityModule wq, EVRALIX.EFDC.PhytoplanktonModule phyto, EVRALIX.EFDC.PhytoplanktonClass grp, EVRALIX.EFDC.WQZones iZoneopt = 0)
        {
            this.InitializeComponent();
            this.m_model = model;
            this.m_wq = wq;
            this.m_phyto = phyto;
            this.m_zooph = model.ZoopModule;
            this.m_iZoneopt = iZoneopt;
            this.m_grp = grp;
            this.tNWQZones.ReadOnly = iZoneopt != 0;
            this.InitializeForm();
        }

        /// <summary>
        /// Opens the zooplankton view for one class, taking the phytoplankton module from the
        /// model; the zone count box is always read-only here.
        /// </summary>
        public frmWQZones(EVRALIX.EFDC.Model model, EVRALIX.EFDC.WaterQualityModule wq, EVRALIX.EFDC.ZooplanktonModule zooph, EVRALIX.EFDC.ZooplanktonClass grp)
        {
            this.InitializeComponent();
            this.m_model = model;
            this.m_wq = wq;
            this.m_zooph = zooph;
            this.m_phyto = model.PhytoModule;
            this.m_zoocls = grp;
            this.m_iZoneopt = EVRALIX.EFDC.WQZones.Zoo;
            this.tNWQZones.ReadOnly = true;
            this.InitializeForm();
        }

        protected EVRALIX.EFDC.Model m_model;
        protected EVRALIX.EFDC.WaterQualityModule m_wq;
        protected EVRALIX.EFDC.PhytoplanktonModule m_phyto;
        protected EVRALIX.EFDC.ZooplanktonModule m_zooph;
        /// <summary>
        /// Only one of m_grp and m_zoocls is set, by the matching constructor; the other stays
        /// null, which the resize code in tNWQZones_Leave checks before using it.
        /// </summary>
        protected EVRALIX.EFDC.PhytoplanktonClass m_grp;
        protected EVRALIX.EFDC.ZooplanktonClass m_zoocls;
        /// <summary>
        /// Zone count the grid was last built for, copied from NWQZ by each initializer and parsed
        /// from the text box on leave; it is 0 when that text is not an integer.
        /// </summary>
        protected int m_nzones;
        /// <summary>
        /// Chooses which tab and grid the form shows and which Write method OK runs; only the
        /// constructors set it.
        /// </summary>
        protected EVRALIX.EFDC.WQZones m_iZoneopt;

        /// <summary>
        /// Shows the current zone count, trims the tab control to the one page for the mode, and
        /// then fills that page's grid. Pages are removed only while more than two remain, so the
        /// trim happens on the first call and later calls from tNWQZones_Leave only refresh the
        /// grid. Each branch removes the higher index first so the lower index still points at its
        /// designer position: for Kinetic, removing 2 and then 1 leaves the kinetics page at 0.
        /// </summary>
        private void InitializeForm()
        {
            this.tNWQZones.Text = this.m_wq.NWQZ.ToString();
            if (this.m_iZoneopt == EVRALIX.EFDC.WQZones.Kinetic)
            {
                if (this.tabControl.TabPages.Count > 2)
                {
                    this.tabControl.TabPages.Remove(this.tabControl.TabPages[2]);
                    this.tabControl.TabPages.Remove(this.tabControl.TabPages[1]);
                }

                this.KineticZonesInitialize();
            }
            else if (this.m_iZoneopt == EVRALIX.EFDC.WQZones.Bio_No_Vel_Limit || this.m_iZoneopt == EVRALIX.EFDC.WQZones.Bio_Vel_Limit)
            {
                if (this.tabControl.TabPages.Count > 2)
                {
                    this.tabControl.TabPages.Remove(this.tabControl.TabPages[2]);
                    this.tabControl.TabPages.Remove(this.tabControl.TabPages[0]);
                }

                this.PhytoZonesInitialize();
            }
            else if (this.m_iZoneopt == EVRALIX.EFDC.WQZones.Zoo)
            {
                if (this.tabControl.TabPages.Count > 2)
                {
                    this.tabControl.TabPages.Remove(this.tabControl.TabPages[1]);
                    this.tabControl.TabPages.Remove(this.tabControl.TabPages[0]);
                }

                this.ZoopZonesInitialize();
            }
        }

        /// <summary>
        /// Runs from OK and copies the visible grid back into the model arrays for the current mode
        /// only; the arrays of the other modes are not touched.
        /// </summary>
        private void InitializeNewNumberZones()
        {
            if (this.m_iZoneopt == EVRALIX.EFDC.WQZones.Kinetic)
            {
                this.WriteKineticsGrid();
            }
            else if (this.m_iZoneopt == EVRALIX.EFDC.WQZones.Bio_No_Vel_Limit || this.m_iZoneopt == EVRALIX.EFDC.WQZones.Bio_Vel_Limit)
            {
                this.WritePhytoGrid();
            }
            else if (this.m_iZoneopt == EVRALIX.EFDC.WQZones.Zoo)
            {
                this.WriteZooplanktonGrid();
            }
        }

        /// <summary>
        /// Reads NWQZ rows of the kinetics grid into KineticZones[ii, jj]: ii 0 comes from the
        /// combo column (cell 1) and ii 1 to 10 from cells 2 to 11. The grid must still have at
        /// least NWQZ rows, which holds while it was last built for the same NWQZ.
        /// </summary>
        private void WriteKineticsGrid()
        {
            for (int jj = 0; jj < this.m_wq.NWQZ; jj++)
            {
                for (int ii = 0; ii < 11; ii++)
                {
                    if (ii != 0)
                    {
                        // float.TryParse sets the target to 0 when the text does not parse, so a
                        // cell holding "abc" stores 0 for that zone.
                        float.TryParse(this.dataGridView.Rows[jj].Cells[ii + 1].Value.ToString(), out this.m_wq.KineticZones[ii, jj]);
                    }
                    else
                    {
                        // The combo cell holds the chosen option's integer Value, for example 2,
                        // which becomes 2f. Unlike the other columns, this one goes through
                        // Utilities.ParseFlt, which also receives the current array value.
                        this.m_wq.KineticZones[ii, jj] = EVRALIX.Utilities.ParseFlt(this.dataGridView.Rows[jj].Cells[1].Value.ToString(),this.m_wq.KineticZones[ii, jj]);
                    }
                }
            }
        }

        /// <summary>
        /// Copies cells 1 to 3 of each zooplankton row into the class's three per-zone arrays; as
        /// in the kinetic write, text that fails to parse becomes 0.
        /// </summary>
        private void WriteZooplanktonGrid()
        {
            for (int jj = 0; jj < this.m_wq.NWQZ; jj++)
            {
                float.TryParse(this.dataGridZpZone.Rows[jj].Cells[1].Value.ToString(), out this.m_zoocls.max_grazing_ration_zn[jj]);
                float.TryParse(this.dataGridZpZone.Rows[jj].Cells[2].Value.ToString(), out this.m_zoocls.predation_rate_zn[jj]);
                float.TryParse(this.dataGridZpZone.Rows[jj].Cells[3].Value.ToString(),out this.m_zoocls.metabolism_rate_zn[jj]);
            }
        }

        /// <summary>
        /// Copies the six base columns of each phytoplankton row into the class arrays. When the
        /// option's numeric value is above zero, it also copies cells 7 to 9 and the seven velocity
        /// limitation entries in cells 10 to 16. Cells are read by index, so the layout must match
        /// the one PhytoZonesInitialize built for the same option.
        /// </summary>
        private void WritePhytoGrid()
        {
            // Phytoplankton Grid
            for (int jj = 0; jj < this.m_wq.NWQZ; jj++)
            {
                float.TryParse(this.dataGridPhytoZone.Rows[jj].Cells[1].Value.ToString(), out this.m_grp.max_growth_zone[jj]);
                float.TryParse(this.dataGridPhytoZone.Rows[jj].Cells[2].Value.ToString(), out this.m_grp.max_predation_zone[jj]);
                float.TryParse(this.dataGridPhytoZone.Rows[jj].Cells[3].Value.ToString(),out this.m_grp.max_metabolism_zone[jj]);
                float.TryParse(this.dataGridPhytoZone.Rows[jj].Cells[4].Value.ToString(),out this.m_grp.optimal_depth_zone[jj]);
                float.TryParse(this.dataGridPhytoZone.Rows[jj].Cells[5].Value.ToString(),out this.m_grp.settling_zone[jj]);
                float.TryParse(this.dataGridPhytoZone.Rows[jj].Cells[6].Value.ToString(),out this.m_grp.KHRa_zone[jj]);
                if (this.m_iZoneopt > 0)
                {
                    float.TryParse(this.dataGridPhytoZone.Rows[jj].Cells[7].Value.ToString(),out this.m_grp.minimum_biomass_zone[jj]);
                    float.TryParse(this.dataGridPhytoZone.Rows[jj].Cells[8].Value.ToString(), out this.m_grp.plant_density_zone[jj]);
                    float.TryParse(this.dataGridPhytoZone.Rows[jj].Cells[9].Value.ToString(), out this.m_grp.KDCalgm_zone[jj]);
                    for (int ii = 0; ii < 7; ii++)
                    {
                        // Cell ii + 10 maps to velocity_limitation_zone[ii, jj], so cell 10 is
                        // entry 0 and cell 16 is entry 6, matching the Fcord_Zoop through
                        // Canopy_Thickness columns.
                        float.TryParse(this.dataGridPhytoZone.Rows[jj].Cells[ii + 10].Value.ToString(), out this.m_grp.velocity_limitation_zone[ii, jj]);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a DataTable with a zone name column and six value columns, plus ten more when the
        /// option's numeric value is above zero. It fills one row per zone from the class arrays
        /// and binds the table to the phytoplankton grid. When no class was passed it returns early
        /// and leaves the grid as designed.
        /// </summary>
        private void PhytoZonesInitialize()
        {
            if (this.m_grp == null)
            {
                return;
            }

            this.Text = "Phytoplankton Zones - " + m_grp.Name;
            DataTable dt = new DataTable("Phyto_Zones");
            dt.Columns.Add("Zone");
            dt.Columns.Add("Growth_Prd_Max");
            dt.Columns.Add("Predation_Prd_Max");
            dt.Columns.Add("Metabolism_Prd_Max");
            dt.Columns.Add("Optimum_Depth");
            dt.Columns.Add("Settling_Velocity");
            dt.Columns.Add("KHR");
            if (this.m_iZoneopt > 0)
            {
                dt.Columns.Add("Minimum_Biomass");
                dt.Columns.Add("Plant_Density");
                dt.Columns.Add("KDC_Coef");
                dt.Columns.Add("Fcord_Zoop");
                dt.Columns.Add("Epiphyte_Carbon");
                dt.Columns.Add("Behind_Leaf_Stem");
                dt.Columns.Add("Leafy_Canopy");
                dt.Columns.Add("Spread_Velocity_Canopy");
                dt.Columns.Add("Canopy_Reynolds_Number");
                dt.Columns.Add("Canopy_Thickness");
            }
            // Rows are first added holding only their 1-based zone name, so zone index 0 shows as
            // Zone_1; the values are filled in afterwards by row index.
            DataRow dr = null;
            this.m_nzones = this.m_wq.NWQZ;
            for (int i = 0; i < this.m_nzones; i++)
            {
                dr = dt.NewRow();
                dr[0] = string.Format("Zone_{0}", (i + 1));
                dt.Rows.Add(dr);
            }
            for (int i = 0; i < this.m_nzones; i++)
            {
                dt.Rows[i][1] = this.m_grp.max_growth_zone[i];
                dt.Rows[i][2] = this.m_grp.max_predation_zone[i];
                dt.Rows[i][3] = this.m_grp.max_metabolism_zone[i];
                dt.Rows[i][4] = this.m_grp.optimal_depth_zone[i];
                dt.Rows[i][5] = this.m_grp.settling_zone[i];
                dt.Rows[i][6] = this.m_grp.KHRa_zone[i];
                if (this.m_iZoneopt > 0)
                {
                    dt.Rows[i][7] = this.m_grp.minimum_biomass_zone[i];
                    dt.Rows[i][8] = this.m_grp.plant_density_zone[i];
                    dt.Rows[i][9] = this.m_grp.KDCalgm_zone[i];
                    for (int ii = 0; ii < 7; ii++)
                    {
                        dt.Rows[i][ii + 10] = this.m_grp.velocity_limitation_zone[ii, i];
                    }
                }
            }
            // The wider form fits the seventeen columns of the extended layout; the base layout
            // has seven.
            if (this.m_iZoneopt > 0)
            {
                this.Width = 1325;
            }
            else
            {
                this.Width = 600;
            }
            this.dataGridPhytoZone.Columns.Clear();
            this.dataGridPhytoZone.AutoGenerateColumns = true;
            this.dataGridPhytoZone.DataSource = dt;
            this.dataGridPhytoZone.Columns[0].ReadOnly = true;
            this.dataGridPhytoZone.RowHeadersVisible = false;
            foreach (DataGridViewColumn col in this.dataGridPhytoZone.Columns)
            {
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            
        }

        /// <summary>
        /// Fills the designer-built kinetics grid row by row. Column 0 is the zone name, column 1
        /// is a combo box over five coefficient options with Values 0 to 4, and columns 2 to 11
        /// hold KineticZones[1..10] as text. Rows are cleared first, so a rebuild after a zone
        /// count change starts from an empty grid.
        /// </summary>
        private void KineticZonesInitialize()
        {
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            var coefOption = new List<ComboboxItem>();
            coefOption.Add(new ComboboxItem("User", 0));
            coefOption.Add(new ComboboxItem("ALMtoMg", 1));
            coefOption.Add(new ComboboxItem("ALMtoGC", 2));
            coefOption.Add(new ComboboxItem("ALMtoGN", 3));
            coefOption.Add(new ComboboxItem("GCtoGN", 4));
            // The options are bound before the rows are added, because the integer that each row
            // puts in column 1 must be one of these Values 0 to 4 for the combo cell to show it.
            TGNtoGC.DataSource = coefOption;
            TGNtoGC.HeaderText = "GNtoGC coef.";
            TGNtoGC.ValueMember = "Value";
            TGNtoGC.DisplayMember = "Text";

            this.Text = "Kinetic Zones - Water Quality";
            this.m_nzones = this.m_wq.NWQZ;

            // One buffer is reused for every row; Rows.Add copies its values into the new row's
            // cells, so overwriting the buffer for the next zone leaves earlier rows unchanged.
            object[] row = new object[12];

            int tmpval = 0;
            dataGridView.Rows.Clear();
            for (int jj = 0; jj < this.m_nzones; jj++)
            {
                row[0] = string.Format("Zone_{0}", (jj + 1));
                for (int ii = 0; ii < 11; ii++)
                {
                    if (ii == 0) {
                        // The option index is stored as a float, and its string form parses as an
                        // int only when it is whole. So 2f gives "2" and option 2, while a value
                        // such as 2.5f fails to parse and shows option 0.
                        int.TryParse(this.m_wq.KineticZones[ii, jj].ToString(), out tmpval);
                        row[ii + 1] = tmpval;
                    }
                    else
                    {
                        // F4 keeps four decimals, so 0.12345f shows as 0.1235; WriteKineticsGrid
                        // parses this text back, so a round trip through OK keeps only those four
                        // decimals.
                        row[ii + 1] = this.m_wq.KineticZones[ii, jj].ToString("F4");
                    }
                }
                dataGridView.Rows.Add(row);

            }
        }

        /// <summary>
        /// Builds and binds a four-column DataTable (zone name plus three rates) for the
        /// zooplankton class, one row per zone, and returns without changes when no class was
        /// passed.
        /// </summary>
        private void ZoopZonesInitialize()
        {
            if (this.m_zoocls == null)
            {
                return;
            }
            this.Text = "Zooplankton Zones - Water Quality";
            DataTable dt = new DataTable("Zoop_Zones");
            dt.Columns.Add("Zone");
            dt.Columns.Add("Grazing_Rate_Max");
            dt.Columns.Add("Predation_Rate_Max");
            dt.Columns.Add("Metabolism_Rate_Max");
            DataRow dr = null;
            this.m_nzones = this.m_wq.NWQZ;
            for (int i = 0; i < this.m_nzones; i++)
            {
                dr = dt.NewRow();
                dr[0] = string.Format("Zone_{0}", (i + 1));
                dt.Rows.Add(dr);
            }
            for (int i = 0; i < this.m_wq.NWQZ; i++)
            {
                dt.Rows[i][1] = this.m_zoocls.max_grazing_ration_zn[i];
                dt.Rows[i][2] = this.m_zoocls.predation_rate_zn[i];
                dt.Rows[i][3] = this.m_zoocls.metabolism_rate_zn[i];
            }
            // Fixed width for the narrower zooplankton layout.
            this.Width = 1000;
            this.dataGridZpZone.Columns.Clear();
            this.dataGridZpZone.AutoGenerateColumns = true;
            this.dataGridZpZone.DataSource = dt;
            //Disable the First Column as Read Only
            this.dataGridZpZone.Columns[0].ReadOnly = true;
            //remove Row Header, because it is not useful
            this.dataGridZpZone.RowHeadersVisible = false;
            //Make All Column Sorting disabled
            foreach (DataGridViewColumn col in this.dataGridZpZone.Columns)
            {
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
            }            
        }

        #region GUI Events
        /// <summary>
        /// Enter applies the typed zone count at once, through the same path as leaving the box.
        /// </summary>
        private void tNWQZones_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                tNWQZones_Leave(sender, e);
            }
        }

        /// <summary>
        /// Parses the typed count and writes it straight into the model's NWQZ. It then resizes the
        /// phytoplankton and zooplankton module arrays, and the edited class's arrays, to that
        /// count, and rebuilds the visible grid from them. These model changes take effect whether
        /// the dialog later closes with OK or Cancel. Grid edits not yet written through OK are
        /// replaced by the array contents, and text that is not an integer gives 0 zones.
        /// </summary>
        private void tNWQZones_Leave(object sender, System.EventArgs e)
        {
            int.TryParse(this.tNWQZones.Text, out this.m_nzones);
            this.m_wq.NWQZ = this.m_nzones;
            if (this.m_phyto != null)
            {
                this.m_phyto.ResizeArraysNWQZ(this.m_wq.NWQZ);
                if (this.m_grp != null)
                {
                    this.m_grp.ResizeArrays(this.m_nzones);
                }
            }
            if (this.m_zooph != null)
            {
                this.m_zooph.ResizeArraysNWQZ(this.m_wq.NWQZ);
                if (this.m_zoocls != null)
                {
                    this.m_zoocls.ResizeArrays(this.m_nzones);
                }
            }
            this.InitializeForm();
        }

        private void tNWQZones_TextChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Keystrokes on the kinetics grid go to the shared DataGrid.dgvDataCalibration_KeyDown
        /// helper, together with this grid.
        /// </summary>
        private void dataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            EVRALIX.DataGrid.dgvDataCalibration_KeyDown(sender, e,this.dataGridView);
        }

        /// <summary>
        /// This handler is attached to the kinetics grid's KeyUp. On Ctrl+U it overwrites every
        /// non-null cell in columns 1 to 11 of each row with the same cell of the first row.
        /// </summary>
        private void dataGridView_GKeyDown(object sender, KeyEventArgs e)
        {
            // Row 0 is part of the loop and copies onto itself. The range includes the combo
            // column, so each row also takes row 0's coefficient option. Only the grid changes
            // here; the model arrays change when OK runs WriteKineticsGrid.
            if (e.Control && e.KeyCode == Keys.U)
            {
                if (MessageBox.Show("Are you sure you wish to copy Max_Growth values from the first row of the grid to the remaining rows?", EE_Config.ApplicationName(), MessageBoxButtons.YesNo, MessageBoxIcon.Question).Equals(System.Windows.Forms.DialogResult.Yes))
                {
                    for (int i = 0; i < this.dataGridView.Rows.Count; i++)
                    {
                        for (int ii = 0; ii < 11; ii++)
                        {
                            if(this.dataGridView.Rows[i].Cells[ii + 1].Value != null)
                                this.dataGridView.Rows[i].Cells[ii + 1].Value = this.dataGridView.Rows[0].Cells[ii + 1].Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This handler is attached to the phytoplankton grid's KeyUp. On Ctrl+U it overwrites every
        /// non-null value cell of each row with the same cell of the first row.
        /// </summary>
        private void dataGridView_GKeyUp(object sender, KeyEventArgs e)
        {
            // Columns.Count bounds the copy, so it covers 6 value columns in the base layout and
            // 16 in the extended one. As with the kinetics grid, the class arrays change only when
            // OK is pressed.
            if (e.Control && e.KeyCode == Keys.U)
            {
                if (MessageBox.Show("Are you sure you wish to copy all Phytoplankton Zone information from the first row of the grid to the remaining rows?", EE_Config.ApplicationName(), MessageBoxButtons.YesNo, MessageBoxIcon.Question).Equals(System.Windows.Forms.DialogResult.Yes))
                {
                    for (int i = 0; i < this.dataGridPhytoZone.Rows.Count; i++)
                    {
                        for (int ii = 1; ii < this.dataGridPhytoZone.Columns.Count; ii++)
                        {
                            if (this.dataGridPhytoZone.Rows[i].Cells[ii].Value != null)
                                this.dataGridPhytoZone.Rows[i].Cells[ii].Value = this.dataGridPhytoZone.Rows[0].Cells[ii].Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keystrokes on the phytoplankton grid go to the same shared calibration helper used by
        /// the kinetics grid.
        /// </summary>
        private void dataGridPhytoZone_KeyDown(object sender, KeyEventArgs e)
        {
            EVRALIX.DataGrid.dgvDataCalibration_KeyDown(sender, e,this.dataGridPhytoZone);
        }

        /// <summary>
        /// Writes the grid back to the model; the button's DialogResult is OK, so a modal dialog
        /// closes after this handler.
        /// </summary>
        private void bOK_Click(object sender, EventArgs e)
        {
            this.InitializeNewNumberZones();
        }

        /// <summary>
        /// Runs for the combo editing control of the kinetics grid, and CommitEdit first pushes the
        /// new choice into the cell. Only a change made while the combo has focus sets column 2 of
        /// the current row: options 0 and 1 give 1, option 2 gives 3.933, and options 3 and 4 give
        /// 5.32. A programmatic change leaves column 2 alone.
        /// </summary>
        private void ComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            dataGridView.CommitEdit(DataGridViewDataErrorContexts.Formatting);
            int rowIndex = dataGridView.SelectedCells[0].RowIndex;
            int option = cb.SelectedIndex;
            float coef = 0f;
            if (cb.Focused)
            {
                if (option < 2)
                {
                    coef = 1f;
                }
                else if (option == 2)
                {
                    coef = 3.933f;
                }
                else if (option == 3 || option == 4)
                {
                    coef = 5.32f;
                }
                dataGridView.Rows[rowIndex].Cells[2].Value = coef;
            }
        }

        private void dataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// DataGridView reuses its editing controls, so the handler is removed before it is added;
        /// this keeps exactly one subscription on the combo box however often editing starts.
        /// </summary>
        private void dataGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is ComboBox)
            {
                ((ComboBox)e.Control).SelectedIndexChanged -= new EventHandler(ComboBox_SelectedIndexChanged);
                ((ComboBox)e.Control).SelectedIndexChanged += new EventHandler(ComboBox_SelectedIndexChanged);
                
            }

        }

        private void dataGridView_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {

        }
        #endregion

        #region Designer
        /// <summary>
        /// Owns the error provider and the tool tip, so Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ToolStripStatusLabel lblStatusSpring;
        private System.Windows.Forms.ToolStripProgressBar progressBar;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Panel panelMain;
        /// <summary>
        /// Starts with three pages, kinetics at 0, phytoplankton at 1 and zooplankton at 2, which
        /// are the positions InitializeForm removes by index.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabKinetics;
        private System.Windows.Forms.TabPage tabPhyto;
        private System.Windows.Forms.TabPage tabZoop;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus1;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.GroupBox groupBoxZones;
        private System.Windows.Forms.Label lblNWQZones;
        private System.Windows.Forms.TextBox tNWQZones;
        /// <summary>
        /// Kinetics grid; its designer column order (zone, TGNtoGC, ten coefficient columns) is
        /// what the cell indices in KineticZonesInitialize and WriteKineticsGrid assume.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView;
        /// <summary>
        /// Phytoplankton grid; its seventeen designer columns are cleared and replaced by the
        /// DataTable columns when PhytoZonesInitialize binds it.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridPhytoZone;
        private System.Windows.Forms.DataGridView dataGridZpZone;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn18;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn19;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn20;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn21;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPhyto1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPhyto2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPhyto3;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPhyto4;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPhyto5;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPhyto6;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPhyto7;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPhyto8;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPhyto9;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPhyto10;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPhyto11;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPhyto12;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPhyto13;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPhyto14;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPhyto15;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPhyto16;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPhyto17;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.Panel panelNWQZones;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn22;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn23;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colZone;
        /// <summary>
        /// Column 1 of the kinetics grid; its options, header and value and display members are set
        /// in KineticZonesInitialize.
        /// </summary>
        private System.Windows.Forms.DataGridViewComboBoxColumn TGNtoGC;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKinetic1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKinetic2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKinetic3;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKinetic4;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKinetic5;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKinetic6;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKinetic7;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKinetic8;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKinetic9;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKinetic10;

        /// <summary>
        /// When disposing, releases the container-owned components, then lets Form dispose the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the zone count group at the top, the tab control in the middle, and the
        /// OK/Cancel panel and status strip at the bottom. It wires Leave and KeyDown on the zone
        /// count box, KeyUp on the kinetics and phytoplankton grids to the Ctrl+U copy handlers,
        /// and KeyDown on both grids to the shared calibration helper. The zooplankton grid gets no
        /// key handlers. Cancel only sets DialogResult, so it writes nothing back from the grids.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWQZones));
            this.lblStatusSpring = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.panelMain = new System.Windows.Forms.Panel();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabKinetics = new System.Windows.Forms.TabPage();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.colZone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TGNtoGC = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colKinetic1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKinetic2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKinetic3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKinetic4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKinetic5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKinetic6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKinetic7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKinetic8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKinetic9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKinetic10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPhyto = new System.Windows.Forms.TabPage();
            this.dataGridPhytoZone = new System.Windows.Forms.DataGridView();
            this.colPhyto1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPhyto2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPhyto3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPhyto4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPhyto5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPhyto6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPhyto7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPhyto8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPhyto9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPhyto10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPhyto11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPhyto12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPhyto13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPhyto14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPhyto15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPhyto16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPhyto17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabZoop = new System.Windows.Forms.TabPage();
            this.dataGridZpZone = new System.Windows.Forms.DataGridView();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.bCancel = new System.Windows.Forms.Button();
            this.bOK = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lblStatus2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblStatus1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.tNWQZones = new System.Windows.Forms.TextBox();
            this.lblNWQZones = new System.Windows.Forms.Label();
            this.groupBoxZones = new System.Windows.Forms.GroupBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.panelNWQZones = new System.Windows.Forms.Panel();
            this.dataGridViewComboBoxColumn1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn23 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelMain.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabKinetics.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.tabPhyto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridPhytoZone)).BeginInit();
            this.tabZoop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridZpZone)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.groupBoxZones.SuspendLayout();
            this.panelNWQZones.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblStatusSpring
            // 
            this.lblStatusSpring.Name = "lblStatusSpring";
            this.lblStatusSpring.Size = new System.Drawing.Size(1695, 16);
            this.lblStatusSpring.Spring = true;
            // 
            // progressBar
            // 
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(240, 17);
            this.progressBar.Visible = false;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.tabControl);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 59);
            this.panelMain.Margin = new System.Windows.Forms.Padding(4);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(1715, 488);
            this.panelMain.TabIndex = 52;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabKinetics);
            this.tabControl.Controls.Add(this.tabPhyto);
            this.tabControl.Controls.Add(this.tabZoop);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Margin = new System.Windows.Forms.Padding(4);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(1715, 488);
            this.tabControl.TabIndex = 1;
            // 
            // tabKinetics
            // 
            this.tabKinetics.Controls.Add(this.dataGridView);
            this.tabKinetics.Location = new System.Drawing.Point(4, 25);
            this.tabKinetics.Margin = new System.Windows.Forms.Padding(4);
            this.tabKinetics.Name = "tabKinetics";
            this.tabKinetics.Padding = new System.Windows.Forms.Padding(11, 10, 11, 10);
            this.tabKinetics.Size = new System.Drawing.Size(1707, 459);
            this.tabKinetics.TabIndex = 0;
            this.tabKinetics.Text = "";
            this.tabKinetics.UseVisualStyleBackColor = true;
            // 
            // dataGridView
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colZone,
            this.TGNtoGC,
            this.colKinetic1,
            this.colKinetic2,
            this.colKinetic3,
            this.colKinetic4,
            this.colKinetic5,
            this.colKinetic6,
            this.colKinetic7,
            this.colKinetic8,
            this.colKinetic9,
            this.colKinetic10});
            // Set once the columns are in (Mono sizes each added column against cells its rows do not have yet).
            this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.Location = new System.Drawing.Point(11, 10);
            this.dataGridView.Margin = new System.Windows.Forms.Padding(4);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowHeadersWidth = 51;
            this.dataGridView.Size = new System.Drawing.Size(1685, 439);
            this.dataGridView.TabIndex = 2;
            this.dataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellContentClick);
            this.dataGridView.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView_EditingControlShowing);
            this.dataGridView.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridView_RowPostPaint);
            this.dataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView_KeyDown);
            this.dataGridView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dataGridView_GKeyDown);
            // 
            // colZone
            // 
            this.colZone.HeaderText = "";
            this.colZone.MinimumWidth = 6;
            this.colZone.Name = "colZone";
            this.colZone.Width = 70;
            // 
            // TGNtoGC
            // 
            this.TGNtoGC.HeaderText = "";
            this.TGNtoGC.MinimumWidth = 6;
            this.TGNtoGC.Name = "TGNtoGC";
            this.TGNtoGC.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.TGNtoGC.Width = 117;
            // 
            // colKinetic1
            // 
            this.colKinetic1.HeaderText = "";
            this.colKinetic1.MinimumWidth = 6;
            this.colKinetic1.Name = "colKinetic1";
            this.colKinetic1.Width = 153;
            // 
            // colKinetic2
            // 
            this.colKinetic2.HeaderText = "";
            this.colKinetic2.MinimumWidth = 6;
            this.colKinetic2.Name = "colKinetic2";
            this.colKinetic2.Width = 144;
            // 
            // colKinetic3
            // 
            this.colKinetic3.HeaderText = "";
            this.colKinetic3.MinimumWidth = 6;
            this.colKinetic3.Name = "colKinetic3";
            this.colKinetic3.Width = 138;
            // 
            // colKinetic4
            // 
            this.colKinetic4.HeaderText = "";
            this.colKinetic4.MinimumWidth = 6;
            this.colKinetic4.Name = "colKinetic4";
            this.colKinetic4.Width = 181;
            // 
            // colKinetic5
            // 
            this.colKinetic5.HeaderText = "";
            this.colKinetic5.MinimumWidth = 6;
            this.colKinetic5.Name = "colKinetic5";
            this.colKinetic5.Width = 136;
            // 
            // colKinetic6
            // 
            this.colKinetic6.HeaderText = "";
            this.colKinetic6.MinimumWidth = 6;
            this.colKinetic6.Name = "colKinetic6";
            this.colKinetic6.Width = 179;
            // 
            // colKinetic7
            // 
            this.colKinetic7.HeaderText = "";
            this.colKinetic7.MinimumWidth = 6;
            this.colKinetic7.Name = "colKinetic7";
            this.colKinetic7.Width = 139;
            // 
            // colKinetic8
            // 
            this.colKinetic8.HeaderText = "";
            this.colKinetic8.MinimumWidth = 6;
            this.colKinetic8.Name = "colKinetic8";
            this.colKinetic8.Width = 170;
            // 
            // colKinetic9
            // 
            this.colKinetic9.HeaderText = "";
            this.colKinetic9.MinimumWidth = 6;
            this.colKinetic9.Name = "colKinetic9";
            this.colKinetic9.Width = 129;
            // 
            // colKinetic10
            // 
            this.colKinetic10.HeaderText = "";
            this.colKinetic10.MinimumWidth = 6;
            this.colKinetic10.Name = "colKinetic10";
            this.colKinetic10.Width = 129;
            // 
            // tabPhyto
            // 
            this.tabPhyto.Controls.Add(this.dataGridPhytoZone);
            this.tabPhyto.Location = new System.Drawing.Point(4, 25);
            this.tabPhyto.Margin = new System.Windows.Forms.Padding(4);
            this.tabPhyto.Name = "tabPhyto";
            this.tabPhyto.Padding = new System.Windows.Forms.Padding(11, 10, 11, 10);
            this.tabPhyto.Size = new System.Drawing.Size(1707, 459);
            this.tabPhyto.TabIndex = 2;
            this.tabPhyto.Text = "";
            this.tabPhyto.UseVisualStyleBackColor = true;
            // 
            // dataGridPhytoZone
            // 
            this.dataGridPhytoZone.AllowUserToAddRows = false;
            this.dataGridPhytoZone.AllowUserToDeleteRows = false;
            this.dataGridPhytoZone.AllowUserToResizeRows = false;
            this.dataGridPhytoZone.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridPhytoZone.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridPhytoZone.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridPhytoZone.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colPhyto1,
            this.colPhyto2,
            this.colPhyto3,
            this.colPhyto4,
            this.colPhyto5,
            this.colPhyto6,
            this.colPhyto7,
            this.colPhyto8,
            this.colPhyto9,
            this.colPhyto10,
            this.colPhyto11,
            this.colPhyto12,
            this.colPhyto13,
            this.colPhyto14,
            this.colPhyto15,
            this.colPhyto16,
            this.colPhyto17});
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridPhytoZone.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridPhytoZone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridPhytoZone.Location = new System.Drawing.Point(11, 10);
            this.dataGridPhytoZone.Margin = new System.Windows.Forms.Padding(4);
            this.dataGridPhytoZone.Name = "dataGridPhytoZone";
            this.dataGridPhytoZone.RowHeadersVisible = false;
            this.dataGridPhytoZone.RowHeadersWidth = 51;
            this.dataGridPhytoZone.Size = new System.Drawing.Size(1685, 439);
            this.dataGridPhytoZone.TabIndex = 1;
            this.toolTip.SetToolTip(this.dataGridPhytoZone, "");
            this.dataGridPhytoZone.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridPhytoZone_KeyDown);
            this.dataGridPhytoZone.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dataGridView_GKeyUp);
            // 
            // colPhyto1
            // 
            this.colPhyto1.HeaderText = "";
            this.colPhyto1.MinimumWidth = 6;
            this.colPhyto1.Name = "colPhyto1";
            this.colPhyto1.Width = 70;
            // 
            // colPhyto2
            // 
            this.colPhyto2.HeaderText = "";
            this.colPhyto2.MinimumWidth = 6;
            this.colPhyto2.Name = "colPhyto2";
            this.colPhyto2.Width = 110;
            // 
            // colPhyto3
            // 
            this.colPhyto3.HeaderText = "";
            this.colPhyto3.MinimumWidth = 6;
            this.colPhyto3.Name = "colPhyto3";
            this.colPhyto3.Width = 150;
            // 
            // colPhyto4
            // 
            this.colPhyto4.HeaderText = "";
            this.colPhyto4.MinimumWidth = 6;
            this.colPhyto4.Name = "colPhyto4";
            this.colPhyto4.Width = 138;
            // 
            // colPhyto5
            // 
            this.colPhyto5.HeaderText = "";
            this.colPhyto5.MinimumWidth = 6;
            this.colPhyto5.Name = "colPhyto5";
            this.colPhyto5.Width = 120;
            // 
            // colPhyto6
            // 
            this.colPhyto6.HeaderText = "";
            this.colPhyto6.MinimumWidth = 6;
            this.colPhyto6.Name = "colPhyto6";
            this.colPhyto6.Width = 129;
            // 
            // colPhyto7
            // 
            this.colPhyto7.HeaderText = "";
            this.colPhyto7.MinimumWidth = 6;
            this.colPhyto7.Name = "colPhyto7";
            this.colPhyto7.Width = 136;
            // 
            // colPhyto8
            // 
            this.colPhyto8.HeaderText = "";
            this.colPhyto8.MinimumWidth = 6;
            this.colPhyto8.Name = "colPhyto8";
            this.colPhyto8.Width = 140;
            // 
            // colPhyto9
            // 
            this.colPhyto9.HeaderText = "";
            this.colPhyto9.MinimumWidth = 6;
            this.colPhyto9.Name = "colPhyto9";
            this.colPhyto9.Width = 205;
            // 
            // colPhyto10
            // 
            this.colPhyto10.HeaderText = "";
            this.colPhyto10.MinimumWidth = 6;
            this.colPhyto10.Name = "colPhyto10";
            this.colPhyto10.Width = 124;
            // 
            // colPhyto11
            // 
            this.colPhyto11.HeaderText = "";
            this.colPhyto11.MinimumWidth = 6;
            this.colPhyto11.Name = "colPhyto11";
            this.colPhyto11.Width = 143;
            // 
            // colPhyto12
            // 
            this.colPhyto12.HeaderText = "";
            this.colPhyto12.MinimumWidth = 6;
            this.colPhyto12.Name = "colPhyto12";
            this.colPhyto12.Width = 136;
            // 
            // colPhyto13
            // 
            this.colPhyto13.HeaderText = "";
            this.colPhyto13.MinimumWidth = 6;
            this.colPhyto13.Name = "colPhyto13";
            this.colPhyto13.Width = 137;
            // 
            // colPhyto14
            // 
            this.colPhyto14.HeaderText = "";
            this.colPhyto14.MinimumWidth = 6;
            this.colPhyto14.Name = "colPhyto14";
            this.colPhyto14.Width = 137;
            // 
            // colPhyto15
            // 
            this.colPhyto15.HeaderText = "";
            this.colPhyto15.MinimumWidth = 6;
            this.colPhyto15.Name = "colPhyto15";
            this.colPhyto15.Width = 137;
            // 
            // colPhyto16
            // 
            this.colPhyto16.HeaderText = "";
            this.colPhyto16.MinimumWidth = 6;
            this.colPhyto16.Name = "colPhyto16";
            this.colPhyto16.Width = 137;
            // 
            // colPhyto17
            // 
            this.colPhyto17.HeaderText = "";
            this.colPhyto17.MinimumWidth = 6;
            this.colPhyto17.Name = "colPhyto17";
            this.colPhyto17.Width = 137;
            // 
            // tabZoop
            // 
            this.tabZoop.Controls.Add(this.dataGridZpZone);
            this.tabZoop.Location = new System.Drawing.Point(4, 25);
            this.tabZoop.Margin = new System.Windows.Forms.Padding(4);
            this.tabZoop.Name = "tabZoop";
            this.tabZoop.Padding = new System.Windows.Forms.Padding(11, 10, 11, 10);
            this.tabZoop.Size = new System.Drawing.Size(1707, 459);
            this.tabZoop.TabIndex = 3;
            this.tabZoop.Text = "";
            this.tabZoop.UseVisualStyleBackColor = true;
            // 
            // dataGridZpZone
            // 
            this.dataGridZpZone.AllowUserToAddRows = false;
            this.dataGridZpZone.AllowUserToDeleteRows = false;
            this.dataGridZpZone.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridZpZone.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridZpZone.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridZpZone.DefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridZpZone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridZpZone.Location = new System.Drawing.Point(11, 10);
            this.dataGridZpZone.Margin = new System.Windows.Forms.Padding(4);
            this.dataGridZpZone.Name = "dataGridZpZone";
            this.dataGridZpZone.RowHeadersWidth = 51;
            this.dataGridZpZone.Size = new System.Drawing.Size(1685, 439);
            this.dataGridZpZone.TabIndex = 1;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.bCancel);
            this.panelButtons.Controls.Add(this.bOK);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 547);
            this.panelButtons.Margin = new System.Windows.Forms.Padding(4);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(1715, 44);
            this.panelButtons.TabIndex = 53;
            // 
            // bCancel
            // 
            this.bCancel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(1548, 4);
            this.bCancel.Margin = new System.Windows.Forms.Padding(4);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(100, 28);
            this.bCancel.TabIndex = 14;
            this.bCancel.Text = "";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // bOK
            // 
            this.bOK.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bOK.Location = new System.Drawing.Point(1437, 4);
            this.bOK.Margin = new System.Windows.Forms.Padding(4);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(100, 28);
            this.bOK.TabIndex = 13;
            this.bOK.Text = "";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // lblStatus2
            // 
            this.lblStatus2.Name = "lblStatus2";
            this.lblStatus2.Size = new System.Drawing.Size(0, 16);
            // 
            // lblStatus1
            // 
            this.lblStatus1.Name = "lblStatus1";
            this.lblStatus1.Size = new System.Drawing.Size(0, 16);
            // 
            // statusStrip
            // 
            this.statusStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus1,
            this.lblStatus2,
            this.lblStatusSpring,
            this.progressBar});
            this.statusStrip.Location = new System.Drawing.Point(0, 591);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            this.statusStrip.Size = new System.Drawing.Size(1715, 22);
            this.statusStrip.TabIndex = 54;
            this.statusStrip.Text = "";
            // 
            // tNWQZones
            // 
            this.tNWQZones.Location = new System.Drawing.Point(247, 6);
            this.tNWQZones.Margin = new System.Windows.Forms.Padding(4);
            this.tNWQZones.Name = "tNWQZones";
            this.tNWQZones.Size = new System.Drawing.Size(108, 22);
            this.tNWQZones.TabIndex = 14;
            this.tNWQZones.TextChanged += new System.EventHandler(this.tNWQZones_TextChanged);
            this.tNWQZones.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tNWQZones_KeyDown);
            this.tNWQZones.Leave += new System.EventHandler(this.tNWQZones_Leave);
            // 
            // lblNWQZones
            // 
            this.lblNWQZones.Location = new System.Drawing.Point(4, 6);
            this.lblNWQZones.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblNWQZones.Name = "lblNWQZones";
            this.lblNWQZones.Size = new System.Drawing.Size(235, 25);
            this.lblNWQZones.TabIndex = 13;
            this.lblNWQZones.Text = "";
            this.lblNWQZones.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBoxZones
            // 
            this.groupBoxZones.Controls.Add(this.lblNote);
            this.groupBoxZones.Controls.Add(this.panelNWQZones);
            this.groupBoxZones.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxZones.Location = new System.Drawing.Point(0, 0);
            this.groupBoxZones.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxZones.Name = "groupBoxZones";
            this.groupBoxZones.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxZones.Size = new System.Drawing.Size(1715, 59);
            this.groupBoxZones.TabIndex = 51;
            this.groupBoxZones.TabStop = false;
            this.groupBoxZones.Text = "";
            // 
            // lblNote
            // 
            this.lblNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNote.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblNote.Location = new System.Drawing.Point(372, 19);
            this.lblNote.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(1339, 36);
            this.lblNote.TabIndex = 13;
            this.lblNote.Text = "";
            this.lblNote.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelNWQZones
            // 
            this.panelNWQZones.Controls.Add(this.lblNWQZones);
            this.panelNWQZones.Controls.Add(this.tNWQZones);
            this.panelNWQZones.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelNWQZones.Location = new System.Drawing.Point(4, 19);
            this.panelNWQZones.Margin = new System.Windows.Forms.Padding(4);
            this.panelNWQZones.Name = "panelNWQZones";
            this.panelNWQZones.Size = new System.Drawing.Size(368, 36);
            this.panelNWQZones.TabIndex = 3;
            // 
            // dataGridViewComboBoxColumn1
            // 
            this.dataGridViewComboBoxColumn1.HeaderText = "";
            this.dataGridViewComboBoxColumn1.MinimumWidth = 6;
            this.dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
            this.dataGridViewComboBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewComboBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewComboBoxColumn1.Width = 108;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "";
            this.dataGridViewTextBoxColumn1.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Visible = false;
            this.dataGridViewTextBoxColumn1.Width = 60;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Width = 70;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "";
            this.dataGridViewTextBoxColumn3.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.Width = 150;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "";
            this.dataGridViewTextBoxColumn4.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.Width = 90;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.HeaderText = "";
            this.dataGridViewTextBoxColumn5.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.Width = 90;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.HeaderText = "";
            this.dataGridViewTextBoxColumn6.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.Width = 90;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.HeaderText = "";
            this.dataGridViewTextBoxColumn7.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.Width = 40;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.HeaderText = "";
            this.dataGridViewTextBoxColumn8.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.Width = 50;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.HeaderText = "";
            this.dataGridViewTextBoxColumn9.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.Width = 60;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.HeaderText = "";
            this.dataGridViewTextBoxColumn10.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.Width = 70;
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.HeaderText = "";
            this.dataGridViewTextBoxColumn11.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.Width = 75;
            // 
            // dataGridViewTextBoxColumn12
            // 
            this.dataGridViewTextBoxColumn12.HeaderText = "";
            this.dataGridViewTextBoxColumn12.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.Width = 70;
            // 
            // dataGridViewTextBoxColumn13
            // 
            this.dataGridViewTextBoxColumn13.HeaderText = "";
            this.dataGridViewTextBoxColumn13.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
            this.dataGridViewTextBoxColumn13.Width = 70;
            // 
            // dataGridViewTextBoxColumn14
            // 
            this.dataGridViewTextBoxColumn14.HeaderText = "";
            this.dataGridViewTextBoxColumn14.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
            this.dataGridViewTextBoxColumn14.Width = 70;
            // 
            // dataGridViewTextBoxColumn15
            // 
            this.dataGridViewTextBoxColumn15.HeaderText = "";
            this.dataGridViewTextBoxColumn15.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
            this.dataGridViewTextBoxColumn15.Width = 70;
            // 
            // dataGridViewTextBoxColumn16
            // 
            this.dataGridViewTextBoxColumn16.HeaderText = "";
            this.dataGridViewTextBoxColumn16.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn16.Name = "dataGridViewTextBoxColumn16";
            this.dataGridViewTextBoxColumn16.Width = 70;
            // 
            // dataGridViewTextBoxColumn17
            // 
            this.dataGridViewTextBoxColumn17.HeaderText = "";
            this.dataGridViewTextBoxColumn17.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn17.Name = "dataGridViewTextBoxColumn17";
            this.dataGridViewTextBoxColumn17.Width = 50;
            // 
            // dataGridViewTextBoxColumn18
            // 
            this.dataGridViewTextBoxColumn18.HeaderText = "";
            this.dataGridViewTextBoxColumn18.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn18.Name = "dataGridViewTextBoxColumn18";
            this.dataGridViewTextBoxColumn18.Width = 50;
            // 
            // dataGridViewTextBoxColumn19
            // 
            this.dataGridViewTextBoxColumn19.HeaderText = "";
            this.dataGridViewTextBoxColumn19.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn19.Name = "dataGridViewTextBoxColumn19";
            this.dataGridViewTextBoxColumn19.Width = 50;
            // 
            // dataGridViewTextBoxColumn20
            // 
            this.dataGridViewTextBoxColumn20.HeaderText = "";
            this.dataGridViewTextBoxColumn20.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn20.Name = "dataGridViewTextBoxColumn20";
            this.dataGridViewTextBoxColumn20.Width = 50;
            // 
            // dataGridViewTextBoxColumn21
            // 
            this.dataGridViewTextBoxColumn21.HeaderText = "";
            this.dataGridViewTextBoxColumn21.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn21.Name = "dataGridViewTextBoxColumn21";
            this.dataGridViewTextBoxColumn21.Width = 50;
            // 
            // dataGridViewTextBoxColumn22
            // 
            this.dataGridViewTextBoxColumn22.HeaderText = "";
            this.dataGridViewTextBoxColumn22.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn22.Name = "dataGridViewTextBoxColumn22";
            this.dataGridViewTextBoxColumn22.Width = 106;
            // 
            // dataGridViewTextBoxColumn23
            // 
            this.dataGridViewTextBoxColumn23.HeaderText = "";
            this.dataGridViewTextBoxColumn23.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn23.Name = "dataGridViewTextBoxColumn23";
            this.dataGridViewTextBoxColumn23.Width = 106;
            // 
            // frmWQZones
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1715, 613);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.groupBoxZones);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmWQZones";
            this.Text = "";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelMain.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabKinetics.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.tabPhyto.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridPhytoZone)).EndInit();
            this.tabZoop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridZpZone)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.groupBoxZones.ResumeLayout(false);
            this.panelNWQZones.ResumeLayout(false);
            this.panelNWQZones.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
}
