/*
 * Dialog that writes one chosen zone number into a water quality module's per-cell or
 * per-cell-and-layer zone arrays, for either every grid cell or only the cells whose centres fall
 * inside polylines loaded from overlay files. The constructor receives the grid, the module and a
 * zone type, and that type decides the ID spinner's range, whether the layer options are shown,
 * and which array Apply writes. Import and Remove edit the overlay list that the list box
 * displays, and Apply then walks the grid cells against that list. OK starts disabled and is
 * enabled only at the end of Apply, so the dialog can be accepted only after at least one apply.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;


namespace EVRALIX.EE
{
    public class frmWQZone : System.Windows.Forms.Form
    {            
        #region Variables

        protected EVRALIX.EFDC.WaterQualityModule m_WQ;
        protected List<object> m_data;
        /// <summary>
        /// Overlay layers loaded by Import; the same list is bound to List_Polygons, so list
        /// positions match box positions.
        /// </summary>
        protected List<OverlayLayer> m_polygons;
        protected EVRALIX.EFDC.Grid m_grid;
        protected float[] m_depth;

        /// <summary>
        /// Selects which target array Apply writes: WQZone per cell and layer; WQSedZn, the two
        /// IBENMAP rows and XBENMUD per cell.
        /// </summary>
        private WQZoneType m_WQZoneType;

        private System.ComponentModel.IContainer components = null;

        private GroupBox GB_AddPoly;
        private GroupBox GB_ZP_LayerType;
        private Button Btn_Apply;
        private GroupBox GB_Options;
        private GroupBox GB_Layers;
        private ListBox List_Polygons;
        private Panel panel2;
        private RadioButton RB_Any;
        private RadioButton RB_Column;
        private RadioButton radioHardBottom;
        private Button Btn_Remove;
        private NumericUpDown updown_ZoneID;
        private Label LBL_RadioButton3;
        private Button Btn_Import;
        private Button btnCancel;
        private Button Btn_OK;
        private RadioButton radioDefaultLayer;
        private NumericUpDown updown_Layer;

        #endregion

        /// <summary>
        /// Leaves the grid and module unset and keeps the designer's spinner limits.
        /// </summary>
        public frmWQZone()
        {
            m_data = new List<object>();
            m_polygons = new List<OverlayLayer>();
            InitializeComponent();
        }

        public frmWQZone(
            EVRALIX.EFDC.Grid grid,
            EVRALIX.EFDC.WaterQualityModule WQ,
            WQZoneType wqzoneType = WQZoneType.WQZone)
        {
            m_data = new List<object>();
            m_polygons = new List<OverlayLayer>();
            InitializeComponent();            
            Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            m_grid = grid;
            m_WQ = WQ;
            m_WQZoneType = wqzoneType;

            updown_ZoneID.Minimum = 1;
            // The three sediment zone types take their ID limit from NSMZ, and WQZone from NWQZ;
            // PercentMud keeps the designer default maximum.
            if (wqzoneType == WQZoneType.MudZone ||
                wqzoneType == WQZoneType.SandZone ||
                wqzoneType == WQZoneType.WQSedZn)
            {
                updown_ZoneID.Maximum = m_WQ.NSMZ;
            }
            else if (wqzoneType != WQZoneType.PercentMud)
            {
                updown_ZoneID.Maximum = m_WQ.NWQZ;
            }

            // Only WQZone stores values per layer, so the layer options are shown for that type
            // alone.
            if (wqzoneType == WQZoneType.WQZone)
               GB_Layers.Visible = true;
            else
               GB_Layers.Visible = false;

            updown_Layer.Minimum = 1;
            // Layers are chosen 1-based here, from 1 to KC, and converted to a 0-based index in
            // Apply.
            updown_Layer.Maximum = m_grid.KC;
        }

        /// <summary>
        /// Both RB_Any and RB_Column are wired here, and the overlay group is enabled only while
        /// the polygon option is checked.
        /// </summary>
        private void RB_Any_CheckedChanged(object sender, EventArgs e)
        {
            GB_ZP_LayerType.Enabled = RB_Any.Checked;
        }

        private void Btn_Import_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog open = new OpenFileDialog();

                open.Title = "Load...";
                open.Filter = "Overlay Files(*.gsfx, *.gyf, *.gpf, *.gsf, *.gmf)|*.gsfx;*.gyf;*.gpf;*.gsf;*.gmf";
                open.FilterIndex = 1;
                open.Multiselect = true;
                open.InitialDirectory = EVRALIX.FolderSettings.GetWorkingFolder("");

                if (open.ShowDialog(this) == DialogResult.OK)
                {
                    foreach (string filePath in open.FileNames)
                    {
                        // The new layer's ID is its 1-based position at import time; IDs are not
                        // renumbered after a removal.
                        OverlayLayer layer = new OverlayLayer(m_polygons.Count + 1, false);
                        layer.ReadFromFile(filePath, true);
                        m_polygons.Add(layer);
                    }

                    // Clearing DataSource first forces the list box to rebind, because a List<T>
                    // raises no change notifications.
                    List_Polygons.DataSource = null;
                    List_Polygons.DataSource = m_polygons;

                    // FileName is the first selected file, so its folder becomes the next starting
                    // folder.
                    EVRALIX.FolderSettings.SetWorkingFolder(Path.GetDirectoryName(open.FileName));
                }
            }
            catch (Exception err)
            {
                // A read error is shown and the dialog stays open with whatever layers were added
                // before the error.
                MessageBox.Show(err.Message,"ERROR",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
        }

        private void Btn_Remove_Click(object sender, EventArgs e)
        {
            // Working back from the last selected entry means that, with entries 1 and 3 selected,
            // 3 is removed before 1, so the first removal does not shift the second.
            for (int i = List_Polygons.SelectedIndices.Count - 1; i >= 0; i--)
            {
                int index = List_Polygons.SelectedIndices[i];
                m_polygons.RemoveAt(index);
            }

            List_Polygons.DataSource = null;
            List_Polygons.DataSource = m_polygons;
            List_Polygons.Refresh();

        }

        private void Btn_OK_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Btn_Apply_Click(object sender, EventArgs e)
        {
            // Counts matches per polyline, so a cell lying inside two polylines adds 2.
            int count = 0;
            // The branch follows the radio buttons. The polygon option updates only cells inside
            // the loaded overlays, and the other option sets every cell.
            if (RB_Any.Checked)
            {
                // Loop over outputted layers
                if (m_polygons != null && m_polygons.Count > 0)
                {
                    foreach (OverlayLayer layer in m_polygons)
                    {
                        foreach (object o3d in layer.Objects)
                        {
                            // Only Polyline3D objects are tested; other overlay objects are
                            // skipped.
                            if (o3d is Polyline3D)
                            {
                                Polyline3D poly = o3d as Polyline3D;

                                // loop over cells to determine if they are in polygon
                                for (int lc = 0; lc < m_grid.LC; lc++)
                                {
                                    // Only the cell centre (Xc, Yc) is tested, with z set to 0, so
                                    // a cell partly covered by a polygon is updated only if its
                                    // centre lies inside.
                                    if (PointInPolygon.CrossingsTest(new Point3D(m_grid.Cells[lc].Xc, m_grid.Cells[lc].Yc, 0),
                                        poly.Points, false))
                                    {
                                        count++;
                                        // The default layer option applies the zone to all KC
                                        // layers; otherwise only the layer picked in updown_Layer
                                        // is written.
                                        if (radioDefaultLayer.Checked)
                                        {
                                            // add for all layers 
                                            for (int k = 0; k < m_grid.KC; k++)
                                            {
                                                switch (m_WQZoneType)
                                                {
                                                    case WQZoneType.WQZone:
                                                        m_WQ.WQZone[lc][k] = (int)updown_ZoneID.Value;
                                                        break;
                                                    case WQZoneType.WQSedZn:
                                                        m_WQ.SD.WQSedZn[lc] = (int)updown_ZoneID.Value;
                                                        // WQSedZn has one value per cell, so pushing k to KC
                                                        // - 1 ends the layer loop after one write.
                                                        k = m_grid.KC - 1;  // not layer specific
                                                        break;
                                                    default:
                                                        break;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            switch (m_WQZoneType)
                                            {
                                                case WQZoneType.WQZone:
                                                    // The spinner is 1-based, so layer 3 writes index 2.
                                                    m_WQ.WQZone[lc][(int)updown_Layer.Value - 1] = (int)updown_ZoneID.Value;
                                                    break;
                                                case WQZoneType.WQSedZn:
                                                    m_WQ.SD.WQSedZn[lc] = (int)updown_ZoneID.Value;
                                                    break;
                                                default:
                                                    break;
                                            }
                                        }
                                        // MudZone, SandZone, or PercentMud
                                        switch (m_WQZoneType)
                                        {
                                            // These arrays are per cell, so they are written once
                                            // per matched cell whatever layer option is checked;
                                            // IBENMAP row 0 holds mud zones and row 1 sand zones.
                                            case WQZoneType.MudZone:
                                                m_WQ.SD.IBENMAP[0][lc] = (int)updown_ZoneID.Value;
                                                break;
                                            case WQZoneType.SandZone:
                                                m_WQ.SD.IBENMAP[1][lc] = (int)updown_ZoneID.Value;
                                                break;
                                            case WQZoneType.PercentMud:
                                                // PercentMud stores the whole-number spinner value,
                                                // so no fractional percentage can be set here.
                                                m_WQ.SD.XBENMUD[lc] = (int)updown_ZoneID.Value;
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Shown only when at least one layer is loaded; with an empty list the polygon
                    // branch writes nothing and shows no message.
                    MessageBox.Show(String.Format("{0:F0} Cells Updated", count), EE_Config.ApplicationName());
                }
            }
            else
            {
                // The column option ignores overlays and the layer choice, so every cell from 0 to
                // LC - 1 gets the same value.
                for (int lc = 0; lc < m_grid.LC; lc++)
                {
                    switch (m_WQZoneType)
                    {
                        case WQZoneType.MudZone:
                            m_WQ.SD.IBENMAP[0][lc] = (int)updown_ZoneID.Value;
                            break;
                        case WQZoneType.SandZone:
                            m_WQ.SD.IBENMAP[1][lc] = (int)updown_ZoneID.Value;
                            break;
                        case WQZoneType.PercentMud:
                            m_WQ.SD.XBENMUD[lc] = (int)updown_ZoneID.Value;
                            break;
                        default:
                            break;
                    }
                    // WQZone gets the value in each of the KC layers; WQSedZn is written KC times
                    // with the same value, leaving one result.
                    for (int k = 0; k < m_grid.KC; k++)
                    {
                        switch (m_WQZoneType)
                        {
                            case WQZoneType.WQZone:
                                m_WQ.WQZone[lc][k] = (int)updown_ZoneID.Value;
                                break;
                            case WQZoneType.WQSedZn:
                                m_WQ.SD.WQSedZn[lc] = (int)updown_ZoneID.Value;
                                break;
                            default:
                                break;
                        }
                    }
                }
                // In this mode every cell is updated, so the count reported is LC.
                MessageBox.Show(String.Format("{0:F0} Cells Updated", m_grid.LC), EE_Config.ApplicationName());
            }

            // Btn_OK closes with DialogResult.OK, and only an apply enables it.
            Btn_OK.Enabled = true;

        }

        private void frmWQZone_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Wired to radioDefaultLayer, so the layer spinner is active only when a single layer is
        /// to be written.
        /// </summary>
        private void typeRadioBtnChecked(object sender, EventArgs e)
        {
            updown_Layer.Enabled = !radioDefaultLayer.Checked;
        }

        /// <summary>
        /// Sets the same state from the other radio button, so the spinner follows whichever of the
        /// pair changes.
        /// </summary>
        private void radioHardBottom_CheckedChanged(object sender, EventArgs e)
        {
            updown_Layer.Enabled = radioHardBottom.Checked;
        }

        /// <summary>
        /// Disposes designer components before the base form releases its controls.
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
        /// Builds the layout with the column option and default layer option checked, the overlay
        /// group and layer spinner disabled, and OK disabled, matching the states the change
        /// handlers keep afterward.
        /// </summary>
        private void InitializeComponent()
        {
            GB_Options = new GroupBox();
            updown_ZoneID = new NumericUpDown();
            LBL_RadioButton3 = new Label();
            GB_AddPoly = new GroupBox();
            RB_Any = new RadioButton();
            RB_Column = new RadioButton();
            GB_Layers = new GroupBox();
            updown_Layer = new NumericUpDown();
            radioHardBottom = new RadioButton();
            radioDefaultLayer = new RadioButton();
            Btn_Apply = new Button();
            GB_ZP_LayerType = new GroupBox();
            List_Polygons = new ListBox();
            panel2 = new Panel();
            Btn_Remove = new Button();
            Btn_Import = new Button();
            btnCancel = new Button();
            Btn_OK = new Button();
            GB_Options.SuspendLayout();
            ((ISupportInitialize)updown_ZoneID).BeginInit();
            GB_AddPoly.SuspendLayout();
            GB_Layers.SuspendLayout();
            ((ISupportInitialize)updown_Layer).BeginInit();
            GB_ZP_LayerType.SuspendLayout();
            panel2.SuspendLayout();
            SuspendLayout();
            // 
            // GB_Options
            // 
            GB_Options.Controls.Add(updown_ZoneID);
            GB_Options.Controls.Add(LBL_RadioButton3);
            GB_Options.Location = new Point(12, 87);
            GB_Options.Name = "GB_Options";
            GB_Options.Size = new Size(199, 163);
            GB_Options.TabIndex = 3;
            GB_Options.TabStop = false;
            // 
            // updown_ZoneID
            // 
            updown_ZoneID.Location = new Point(113, 26);
            updown_ZoneID.Name = "updown_ZoneID";
            updown_ZoneID.Size = new Size(60, 20);
            updown_ZoneID.TabIndex = 2;
            updown_ZoneID.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // LBL_RadioButton3
            // 
            LBL_RadioButton3.Location = new Point(4, 26);
            LBL_RadioButton3.Name = "LBL_RadioButton3";
            LBL_RadioButton3.Size = new Size(108, 20);
            LBL_RadioButton3.TabIndex = 1;
            LBL_RadioButton3.TextAlign = ContentAlignment.MiddleRight;
            // 
            // GB_AddPoly
            // 
            GB_AddPoly.Controls.Add(RB_Any);
            GB_AddPoly.Controls.Add(RB_Column);
            GB_AddPoly.Location = new Point(12, 12);
            GB_AddPoly.Name = "GB_AddPoly";
            GB_AddPoly.Size = new Size(199, 69);
            GB_AddPoly.TabIndex = 1;
            GB_AddPoly.TabStop = false;
            // 
            // RB_Any
            // 
            RB_Any.Location = new Point(10, 42);
            RB_Any.Name = "RB_Any";
            RB_Any.Size = new Size(188, 20);
            RB_Any.TabIndex = 2;
            RB_Any.UseVisualStyleBackColor = true;
            RB_Any.CheckedChanged += new EventHandler(RB_Any_CheckedChanged);
            // 
            // RB_Column
            // 
            RB_Column.Checked = true;
            RB_Column.Location = new Point(10, 19);
            RB_Column.Name = "RB_Column";
            RB_Column.Size = new Size(112, 20);
            RB_Column.TabIndex = 1;
            RB_Column.TabStop = true;
            RB_Column.UseVisualStyleBackColor = true;
            RB_Column.CheckedChanged += new EventHandler(RB_Any_CheckedChanged);
            // 
            // GB_Layers
            // 
            GB_Layers.Controls.Add(updown_Layer);
            GB_Layers.Controls.Add(radioHardBottom);
            GB_Layers.Controls.Add(radioDefaultLayer);
            GB_Layers.Location = new Point(218, 12);
            GB_Layers.Name = "GB_Layers";
            GB_Layers.Size = new Size(239, 69);
            GB_Layers.TabIndex = 2;
            GB_Layers.TabStop = false;
            // 
            // updown_Layer
            // 
            updown_Layer.Enabled = false;
            updown_Layer.Location = new Point(173, 42);
            updown_Layer.Name = "updown_Layer";
            updown_Layer.Size = new Size(60, 20);
            updown_Layer.TabIndex = 3;
            updown_Layer.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // radioHardBottom
            // 
            radioHardBottom.Location = new Point(10, 42);
            radioHardBottom.Name = "radioHardBottom";
            radioHardBottom.Size = new Size(157, 20);
            radioHardBottom.TabIndex = 2;
            radioHardBottom.UseVisualStyleBackColor = true;
            radioHardBottom.CheckedChanged += new EventHandler(radioHardBottom_CheckedChanged);
            // 
            // radioDefaultLayer
            // 
            radioDefaultLayer.Checked = true;
            radioDefaultLayer.Location = new Point(10, 19);
            radioDefaultLayer.Name = "radioDefaultLayer";
            radioDefaultLayer.Size = new Size(118, 20);
            radioDefaultLayer.TabIndex = 1;
            radioDefaultLayer.TabStop = true;
            radioDefaultLayer.UseVisualStyleBackColor = true;
            radioDefaultLayer.CheckedChanged += new EventHandler(typeRadioBtnChecked);
            // 
            // Btn_Apply
            // 
            Btn_Apply.Location = new Point(116, 256);
            Btn_Apply.Name = "Btn_Apply";
            Btn_Apply.Size = new Size(75, 23);
            Btn_Apply.TabIndex = 5;
            Btn_Apply.UseVisualStyleBackColor = true;
            Btn_Apply.Click += new EventHandler(Btn_Apply_Click);
            // 
            // GB_ZP_LayerType
            // 
            GB_ZP_LayerType.Controls.Add(List_Polygons);
            GB_ZP_LayerType.Controls.Add(panel2);
            GB_ZP_LayerType.Enabled = false;
            GB_ZP_LayerType.Location = new Point(218, 87);
            GB_ZP_LayerType.Name = "GB_ZP_LayerType";
            GB_ZP_LayerType.Size = new Size(239, 163);
            GB_ZP_LayerType.TabIndex = 4;
            GB_ZP_LayerType.TabStop = false;
            // 
            // List_Polygons
            // 
            List_Polygons.Dock = DockStyle.Fill;
            List_Polygons.FormattingEnabled = true;
            List_Polygons.Location = new Point(3, 16);
            List_Polygons.Name = "List_Polygons";
            List_Polygons.Size = new Size(233, 115);
            List_Polygons.TabIndex = 1;
            // 
            // panel2
            // 
            panel2.Controls.Add(Btn_Remove);
            panel2.Controls.Add(Btn_Import);
            panel2.Dock = DockStyle.Bottom;
            panel2.Location = new Point(3, 131);
            panel2.Name = "panel2";
            panel2.Size = new Size(233, 29);
            panel2.TabIndex = 6;
            // 
            // Btn_Remove
            // 
            Btn_Remove.Location = new Point(102, 3);
            Btn_Remove.Name = "Btn_Remove";
            Btn_Remove.Size = new Size(75, 23);
            Btn_Remove.TabIndex = 3;
            Btn_Remove.UseVisualStyleBackColor = true;
            Btn_Remove.Click += new EventHandler(Btn_Remove_Click);
            // 
            // Btn_Import
            // 
            Btn_Import.Location = new Point(8, 3);
            Btn_Import.Name = "Btn_Import";
            Btn_Import.Size = new Size(75, 23);
            Btn_Import.TabIndex = 2;
            Btn_Import.UseVisualStyleBackColor = true;
            Btn_Import.Click += new EventHandler(Btn_Import_Click);
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(376, 256);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 7;
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // Btn_OK
            // 
            Btn_OK.DialogResult = DialogResult.OK;
            Btn_OK.Enabled = false;
            Btn_OK.Location = new Point(282, 256);
            Btn_OK.Name = "Btn_OK";
            Btn_OK.Size = new Size(75, 23);
            Btn_OK.TabIndex = 6;
            Btn_OK.UseVisualStyleBackColor = true;
            Btn_OK.Click += new EventHandler(Btn_OK_Click);
            // 
            // frmWQZone
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(464, 286);
            Controls.Add(btnCancel);
            Controls.Add(Btn_OK);
            Controls.Add(Btn_Apply);
            Controls.Add(GB_ZP_LayerType);
            Controls.Add(GB_Layers);
            Controls.Add(GB_Options);
            Controls.Add(GB_AddPoly);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmWQZone";
            Load += new EventHandler(frmWQZone_Load);
            GB_Options.ResumeLayout(false);
            ((ISupportInitialize)updown_ZoneID).EndInit();
            GB_AddPoly.ResumeLayout(false);
            GB_Layers.ResumeLayout(false);
            ((ISupportInitialize)updown_Layer).EndInit();
            GB_ZP_LayerType.ResumeLayout(false);
            panel2.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
