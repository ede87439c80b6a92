/*
 * Shows one grid cell as label and value rows in a DataGridView and writes edits back into model
 * arrays and the layer's display array. BindCell clears the table and adds fixed geometry rows
 * whose indices it keeps in fields. For a wet cell it then appends the active parameter's rows,
 * grouped by class and layer. The UpdateCell overloads read rows back by those indices and by
 * counting from rowFirstKeepRow, so BindCell must run first on the same instance and the row order
 * must stay as bound. UpdateCellValue sets one cell's value to value times scale plus offset
 * without the table, and the static IsEditable decides which parameters may be edited or copied.
 */
using System;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Class is used to handle the editing of cell inforamtion int he grid dialog
    /// associated with the EE map view.
    /// </summary>
    public class EE_EditCell
    {
        /// <summary>
        /// Row indices recorded by BindCell from the return value of Rows.Add. A value of -1 means
        /// the row was not added, and UpdateCell skips any field still at -1. On a freshly cleared
        /// table the cell ID row is 0, followed by 1 to 7 for bed elevation, DX, DY, depth or water
        /// elevation, roughness, angle and code.
        /// </summary>
        private int rowBELV = -1;
        private int rowDY = -1;
        private int rowDX = -1;
        private int rowDepth = -1;
        private int rowRough = -1;
        /// <summary>
        /// Only one of rowDepth and rowTotalWaterDepth is set per bind, and the other is reset to
        /// -1. UpdateCell therefore reads depth either directly or as water elevation minus bed
        /// elevation, never both.
        /// </summary>
        private int rowTotalWaterDepth = -1;
        private int rowXc = -1;
        private int rowYc = -1;
        private int rowAngle = -1;
        private int rowCode = -1;
        /// <summary>
        /// Index of the last fixed row, the Cell Code row. Parameter rows start at rowFirstKeepRow
        /// + 1, and every reader counts its rows from there. With the seven fixed rows after the ID
        /// row it is 7, so the first parameter row is 8.
        /// </summary>
        private int rowFirstKeepRow = -1;
        /// <summary>
        /// Set by BindCell from the sediment module's IsSedZLJ flag and kept between calls. The bed
        /// readers use it to walk rows in the same layer order the bed binders wrote them:
        /// ascending layer index when true, descending otherwise.
        /// </summary>
        private bool isVerticalReverse = false;

        /// <summary>
        /// Method binds the cell information to the table.
        /// </summary>
        /// <param name="table">Table reference.</param>
        /// <param name="cell">Cell reference to bind.</param>
        /// <param name="layer">EFDC_Layer the edit icons are associated with.</param>
        /// <param name="model">Model associated with the cell information.</param>
        /// <param name="data">Data layer used for displaying the icon information. This parater is
        /// used for pushign the slat graph view to the edit panel.</param>
        public void BindCell(DataGridView table, Cell cell, EFDC_Layer layer, Model model, float[] data)
        {
            // A null cell leaves the table and every recorded row index as they were after the
            // previous bind.
            if (cell == null) return;
            // Zero-based index into the model's per-cell arrays, so a cell with ID 1 reads element
            // 0.
            int cellindex = cell.ID - 1;

            table.MultiSelect = true;
            // Clearing first makes the row indices below start at 0, which the recorded fields and
            // the row offsets in the update methods depend on.
            table.Rows.Clear();

            // Row 0 identifies the cell and is made read-only and tinted so it stands apart from
            // the editable rows; no update method reads it.
            table.Rows.Add(new object[] { "Cell ID", string.Format("{0}: ({1}, {2})", (cell.ID + 1), cell.Col, cell.Row) });

            table.Rows[0].ReadOnly = true;
            table[1, 0].Style.BackColor = System.Drawing.Color.LightBlue;

            // Rows.Add returns the new row's index, so each field holds the exact row UpdateCell
            // must read; on a cleared table these are 1, 2 and 3.
            rowBELV = table.Rows.Add(new object[] { "Bed Elevation", cell.BELV.ToString() });
            rowDX = table.Rows.Add(new object[] { "DX", cell.DX.ToString() });
            rowDY = table.Rows.Add(new object[] { "DY", cell.DY.ToString() });

            // For a water elevation layer the surface elevation is shown instead of depth. The
            // null check lets BindCell run without a layer, in which case depth is shown.
            if (layer != null && layer.Parameter.ID == Parameters.WaterElevation)
            {
                rowDepth = -1;
                // The shown value is BELV plus Depth, for example 10 + 2.5 = 12.5; UpdateCell
                // turns an edited value back into depth by subtracting the bed elevation.
                rowTotalWaterDepth = table.Rows.Add(new object[] { "Water Elevation", (cell.BELV + cell.Depth).ToString() });
            }
            else
            {
                rowTotalWaterDepth = -1;
                rowDepth = table.Rows.Add(new object[] { "Total Depth", cell.Depth.ToString() });
            }

            rowRough = table.Rows.Add(new object[] { "Bed Roughness", cell.Rough.ToString() });
            rowAngle = table.Rows.Add(new object[] { "Cell Angle", cell.Angle.ToString() });
            rowCode = table.Rows.Add(new object[] { "Cell Code", cell.Code });

            // The last row added so far is the Cell Code row, so the tooltip attaches to its value
            // column.
            table.Rows[table.RowCount - 1].Cells[1].ToolTipText = "Not used in EFDC.";

            //Setting the starting row for the generic parameters
            rowFirstKeepRow = rowCode;

            // A cell whose depth is at or below HOFF gets only the fixed rows, and the parent is
            // not made visible here. The readers' guard Rows.Count <= rowFirstKeepRow + 1 then
            // holds (8 <= 8 on a fresh table), so they write nothing for such a cell.
            if (cell.Depth <= model.HOFF)
            {
                return;
            }

            //Going to get the currently active scenarios so the appropriate parameters are displayed.
            int NSED = model.Grid.KC;
            // These layer and class counts, with NSED taken from the grid's KC, size every binding
            // loop below.
            int KB = model.KB;
            int NSXD = model.NSXD;
            int ntx = model.NTOX;

            // Set after the dry-cell return, so binding a dry cell leaves the order used by the
            // bed readers as it was.
            isVerticalReverse = model.SedimentModule.IsSedZLJ;

            // Parameter rows are added only when a layer is given. The switch picks one binder per
            // parameter, and each binder appends its rows directly after the Cell Code row.
            if (layer != null && model != null)
            {
                WaterQualityModule wqmod = model.WQModule;
                WaveModule wavemod = model.WaveModule;
                SedimentModule sedmod = model.SedimentModule;
                Parameter.Parameter par = layer.Parameter;
                SedimentBed bed = model.SedimentBed;

                switch (par.ID)
                {
                    case Parameters.Salinity:
                        // Salinity and temperature pass a class count of 1, which makes the binder
                        // show only cons[0], one row per layer from the top index down.
                        SpacialParameterRowBinding(table, par, model.SaltModule.GetIC(cellindex), NSED, 1);
                        break;
                    case Parameters.Temperature:
                        SpacialParameterRowBinding(table, par, model.TempModule.GetIC(cellindex), NSED, 1);
                        break;
                    case Parameters.Dye:
                        // Dye rows are labelled with each dye class's name rather than the
                        // parameter name, so they use their own binder.
                        ICWCDYE(table, cellindex, layer.ClassOption, model);
                        break;
                    // A bed map adds a single row holding this cell's displayed data value; the
                    // Bed_Map branch of UpdateCell reads exactly that one row.
                    case Parameters.Bed_Map:
                        { table.Rows.Add(new object[] { par.Name, data[cellindex] }); }
                        break;
                    case Parameters.Bed_Thick:
                        BedParameterRowBinding(table, par, sedmod.ThicknessIC[cellindex], KB);
                        break;
                    case Parameters.Bed_WetDensity:
                        BedParameterRowBinding(table, par, sedmod.WetDensityIC[cellindex], KB);
                        break;
                    case Parameters.Bed_Mass:
                        // ClassOption 0 means all classes, shown class by class, while a positive
                        // ClassOption selects class ClassOption - 1. Mass is shown scaled by
                        // 0.001, and UpdateBedMassValues multiplies entries by 1000 on the way
                        // back, so a stored 2500 appears as 2.5.
                        if (layer.ClassOption == 0)
                            BedSedimentParameterRowBinding(table, par, bed.MassByCell(cellindex), KB, NSXD, 0.001f);
                        else
                            BedParameterRowBinding(table, par, sedmod.MassIC[layer.ClassOption - 1][cellindex], KB, 0.001f);
                        break;
                    case Parameters.Bed_Frac:
                        if (layer.ClassOption == 0)
                            BedSedimentParameterRowBinding(table, par, bed.FracByCell(cellindex), KB, NSXD);
                        else
                            BedParameterRowBinding(table, par, sedmod.FractionIC[layer.ClassOption - 1][cellindex], KB);
                        break;
                    case Parameters.Bed_Porosity:
                        BedParameterRowBinding(table, par, sedmod.PorosityIC[cellindex], KB);
                        break;
                    case Parameters.Bed_Toxics:
                        // BedToxicIC is indexed by class, then cell. ConvertAll picks this cell's
                        // layer array from every class, giving a [class][layer] array in the shape
                        // the class binder expects.
                        if (layer.ClassOption == 0)
                            BedSedimentParameterRowBinding(table, par, Array.ConvertAll<float[][], float[]>(model.ToxicModule.BedToxicIC, t => t[cellindex]), KB, ntx);
                        else
                            BedParameterRowBinding(table, par, model.ToxicModule.BedToxicIC[layer.ClassOption - 1][cellindex], KB);
                        break;
                    // Water column toxics use the bed binders with NSED layers, so their row order
                    // follows isVerticalReverse as well.
                    case Parameters.Toxics:
                        if (layer.ClassOption == 0)
                            BedSedimentParameterRowBinding(table, par, model.ToxicModule.ToxWCByCell(cellindex), NSED, ntx);
                        else
                            BedParameterRowBinding(table, par, model.ToxicModule.ToxWC[layer.ClassOption - 1][cellindex], NSED);
                        break;
                    // Both sediment groups go through the same binder. With ClassOption 0 all NSXD
                    // classes are listed; otherwise only class ClassOption - 1 is shown.
                    case Parameters.SED:
                    case Parameters.SND:
                        if (layer.ClassOption == 0)
                            SpacialParameterRowBinding(table, par, sedmod.GetIC(cellindex), NSED, NSXD);
                        else
                            SpacialParameterRowBinding(table, par, sedmod.IC[layer.ClassOption - 1][cellindex], NSED);
                        break;
                    // All three diagenesis map parameters show the same three rows, whichever one
                    // the layer displays.
                    case Parameters.SF_Mud:
                    case Parameters.SF_Sand:
                    case Parameters.SF_PercentMud:
                        AddSedimentDiagenesisRows(table, cellindex, model);
                        break;
                    // The core zone number comes straight from LCORENO and takes a single row.
                    case Parameters.Bed_CoreZone:
                        { table.Rows.Add(new object[] { par.Name, model.SedZLJ.LCORENO[cellindex] }); }
                        break;
                    // Each water quality constituent is fetched by a fixed index passed to
                    // GetWQIC, counting from 0 for WQ_CHC to 20 for WQ_FCB, and shown with one row
                    // per layer.
                    case Parameters.WQ_CHC:
                        SpacialParameterRowBinding(table, par, wqmod.GetWQIC(cellindex, 0), NSED);
                        break;
                    case Parameters.WQ_CHD:
                        SpacialParameterRowBinding(table, par, wqmod.GetWQIC(cellindex, 1), NSED);
                        break;
                    case Parameters.WQ_CHG:
                        SpacialParameterRowBinding(table, par, wqmod.GetWQIC(cellindex, 2), NSED);
                        break;
                    case Parameters.WQ_ROC:
                        SpacialParameterRowBinding(table, par, wqmod.GetWQIC(cellindex, 3), NSED);
                        break;
                    case Parameters.WQ_LOC:
                        SpacialParameterRowBinding(table, par, wqmod.GetWQIC(cellindex, 4), NSED);
                        break;
                    case Parameters.WQ_DOC:
                        SpacialParameterRowBinding(table, par, wqmod.GetWQIC(cellindex, 5), NSED);
                        break;
                    case Parameters.WQ_ROP:
                        SpacialParameterRowBinding(table, par, wqmod.GetWQIC(cellindex, 6), NSED);
                        break;
                    case Parameters.WQ_LOP:
                        SpacialParameterRowBinding(table, par, wqmod.GetWQIC(cellindex, 7), NSED);
                        break;
                    case Parameters.WQ_DOP:
                        SpacialParameterRowBinding(table, par, wqmod.GetWQIC(cellindex, 8), NSED);
                        break;
                    case Parameters.WQ_P4D:
                        SpacialParameterRowBinding(table, par, wqmod.GetWQIC(cellindex, 9), NSED);
                        break;
                    case Parameters.WQ_RON:
                        SpacialParameterRowBinding(table, par, wqmod.GetWQIC(cellindex, 10), NSED);
                        break;
                    case Parameters.WQ_LON:
                        SpacialParameterRowBinding(table, par, wqmod.GetWQIC(cellindex, 11), NSED);
                        break;
                    case Parameters.WQ_DON:
                        SpacialParameterRowBinding(table, par, wqmod.GetWQIC(cellindex, 12), NSED);
                        break;
                    case Parameters.WQ_NHX:
                        SpacialParameterRowBinding(table, par, wqmod.GetWQIC(cellindex, 13), NSED);
                        break;
                    case Parameters.WQ_NOX:
                        SpacialParameterRowBinding(table, par, wqmod.GetWQIC(cellindex, 14), NSED);
                        break;
                    case Parameters.WQ_SUU:
                        SpacialParameterRowBinding(table, par, wqmod.GetWQIC(cellindex, 15), NSED);
                        break;
                    case Parameters.WQ_SAA:
                        SpacialParameterRowBinding(table, par, wqmod.GetWQIC(cellindex, 16), NSED);
                        break;
                    case Parameters.WQ_COD:
                        SpacialParameterRowBinding(table, par, wqmod.GetWQIC(cellindex, 17), NSED);
                        break;
                    case Parameters.WQ_DOX:
                        SpacialParameterRowBinding(table, par, wqmod.GetWQIC(cellindex, 18), NSED);
                        break;
                    case Parameters.WQ_TAM:
                        SpacialParameterRowBinding(table, par, wqmod.GetWQIC(cellindex, 19), NSED);
                        break;
                    case Parameters.WQ_FCB:
                        SpacialParameterRowBinding(table, par, wqmod.GetWQIC(cellindex, 20), NSED);
                        break;
                    // WQZone holds integers per layer; converting them to float lets the float
                    // binder show them, one row per layer.
                    case Parameters.WQ_Zone:
                        SpacialParameterRowBinding(table, par, Array.ConvertAll<int, float>(wqmod.WQZone[cellindex], Convert.ToSingle), NSED);
                        break;

                    // Every wave parameter shows the same six wave rows, so UpdateWaveRows can
                    // read them at fixed offsets whichever wave parameter the layer shows.
                    case Parameters.WaveHeight:
                    case Parameters.WavePeriod:
                    case Parameters.WaveDirection:
                    case Parameters.WaveLength:
                    case Parameters.WaveVector:
                    case Parameters.WaveDiss:
                    case Parameters.WaveSxx:
                    case Parameters.WaveSyy:
                    case Parameters.WaveSxy:
                    case Parameters.WaveCell:
                        AddWaveParameterRows(table, par, wavemod.GetWaveIC(cellindex));
                        break;
                }
            }
            // Reached only for a non-null, wet cell; the earlier returns leave the parent's
            // visibility as it was.
            table.Parent.Visible = true;
        }

        /// <summary>
        /// Method used to bind the spatial parameter tables.
        /// </summary>
        private void SpacialParameterRowBinding(DataGridView a, EVRALIX.EFDC.Parameter.Parameter par, float[] cons, int NSED)
        {
            // A null array adds no rows.
            if (cons == null) return;

            // Rows run from the top layer index down, so with NSED = 3 the labels end in 3, 2, 1.
            // UpdateWaterColumnValues and UpdateConcentrationValues read in this same descending
            // order.
            for (int i = NSED - 1; i >= 0; i--)
            {
                // Without display units the label is Name_k; with units it becomes Name_Abbr(k),
                // where k is the one-based layer number.
                if (par.DisplayUnits == null)
                    a.Rows.Add(new object[] { string.Format("{0}_{1}", par.Name, i + 1), cons[i].ToString() });
                else
                    a.Rows.Add(new object[] { string.Format("{0}_{1}({2})", par.Name, par.DisplayUnits.Abbr, i + 1), cons[i].ToString() });
            }
        }

        /// <summary>
        /// Method to bind the cell information for spatial concentrations
        /// </summary>
        private void SpacialParameterRowBinding(DataGridView table, EVRALIX.EFDC.Parameter.Parameter par, float[][] cons, int NSED, int NSND)
        {
            if (cons == null) return;

            //This is the dafault option of All
            if (NSND == 1)
            {
                // A single class is shown by the one-array overload, so its labels carry no class
                // number.
                SpacialParameterRowBinding(table, par, cons[0], NSED);
                return;
            }

            // Rows are grouped by class, and each class lists its layers from the top index down.
            // With 2 classes and 3 layers the labels go (1)_L3, (1)_L2, (1)_L1, (2)_L3 and so on,
            // which is the order UpdateConcentrationValues consumes.
            for (int n = 0; n < NSND; n++)
            {
                for (int k = NSED - 1; k >= 0; k--)
                {
                    // Unlike the one-array overload, this label reads DisplayUnits.Abbr without a
                    // null check, so the parameter must carry display units here.
                    table.Rows.Add(new object[] { string.Format("{0}_{1}({2})_L{3}", new object[] { par.Name, par.DisplayUnits.Abbr, n + 1, k + 1 }), cons[n][k].ToString() });
                }
            }
        }

        /// <summary>
        /// Method used to bind the bed structure cell attributes to a table.
        /// </summary>
        /// <param name="table">Table reference where the variables will be added.</param>
        /// <param name="par">Parameter reference where the variables will be added.</param>
        /// <param name="cons">Constituent value array used for setting the values.</param>
        /// <param name="NSED">Number of layers</param>
        /// <param name="scaler">Scaling value to scale the units by. Default is 1.</param>
        private void BedParameterRowBinding(DataGridView table, EVRALIX.EFDC.Parameter.Parameter par, float[] cons, int NSED, float scaler = 1)
        {
            // A null array adds no rows. Each shown value is cons[i] times scaler, and the default
            // of 1 leaves it unchanged.
            if (cons == null) return;

            // The layer order depends on isVerticalReverse: ascending from index 0 when set, so
            // the first row is layer 1, otherwise descending from NSED - 1. The bed readers check
            // the same flag to walk rows the same way.
            if (isVerticalReverse)
            {
                for (int i = 0; i < NSED; i++)
                {
                    table.Rows.Add(new object[] { string.Format("{0}_{1}({2})", par.Name, par.DisplayUnits.Abbr, i + 1), (scaler * cons[i]).ToString() });
                }
            }
            else
            {
                for (int i = NSED - 1; i >= 0; i--)
                {
                    table.Rows.Add(new object[] { string.Format("{0}_{1}({2})", par.Name, par.DisplayUnits.Abbr, i + 1), (scaler * cons[i]).ToString() });
                }
            }
        }

        /// <summary>
        /// Method used to bind the bed structure cell attributes to a table.
        /// </summary>
        /// <param name="table">Table reference where the variables will be added.</param>
        /// <param name="par">Parameter reference where the variables will be added.</param>
        /// <param name="cons">Constituent value array used for setting the values.</param>
        /// <param name="NSED">Number of layers.</param>
        /// <param name="NSND">Number of classes</param>
        /// <param name="scaler">Scaling value to scale the units by. Default is 1.</param>
        private void BedSedimentParameterRowBinding(DataGridView table, EVRALIX.EFDC.Parameter.Parameter par, float[][] cons, int NSED, int NSND, float scaler = 1)
        {
            //This is the dafault option of All
            if (cons == null) return;

            // With one class, the single-array bed binder is applied to cons[0] with the same
            // scaler.
            if (NSND == 1)
            {
                BedParameterRowBinding(table, par, cons[0], NSED, scaler);
                return;
            }

            // Rows are grouped by class, and inside each class the layer order follows
            // isVerticalReverse, matching the class loops in UpdateBedClassValues and
            // UpdateBedMassValues. With 2 classes, 2 layers and the flag clear, the order is
            // (1)_L2, (1)_L1, (2)_L2, (2)_L1.
            for (int n = 0; n < NSND; n++)
            {
                if (isVerticalReverse)
                {
                    for (int k = 0; k < NSED; k++)
                    {
                        table.Rows.Add(new object[] { string.Format("{0}_{1}({2})_L{3}",new object[] { par.Name, par.DisplayUnits.Abbr, n + 1, k + 1 }), (scaler * cons[n][k]).ToString() });
                    }
                }
                else
                {
                    for (int k = NSED - 1; k >= 0; k--)
                    {
                        table.Rows.Add(new object[] { string.Format("{0}_{1}({2})_L{3}", new object[] { par.Name, par.DisplayUnits.Abbr, n + 1, k + 1 }), (scaler * cons[n][k]).ToString() });
                    }
                }
            }
        }

        /// <summary>
        /// Method used to show the Dye Concentration Fields which differ then all the other model
        /// parameters with spatial concentations. 
        /// </summary>
        private void ICWCDYE(DataGridView table, int cellIndex, int ClassID, Model mod)
        {
            float[][] cons;

            // ClassID 0 lists every dye, mod.NDYE of them, each with KC rows from the top layer
            // index down. A positive ClassID shows only class ClassID - 1, read from DyeModule.IC.
            if (ClassID == 0)
            {
                cons = mod.DyeModule.GetIC(cellIndex);
                for (int n = 0; n < mod.NDYE; n++)
                {
                    for (int k = mod.Grid.KC - 1; k >= 0; k--)
                    {
                        // Labels use the dye class's NameWithID and the one-based layer, so the
                        // third layer ends in _L3.
                        table.Rows.Add(new object[] { string.Format("Dye_{0}_L{1}", mod.DyeModule.Classes[n].NameWithID(), k + 1), cons[n][k].ToString() });
                    }
                }
            }
            else
            {
                // The selected dye class's layer array for this cell is taken directly from the IC
                // array rather than through GetIC.
                float[] cons1 = mod.DyeModule.IC[ClassID - 1][cellIndex];
                for (int k = mod.Grid.KC - 1; k >= 0; k--)
                {
                    table.Rows.Add(new object[] { string.Format("Dye_{0}_L{1}", mod.DyeModule.Classes[ClassID - 1].NameWithID(), k + 1), cons1[k].ToString() });
                }
            }
        }

        /// <summary>
        /// Method used to handle the wave parameters. 
        /// </summary>
        /// <param name="a"></param>
        /// <param name="par"></param>
        /// <param name="cons"></param>
        private void AddWaveParameterRows(DataGridView a, EVRALIX.EFDC.Parameter.Parameter par, float[] cons)
        {
            // Six wave values are shown, taken from fixed positions 0 to 5 of the array returned
            // by GetWaveIC and named in its order (height, Sxx, Syy, Sxy, dissipation, direction).
            if (cons == null) return;

            // UpdateWaveRows reads these rows back at rowFirstKeepRow + 1 to + 6 in this order, so
            // adding or moving a row here must be matched there.
            a.Rows.Add(new object[] { "Wave_Height", cons[0].ToString() });
            a.Rows.Add(new object[] { "Wave_Sxx", cons[1].ToString() });
            a.Rows.Add(new object[] { "Wave_Syy", cons[2].ToString() });
            a.Rows.Add(new object[] { "Wave_Sxy", cons[3].ToString() });
            a.Rows.Add(new object[] { "Wave_Dissipation", cons[4].ToString() });
            a.Rows.Add(new object[] { "Wave_Direction", cons[5].ToString() });
        }

        /// <summary>
        /// Method used to add the sediment diagenesis
        /// </summary>
        /// <param name="table"></param>
        /// <param name="cellIndex"></param>
        /// <param name="mod"></param>
        private void AddSedimentDiagenesisRows(DataGridView table, int cellIndex, Model mod)
        {
            // Nothing is added unless the water quality module and its SD module exist and IWQBEN
            // equals 2. UpdateSedimentDiagenesisRows applies the same three checks before reading.
            WaterQualityModule wqm = mod.WQModule;
            if (wqm == null) return;

            SedimentDiagenesisModule sd = wqm.SD;
            if (sd == null) return;
            if (wqm.IWQBEN != 2) return;

            // These three rows are read back in this order at rowFirstKeepRow + 1, + 2 and + 3.
            table.Rows.Add(new object[] { "Active_Mud_Layers", sd.IBENMAP[0][cellIndex].ToString() });
            table.Rows.Add(new object[] { "Active_Sand_Layers", sd.IBENMAP[1][cellIndex].ToString() });
            table.Rows.Add(new object[] { "Sed.Percent_Mud", sd.XBENMUD[cellIndex].ToString() });
        }

        /// <summary>
        /// Updates the cell control information.
        /// </summary>
        /// <param name="table">DataGrid table.</param>
        /// <param name="cell">Cell to update its information.</param>
        /// <param name="model">Model the cell information is associated with.</param>
        public void UpdateCell(DataGridView table, Cell cell, Model model)
        {
            // Bed elevation and depth are collected into locals and committed together by
            // UpdateBottomDepth at the end. This lets an edited water elevation be converted using
            // the edited bed elevation.
            float belv = cell.BELV;
            float depth = cell.Depth;

            //Cell size updates
            if (rowBELV != -1) { belv = Utilities.ParseFlt(table.Rows[rowBELV].Cells[1].Value.ToString(), belv); }
            // Each edited value is parsed with the cell's current value passed as the parse
            // helper's second argument. A field whose row index is -1 was not bound and keeps its
            // value. A null cell value makes ToString throw, which both public callers catch and
            // report.
            if (rowDX != -1) { cell.DX = Utilities.ParseFlt(table.Rows[rowDX].Cells[1].Value.ToString(), cell.DX); }
            if (rowDY != -1) { cell.DY = Utilities.ParseFlt(table.Rows[rowDY].Cells[1].Value.ToString(), cell.DY); }
            if (rowDepth != -1) { depth = Utilities.ParseFlt(table.Rows[rowDepth].Cells[1].Value.ToString(), depth); }
            if (rowRough != -1) { cell.Rough = Utilities.ParseFlt(table.Rows[rowRough].Cells[1].Value.ToString(), cell.Rough); }
            if (rowXc != -1) { cell.Xc = Utilities.ParseDbl(table.Rows[rowXc].Cells[1].Value.ToString(), cell.Xc); }
            if (rowYc != -1) { cell.Yc = Utilities.ParseDbl(table.Rows[rowYc].Cells[1].Value.ToString(), cell.Yc); }
            // Angle is parsed as a double and code as an integer, matching the cell's field types.
            if (rowAngle != -1) { cell.Angle = Utilities.ParseDbl(table.Rows[rowAngle].Cells[1].Value.ToString(), cell.Angle); }
            if (rowCode != -1) { cell.Code = Utilities.ParseInt(table.Rows[rowCode].Cells[1].Value.ToString(), cell.Code); }
            // When water elevation was shown, depth is the parsed elevation minus the bed
            // elevation read above, for example 12.5 - 10 = 2.5. The second argument here is 0,
            // not the current value.
            if (rowTotalWaterDepth != -1) {
                depth = Utilities.ParseFlt(table.Rows[rowTotalWaterDepth].Cells[1].Value.ToString(), 0) - belv;
            }

            // The new bed elevation and depth are committed together, with the model's HOFF passed
            // along.
            cell.UpdateBottomDepth(belv, depth, model.HOFF);
        }

        /// <summary>
        /// Method used to update the cell during the editing selection.
        /// </summary>
        /// <param name="table">Datagridview reference for the cells.</param>
        /// <param name="cell">Cell to update.</param>
        /// <param name="parId">Parameter displayed by the layer.</param>
        /// <param name="model">Model the cell is associated with.</param>
        /// <param name="layer">Layer redrawn for grid changes.</param>
        public void UpdateCell(DataGridView table, Cell cell, Parameters parId, Model model, EFDC_Layer layer)
        {
            // Without a table or cell nothing is read; the row indices from the last BindCell are
            // taken to describe this table.
            if (table == null || cell == null) return;

            try
            {
                // Geometry rows are written back first; for parameters that change the grid layout
                // the layer is then redrawn.
                UpdateCell(table, cell, model);
                if (model != null)
                {
                    switch (parId)
                    {
                        case Parameters.GridMask:
                        case Parameters.GridConnection:
                        case Parameters.Boundaries:
                            layer.ReDraw();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception while reading rows or updating the cell is shown in a dialog
                // instead of propagating.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Method is used to update the surface elevation value with scaling parameters.
        /// </summary>
        /// <param name="cell">Cell to update.</param>
        /// <param name="scale">Scaling constant.</param>
        /// <param name="offset">Linear offset.</param>
        /// <param name="layer">The EE_Surface the cell values are associated with.</param>
        /// <param name="cons">Value array used to set the values.</param>
        /// <param name="data">Data array used for icon display.</param>
        private void ScaleUpdateCellValue(Cell cell, float scale, float offset, EE_Surface layer, int[] cons, float[] data)
        {
            // Integer variant: the scaled value goes through ValueInRange and is then cast to int,
            // which truncates toward zero. For example, 3 * 1.2 + 0.4 = 4.0 stays 4, while 3.7
            // would become 3. The display array gets the stored integer.
            int cellindex = cell.ID - 1;
            float value = cons[cellindex] * scale + offset;
            cons[cellindex] = (int)layer.Parameter.ValueInRange(value);
            data[cellindex] = cons[cellindex];
        }

        /// <summary>
        /// Method is used to update the surface elevation value with scaling parameters.
        /// </summary>
        /// <param name="cell">Cell to update.</param>
        /// <param name="scale">Scaling constant.</param>
        /// <param name="offset">Linear offset.</param>
        /// <param name="layer">The EE_Surface the cell values are associated with.</param>
        /// <param name="cons">Value array used to set the values.</param>
        /// <param name="data">Data array used for icon display.</param>
        private void ScaleUpdateCellValue(Cell cell, float scale, float offset, EE_Surface layer, float[] cons, float[] data)
        {
            // cons is indexed by cell. The new value is cons times scale plus offset, passed
            // through ValueInRange, and mirrored into data so the map shows it.
            int cellindex = cell.ID - 1;
            float value = cons[cellindex] * scale + offset;
            cons[cellindex] = layer.Parameter.ValueInRange(value);
            data[cellindex] = cons[cellindex];
        }

        /// <summary>
        /// Method is used to update the surface elevation value with scaling parameters.
        /// </summary>
        /// <param name="cell">Cell to update.</param>
        /// <param name="scale">Scaling constant.</param>
        /// <param name="offset">Linear offset.</param>
        /// <param name="layer">The EE_Surface the cell values are associated with.</param>
        /// <param name="cons">Value array used to set the values.</param>
        /// <param name="data">Data array used for icon display.</param>
        private void ScaleUpdateCellValue(Cell cell, float scale, float offset, EE_Surface layer, float[][] cons, float[] data)
        {
            // cons is indexed [cell][layer]. LayerOption 0 and 1 both select layer index 0, and
            // LayerOption 3 selects index 2; only that one layer is scaled.
            int cellindex = cell.ID - 1;
            int layers = (layer.LayerOption > 0) ? layer.LayerOption - 1 : 0;
            float value = cons[cellindex][layers] * scale + offset;
            cons[cellindex][layers] = layer.Parameter.ValueInRange(value);
            data[cellindex] = cons[cellindex][layers];
        }

        /// <summary>
        /// Method is used to update the sediment diagenesis value with scaling parameters.
        /// </summary>
        /// <param name="cell">Cell to update.</param>
        /// <param name="scale">Scaling constant.</param>
        /// <param name="offset">Linear offset.</param>
        /// <param name="index">Starting index of the sediment diagenesis variable.</param>
        /// <param name="layer">The EE_Surface the cell values are associated with.</param>
        /// <param name="data">Data array used for icon display.</param>
        private void ScaleSedimentDiagenesisValue(Cell cell, float scale, float offset, int index, EE_Surface layer, float[] data)
        {
            // Returns when the SD array is absent. Otherwise the variable slot is the parameter's
            // base index plus the zero-based class and layer picks: base 3 with ClassOption 2 and
            // LayerOption 0 gives slot 4. Only element [slot][cell][0] is scaled and shown.
            if (layer.Model.WQModule.SD.SD == null) return;

            float[][][] cons = layer.Model.WQModule.SD.SD;
            int class_ = (layer.ClassOption > 0) ? layer.ClassOption - 1 : 0;
            int layers = (layer.LayerOption > 0) ? layer.LayerOption - 1 : 0;
            int cellindex = cell.ID - 1;
            int varindex = index + class_ + layers;

            float value = cons[varindex][cellindex][0] * scale + offset;
            cons[varindex][cellindex][0] = layer.Parameter.ValueInRange(value);
            data[cellindex] = cons[varindex][cellindex][0];
        }

        /// <summary>
        /// Method is used to update the sediment flux value with scaling parameters.
        /// </summary>
        /// <param name="cell">Cell to update.</param>
        /// <param name="scale">Scaling constant.</param>
        /// <param name="offset">Linear offset.</param>
        /// <param name="idx">Index of the flux variable.</param>
        /// <param name="mod">Model the cell is associated with.</param>
        /// <param name="data">Data array used for icon display.</param>
        private void ScaleSedimentDiagenesisBottomValue(Cell cell, float scale, float offset, int idx, Model mod, float[] data)
        {
            // Acts only when the SD array exists and IWQBEN is 0. The entry changed is WQC47[idx,
            // 0, 0], whose indices do not involve cellindex, and data[cellindex] receives the new
            // value for display.
            if (mod.WQModule.SD.SD == null) return;
            if (mod.WQModule.IWQBEN != 0) return;
            int cellindex = cell.ID - 1;

            mod.WQModule.SD.WQC47[idx, 0, 0] = mod.WQModule.SD.WQC47[idx, 0, 0] * scale + offset;
            data[cellindex] = mod.WQModule.SD.WQC47[idx, 0, 0];
        }

        /// <summary>
        /// Method is used to update the surface elevation value with scaling parameters.
        /// </summary>
        /// <param name="cell">Cell to update.</param>
        /// <param name="scale">Scaling constant.</param>
        /// <param name="offset">Linear offset.</param>
        /// <param name="layer">The EE_Surface the cell values are associated with.</param>
        /// <param name="cons">Value array used to set the values.</param>
        /// <param name="data">Data array used for icon display.</param>
        private void ScaleUpdateCellValue(Cell cell, float scale, float offset, EE_Surface layer, float[][][] cons, float[] data)
        {
            // cons is indexed [class][cell][layer]. For SND the class index is shifted past the
            // model's NSED classes, so NSED 2 with ClassOption 1 gives class index 2.
            int cellindex = cell.ID - 1;
            int class_ = (layer.ClassOption > 0) ? layer.ClassOption - 1 : 0;
            if (layer.Parameter.ID == Parameters.SND) class_ = layer.Model.NSED + layer.ClassOption - 1;

            int layers = (layer.LayerOption > 0) ? layer.LayerOption - 1 : 0;
            float value = cons[class_][cellindex][layers] * scale + offset;
            // With LayerOption 0, the value is computed from layer 0 and written unchanged into
            // every layer of this cell, using the layer count of cons[0][0]. For example, 2 with
            // scale 1.5 and offset 0.5 gives 3.5 in each layer. Otherwise only the selected layer
            // is set, through ValueInRange.
            if (layer.LayerOption == 0)
            {
                int layercnt = cons[0][0].Length;
                for (int l1 = 0; l1 < layercnt; l1++)
                {
                    cons[class_][cellindex][l1] = value;
                }
            }
            else
            {
                cons[class_][cellindex][layers] = layer.Parameter.ValueInRange(value);
            }
            // The display array shows the selected layer, which is index 0 when LayerOption is 0.
            data[cellindex] = cons[class_][cellindex][layers];
        }

        /// <summary>
        /// Method reads the bed layer values of a cell from the table.
        /// </summary>
        private void UpdateBedLayerValues(Model model, EE_Surface layer, Cell cell, DataGridView table, int KB, float[][] cons, float[] data)
        {
            // Returns when no parameter rows follow the fixed rows, as for a dry cell.
            if (table.Rows.Count <= rowFirstKeepRow + 1) return;

            int cellindex = cell.ID - 1;
            int row = 0;

            // Rows are consumed in the order BedParameterRowBinding wrote them. Row counter 0 maps
            // to layer 0 when isVerticalReverse is set and to layer KB - 1 otherwise. Every entry
            // is parsed with 0 as the helper's second argument and stored through ValueInRange.
            if (isVerticalReverse)
            {
                for (int k = 0; k < KB; k++)
                {
                    float value = Utilities.ParseFlt(table.Rows[rowFirstKeepRow + row + 1].Cells[1].Value.ToString(), 0);
                    cons[cellindex][k] = layer.Parameter.ValueInRange(value);
                    row++;
                }
            }
            else
            {
                for (int k = KB - 1; k >= 0; k--)
                {
                    float value = Utilities.ParseFlt(table.Rows[rowFirstKeepRow + row + 1].Cells[1].Value.ToString(), 0);
                    cons[cellindex][k] = layer.Parameter.ValueInRange(value);
                    row++;
                }
            }

            // The display value is recomputed from all layers of the edited array, together with
            // the top layer and thickness arrays and the layer's LayerOption.
            data[cellindex] = VerticalAggregation.AggregationBedCell(cellindex, layer.LayerOption, model.SedimentModule.TopLayerIC, KB, model.SedimentModule.ThicknessIC, cons);
        }

        /// <summary>
        /// Method reads the bed layer values of each class of a cell from the table.
        /// </summary>
        private void UpdateBedClassValues(Model model, EE_Surface layer, Cell cell, DataGridView table, int NCLASS, int KB, float[][][] cons, float[] data)
        {
            // Rows must follow the bed class binder's order: class by class, each class in
            // isVerticalReverse order.
            if (data == null) return;
            if (table.Rows.Count <= rowFirstKeepRow + 1) return;

            int cellindex = cell.ID - 1;
            int row = 0;

            if (layer.ClassOption == 0)
            {
                // Rows are consumed class by class, each class in the same layer order as
                // BedSedimentParameterRowBinding.
                for (int n = 0; n < NCLASS; n++)
                {
                    for (int j = 0; j < KB; j++)
                    {
                        int k = isVerticalReverse ? j : KB - 1 - j;
                        float value = Utilities.ParseFlt(table.Rows[rowFirstKeepRow + row + 1].Cells[1].Value.ToString(), 0);
                        cons[n][cellindex][k] = layer.Parameter.ValueInRange(value);
                        row++;
                    }
                }
                return;
            }

            // With a single class selected, only KB rows are read, into class ClassOption - 1. The
            // index k maps row j to the layer the binder showed at that row: with KB = 3 and the
            // flag clear, rows 0, 1, 2 go to layers 2, 1, 0.
            for (int j = 0; j < KB; j++)
            {
                int k = isVerticalReverse ? j : KB - 1 - j;
                float value = Utilities.ParseFlt(table.Rows[rowFirstKeepRow + row + 1].Cells[1].Value.ToString(), 0);
                cons[layer.ClassOption - 1][cellindex][k] = layer.Parameter.ValueInRange(value);
                row++;
            }
        }

        /// <summary>
        /// Method reads the bed mass values of a cell from the table.
        /// </summary>
        private void UpdateBedMassValues(Model model, EE_Surface layer, Cell cell, DataGridView table, int KB, float[][][] cons, float[] data)
        {
            // Bed mass rows were shown scaled by 0.001, so each entry is multiplied by 1000 before
            // ValueInRange; an entry of 2.5 stores 2500.
            if (table.Rows.Count <= rowFirstKeepRow + 1) return;

            int cellindex = cell.ID - 1;
            int row = 0;

            // The class range covers all NSXD classes for ClassOption 0, otherwise just
            // ClassOption - 1; ClassOption 3 reads only class 2.
            for (int n = layer.ClassOption == 0 ? 0 : layer.ClassOption - 1; n < (layer.ClassOption == 0 ? model.NSXD : layer.ClassOption); n++)
            {
                if (isVerticalReverse)
                {
                    for (int k = 0; k < KB; k++)
                    {
                        float value = Utilities.ParseFlt(table.Rows[rowFirstKeepRow + row + 1].Cells[1].Value.ToString(), 0);
                        cons[n][cellindex][k] = layer.Parameter.ValueInRange(value * 1000f);
                        row++;
                    }
                }
                else
                {
                    for (int k = KB - 1; k >= 0; k--)
                    {
                        float value = Utilities.ParseFlt(table.Rows[rowFirstKeepRow + row + 1].Cells[1].Value.ToString(), 0);
                        cons[n][cellindex][k] = layer.Parameter.ValueInRange(value * 1000f);
                        row++;
                    }
                }
            }

            // The aggregate over valid classes and layers is scaled by 0.001 for display, the same
            // unit the table uses.
            float total = VerticalAggregation.AggregationBedCell(cellindex, 1, model.NSXDValid, layer.LayerOption, model.SedimentModule.TopLayerIC, KB, model.SedimentModule.ThicknessIC, cons);
            data[cellindex] = total * 0.001f;
        }

        /// <summary>
        /// Method reads the water column values of a cell from the table.
        /// </summary>
        private void UpdateWaterColumnValues(Model model, EE_Surface layer, Cell cell, DataGridView table, int KC, float[][] cons, float[] data)
        {
            // Reads KC rows from the top layer index down, matching the one-array spatial binder,
            // stores each through ValueInRange, and keeps a copy for aggregation.
            if (data == null) return;
            if (table.Rows.Count <= rowFirstKeepRow + 1) return;

            float[] values = new float[KC];
            int cellindex = cell.ID - 1;
            int row = 0;

            for (int k = KC - 1; k >= 0; k--)
            {
                float value = Utilities.ParseFlt(table.Rows[rowFirstKeepRow + row + 1].Cells[1].Value.ToString(), 0);
                cons[cellindex][k] = layer.Parameter.ValueInRange(value);
                values[k] = cons[cellindex][k];
                row++;
            }

            // Only the first element of the aggregation result becomes the cell's display value.
            float[] aggregate = VerticalAggregation.AggregationWCbyCell(model, cell, layer.LayerOption, values, cell.Depth, cell.BELV, layer.Level);
            data[cellindex] = aggregate[0];
        }

        /// <summary>
        /// Method reads the integer water column values of a cell from the table.
        /// </summary>
        private void UpdateWaterColumnValues(Model model, EE_Surface layer, Cell cell, DataGridView table, int KC, int[][] cons, float[] data)
        {
            // Integer variant for zone arrays. int.TryParse leaves the value at 0 when the text is
            // not an integer, and the range-checked result is cast back to int.
            if (data == null) return;
            if (table.Rows.Count <= rowFirstKeepRow + 1) return;

            float[] values = new float[KC];
            int cellindex = cell.ID - 1;
            int row = 0;

            for (int k = KC - 1; k >= 0; k--)
            {
                int value;
                int.TryParse(table.Rows[rowFirstKeepRow + row + 1].Cells[1].Value.ToString(), out value);
                cons[cellindex][k] = (int)layer.Parameter.ValueInRange(value);
                values[k] = cons[cellindex][k];
                row++;
            }

            float[] aggregate = VerticalAggregation.AggregationWCbyCell(model, cell, layer.LayerOption, values, cell.Depth, cell.BELV, layer.Level);
            data[cellindex] = aggregate[0];
        }

        /// <summary>
        /// Method reads the concentration values of each class of a cell from the table.
        /// </summary>
        private void UpdateConcentrationValues(Model model, EE_Surface layer, Cell cell, DataGridView table, int NCLASS, int KC, float[][][] cons, float[] data)
        {
            // Serves every water column quantity with classes. NCLASS is the count the caller
            // passes, which is 0 when the module is off, so the all-class loops then read nothing.
            if (data == null) return;
            if (table.Rows.Count <= rowFirstKeepRow + 1) return;

            float[] values = new float[KC];
            int cellindex = cell.ID - 1;
            int row = 0;

            // With ClassOption 0, the rows hold every class, class by class, each from the top
            // layer index down. The aggregated profile is the sum over classes per layer, for
            // example 1.0 + 2.5 = 3.5.
            if (layer.ClassOption == 0)
            {
                for (int n = 0; n < NCLASS; n++)
                {
                    for (int k = KC - 1; k >= 0; k--)
                    {
                        float value = Utilities.ParseFlt(table.Rows[rowFirstKeepRow + row + 1].Cells[1].Value.ToString(), 0);
                        cons[n][cellindex][k] = layer.Parameter.ValueInRange(value);
                        row++;
                    }
                }
                for (int k = KC - 1; k >= 0; k--)
                {
                    values[k] = 0;
                    for (int n = 0; n < NCLASS; n++)
                    {
                        values[k] += cons[n][cellindex][k];
                    }
                }
            }
            else
            {
                // A single selected class reads KC rows into class ClassOption - 1, and that class
                // alone forms the profile.
                for (int k = KC - 1; k >= 0; k--)
                {
                    float value = Utilities.ParseFlt(table.Rows[rowFirstKeepRow + row + 1].Cells[1].Value.ToString(), 0);
                    cons[layer.ClassOption - 1][cellindex][k] = layer.Parameter.ValueInRange(value);
                    values[k] = cons[layer.ClassOption - 1][cellindex][k];
                    row++;
                }
            }

            // The profile is aggregated with the cell's depth, bed elevation and the layer's
            // Level; the first result element becomes the display value.
            float[] aggregate = VerticalAggregation.AggregationWCbyCell(model, cell, layer.LayerOption, values, cell.Depth, cell.BELV, layer.Level);
            data[cellindex] = aggregate[0];
        }

        /// <summary>
        /// Method used to update the cell and the displayed parameter values from the table.
        /// </summary>
        /// <param name="table">Datagridview reference for the cells.</param>
        /// <param name="cell">Cell to update.</param>
        /// <param name="parId">Parameter displayed by the layer.</param>
        /// <param name="model">Model the cell is associated with.</param>
        /// <param name="data">Data array used for icon display.</param>
        /// <param name="layer">The EE_Surface the cell values are associated with.</param>
        public void UpdateCell(DataGridView table, Cell cell, Parameters parId, Model model, float[] data, EE_Surface layer)
        {
            // Without a table or cell nothing changes; otherwise the geometry rows are written
            // back before the parameter rows.
            if (table == null || cell == null) return;

            int cellindex = cell.ID - 1;
            int KC = model.Grid.KC;
            int KB = model.KB;
            // Class counts drop to 0 when their module is off, so the class loops below run no
            // iterations. With sediment off, for instance, editing Bed_Thick leaves MassIC
            // untouched.
            int NSXD = model.IsSedimentOn ? model.NSXD : 0;
            int ntox = model.IsToxicsOn ? model.NTOX : 0;
            int ndye = model.IsDyeOn ? model.DyeModule.NDYE : 0;

            try
            {
                // Geometry is written first so that the Bottom_Elevation, WaterDepth and
                // WaterElevation cases below copy the values just stored in the cell.
                UpdateCell(table, cell, model);
                if (model != null)
                {
                    WaterQualityModule wqmod = model.WQModule;
                    SedimentModule sedmod = model.SedimentModule;
                    SedimentBed bed = model.SedimentBed;

                    switch (parId)
                    {
                        // Grid layout parameters only need a redraw; their values do not sit in
                        // the parameter rows.
                        case Parameters.GridMask:
                        case Parameters.GridConnection:
                        case Parameters.Boundaries:
                            layer.ReDraw();
                            break;
                        case Parameters.Bottom_Elevation:
                            // For the three depth-related maps, data is set from the updated cell;
                            // water elevation, for example, shows BELV + Depth.
                            if (data != null) data[cellindex] = cell.BELV;
                            break;
                        case Parameters.WaterDepth:
                            if (data != null) data[cellindex] = cell.Depth;
                            break;
                        case Parameters.WaterElevation:
                            if (data != null) data[cellindex] = cell.BELV + cell.Depth;
                            break;
                        case Parameters.BotRough:
                            // Roughness is also copied to the model grid's cell at the same index.
                            // A null data array ends the call here without that copy.
                            if (data == null) return;
                            data[cellindex] = cell.Rough;
                            model.Grid.Cells[cellindex].Rough = cell.Rough;
                            break;
                        case Parameters.Salinity:
                            // Salinity and temperature are handled as one-class concentrations by
                            // the same reader used for dye, toxics and sediment.
                            UpdateConcentrationValues(model, layer, cell, table, 1, KC, model.SaltModule.IC, data);
                            break;
                        case Parameters.Temperature:
                            UpdateConcentrationValues(model, layer, cell, table, 1, KC, model.TempModule.IC, data);
                            break;
                        case Parameters.Dye:
                            UpdateConcentrationValues(model, layer, cell, table, ndye, KC, model.DyeModule.IC, data);
                            break;
                        case Parameters.Toxics:
                            UpdateConcentrationValues(model, layer, cell, table, ntox, KC, model.ToxicModule.ToxWC, data);
                            break;
                        case Parameters.Bed_Map:
                            {
                                // A single row follows the fixed rows. Convert.ToSingle throws on
                                // text that is not a number, and the catch below reports it. The
                                // value is range-checked, truncated to int and mirrored to data.
                                if (table.Rows.Count <= rowFirstKeepRow + 1) break;
                                float value = Convert.ToSingle(table.Rows[rowFirstKeepRow + 1].Cells[1].Value);
                                model.SedimentBed.BedMap[cellindex] = (int)layer.Parameter.ValueInRange(value);
                                data[cellindex] = model.SedimentBed.BedMap[cellindex];
                            }
                            break;
                        case Parameters.Bed_Thick:
                            // Thickness is read first, and then each layer's per-class mass is
                            // recomputed from the new thickness via SetBedMass, keeping MassIC in
                            // step with ThicknessIC.
                            UpdateBedLayerValues(model, layer, cell, table, KB, sedmod.ThicknessIC, data);
                            for (int k = KB - 1; k >= 0; k--)
                            {
                                float[] mass = bed.SetBedMass(0, cellindex, k, sedmod.ThicknessIC[cellindex][k]);
                                for (int n = 0; n < NSXD; n++)
                                {
                                    sedmod.MassIC[n][cellindex][k] = mass[n];
                                }
                            }
                            break;
                        case Parameters.Bed_WetDensity:
                            UpdateBedLayerValues(model, layer, cell, table, KB, sedmod.WetDensityIC, data);
                            break;
                        case Parameters.Bed_Mass:
                            // After the masses are read, each layer's thickness is recomputed from
                            // the total mass over the NSXD classes, using that layer's wet density
                            // and porosity. This keeps the two arrays consistent in the other
                            // direction.
                            UpdateBedMassValues(model, layer, cell, table, KB, sedmod.MassIC, data);
                            for (int k = 0; k < KB; k++)
                            {
                                float total = 0;
                                for (int n = 0; n < NSXD; n++)
                                {
                                    total += sedmod.MassIC[n][cellindex][k];
                                }
                                sedmod.ThicknessIC[cellindex][k] = bed.SetBedThickness(total, sedmod.WetDensityIC[cellindex][k], sedmod.PorosityIC[cellindex][k]);
                            }
                            break;
                        case Parameters.Bed_Frac:
                            // Fraction and bed toxics share the class reader; with the module off
                            // the class count is 0 and the all-class branch reads nothing.
                            UpdateBedClassValues(model, layer, cell, table, NSXD, KB, sedmod.FractionIC, data);
                            break;
                        case Parameters.Bed_Porosity:
                            UpdateBedLayerValues(model, layer, cell, table, KB, sedmod.PorosityIC, data);
                            break;
                        case Parameters.Bed_Toxics:
                            UpdateBedClassValues(model, layer, cell, table, ntox, KB, model.ToxicModule.BedToxicIC, data);
                            break;
                        case Parameters.SED:
                        case Parameters.SND:
                            UpdateConcentrationValues(model, layer, cell, table, NSXD, KC, sedmod.IC, data);
                            break;
                        case Parameters.SF_Mud:
                        case Parameters.SF_Sand:
                        case Parameters.SF_PercentMud:
                            // The three diagenesis rows are read back, and the display value is
                            // chosen by the layer's parameter.
                            UpdateSedimentDiagenesisRows(cellindex, model, table, data, layer);
                            break;
                        case Parameters.WQ_CHC:
                            // Water quality arrays are picked from wqmod.IC by a fixed index, from
                            // 1 for WQ_CHC to 21 for WQ_FCB, and read as KC rows from the top
                            // layer down.
                            UpdateWaterColumnValues(model, layer, cell, table, KC, wqmod.IC[1], data);
                            break;
                        case Parameters.WQ_CHD:
                            UpdateWaterColumnValues(model, layer, cell, table, KC, wqmod.IC[2], data);
                            break;
                        case Parameters.WQ_CHG:
                            UpdateWaterColumnValues(model, layer, cell, table, KC, wqmod.IC[3], data);
                            break;
                        case Parameters.WQ_ROC:
                            UpdateWaterColumnValues(model, layer, cell, table, KC, wqmod.IC[4], data);
                            break;
                        case Parameters.WQ_LOC:
                            UpdateWaterColumnValues(model, layer, cell, table, KC, wqmod.IC[5], data);
                            break;
                        case Parameters.WQ_DOC:
                            UpdateWaterColumnValues(model, layer, cell, table, KC, wqmod.IC[6], data);
                            break;
                        case Parameters.WQ_ROP:
                            UpdateWaterColumnValues(model, layer, cell, table, KC, wqmod.IC[7], data);
                            break;
                        case Parameters.WQ_LOP:
                            UpdateWaterColumnValues(model, layer, cell, table, KC, wqmod.IC[8], data);
                            break;
                        case Parameters.WQ_DOP:
                            UpdateWaterColumnValues(model, layer, cell, table, KC, wqmod.IC[9], data);
                            break;
                        case Parameters.WQ_P4D:
                            UpdateWaterColumnValues(model, layer, cell, table, KC, wqmod.IC[10], data);
                            break;
                        case Parameters.WQ_RON:
                            UpdateWaterColumnValues(model, layer, cell, table, KC, wqmod.IC[11], data);
                            break;
                        case Parameters.WQ_LON:
                            UpdateWaterColumnValues(model, layer, cell, table, KC, wqmod.IC[12], data);
                            break;
                        case Parameters.WQ_DON:
                            UpdateWaterColumnValues(model, layer, cell, table, KC, wqmod.IC[13], data);
                            break;
                        case Parameters.WQ_NHX:
                            UpdateWaterColumnValues(model, layer, cell, table, KC, wqmod.IC[14], data);
                            break;
                        case Parameters.WQ_NOX:
                            UpdateWaterColumnValues(model, layer, cell, table, KC, wqmod.IC[15], data);
                            break;
                        case Parameters.WQ_SUU:
                            UpdateWaterColumnValues(model, layer, cell, table, KC, wqmod.IC[16], data);
                            break;
                        case Parameters.WQ_SAA:
                            UpdateWaterColumnValues(model, layer, cell, table, KC, wqmod.IC[17], data);
                            break;
                        case Parameters.WQ_COD:
                            UpdateWaterColumnValues(model, layer, cell, table, KC, wqmod.IC[18], data);
                            break;
                        case Parameters.WQ_DOX:
                            UpdateWaterColumnValues(model, layer, cell, table, KC, wqmod.IC[19], data);
                            break;
                        case Parameters.WQ_TAM:
                            UpdateWaterColumnValues(model, layer, cell, table, KC, wqmod.IC[20], data);
                            break;
                        case Parameters.WQ_FCB:
                            UpdateWaterColumnValues(model, layer, cell, table, KC, wqmod.IC[21], data);
                            break;
                        case Parameters.WQ_Zone:
                            // Zone values are integers and use the integer reader.
                            UpdateWaterColumnValues(model, layer, cell, table, KC, wqmod.WQZone, data);
                            break;
                        case Parameters.WaveHeight:
                        case Parameters.WavePeriod:
                        case Parameters.WaveDirection:
                        case Parameters.WaveLength:
                        case Parameters.WaveVector:
                        case Parameters.WaveDiss:
                        case Parameters.WaveSxx:
                        case Parameters.WaveSyy:
                        case Parameters.WaveSxy:
                        case Parameters.WaveCell:
                            // Dry cells were bound without wave rows, so they are skipped; a null
                            // data array also ends the call.
                            if (data == null || cell.Depth <= model.HOFF) return;
                            UpdateWaveRows(cellindex, model, table, data, layer);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in parsing rows or writing model arrays is shown in a dialog, and
                // writes made before the failure remain.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Static method used to check if a value is editable based on its layer reference. 
        /// </summary>
        /// <param name="layer">Layer reference.</param>
        /// <param name="isCopyCell">True when the values are copied between cells.</param>
        /// <returns>True is the cell can be modified and false otherwise.</returns>
        public static bool IsEditable(EE_Surface layer,bool isCopyCell)
        {
            // The model is consulted only for layer counts; for the first group the parameter ID
            // alone decides.
            Model m = layer.Model;
            Parameters par = layer.Parameter.ID;
            switch (par)
            {
                // These parameters are editable both in place and when copying cells.
                case Parameters.SGZBottom:
                case Parameters.WaterElevation:
                case Parameters.WaterDepth:
                case Parameters.WindShelter:
                case Parameters.AtmShading:
                case Parameters.Bottom_Elevation:
                case Parameters.BotRough:
                case Parameters.AHO:
                case Parameters.AHD:
                case Parameters.AVO:
                case Parameters.ABO:
                case Parameters.VegClass:
                case Parameters.Roughness:
                case Parameters.Bed_CoreZone:
                case Parameters.Thermal_Thick:
                case Parameters.RP_Detritus:
                case Parameters.RP_Epiphyte:
                case Parameters.RP_Root:
                case Parameters.RP_Shoot:
                case Parameters.SD_SMPON:
                case Parameters.SD_SMPOP:
                case Parameters.SD_SMPOC:
                case Parameters.SD_SM_NH4:
                case Parameters.SD_SM_NO3:
                case Parameters.SD_SM_PO4:
                case Parameters.SD_SM_H2S:
                case Parameters.SD_SM_SI:
                case Parameters.SD_SMBST:
                case Parameters.SD_SMT:
                case Parameters.SD_SM_SOD:
                case Parameters.SD_SMDFN:
                case Parameters.SD_SMDFP:
                case Parameters.SD_SMDFC:
                case Parameters.SD_WQBFNH4:
                case Parameters.SD_WQBFNO3:
                case Parameters.SD_WQBFO2:
                case Parameters.SD_WQBFCOD:
                case Parameters.SD_WQBFPO4D:
                case Parameters.SD_WQBFSAD:
                case Parameters.SD_Zone:
                case Parameters.WQ_CHC:
                case Parameters.WQ_CHD:
                case Parameters.WQ_CHG:
                case Parameters.WQ_ROC:
                case Parameters.WQ_LOC:
                case Parameters.WQ_DOC:
                case Parameters.WQ_ROP:
                case Parameters.WQ_LOP:
                case Parameters.WQ_DOP:
                case Parameters.WQ_P4D:
                case Parameters.WQ_RON:
                case Parameters.WQ_LON:
                case Parameters.WQ_DON:
                case Parameters.WQ_NHX:
                case Parameters.WQ_NOX:
                case Parameters.WQ_SUU:
                case Parameters.WQ_SAA:
                case Parameters.WQ_COD:
                case Parameters.WQ_DOX:
                case Parameters.WQ_TAM:
                case Parameters.WQ_FCB:
                case Parameters.WaveHeight:
                case Parameters.WaveDiss:
                case Parameters.WaveDirection:
                case Parameters.WaveSxx:
                case Parameters.WaveSxy:
                case Parameters.WaveSyy:
                case Parameters.WaveLength:
                case Parameters.WavePeriod:
                case Parameters.WaveCell:
                    return true;
                // Water column quantities with layers are always editable in place. When copying,
                // they are editable only on a grid with KC > 1 and a LayerOption of 0 or more, so
                // KC = 1 refuses a copy.
                case Parameters.Salinity:
                case Parameters.Temperature:
                case Parameters.Dye:
                case Parameters.SFL:
                case Parameters.SND:
                case Parameters.SED:
                case Parameters.Toxics:
                    if (!isCopyCell) return true;
                    if (m.Grid.KC > 1) return layer.LayerOption < 0 ? false : true;
                    return false;
                // Bottom flux parameters follow the same rule, written as one expression.
                case Parameters.SF_SOD:
                case Parameters.SF_COD:
                case Parameters.SF_SAD:
                case Parameters.SF_NO3:
                case Parameters.SF_NH4:
                case Parameters.SF_PO4:
                    if (!isCopyCell) return true;
                    return (m.Grid.KC > 1 && layer.LayerOption >= 0);
                // Bed quantities apply the same rule using the bed layer count KB instead of KC.
                case Parameters.Bed_Mass:
                case Parameters.Bed_Frac:
                case Parameters.Bed_Porosity:
                case Parameters.Bed_Toxics:
                case Parameters.Bed_Thick:
                case Parameters.Bed_WetDensity:
                case Parameters.Bed_Map:
                    if (!isCopyCell) return true;
                    if (m.KB > 1) return layer.LayerOption < 0 ? false : true;
                    return false;
                // Bed rate and load outputs ignore isCopyCell: they are editable only when KB > 1
                // and LayerOption is not negative.
                case Parameters.Bed_LoadVector:
                case Parameters.Bed_NetRate:
                case Parameters.Bed_ErosionRate:
                case Parameters.Bed_DepositionRate:
                case Parameters.Bed_ToxicLoad:
                case Parameters.Bed_TAU:
                case Parameters.Bed_LoadMass:
                case Parameters.Bed_LoadFlux:
                case Parameters.Bed_D50Active:
                    if (m.KB > 1) return layer.LayerOption < 0 ? false : true;
                    return false;
                // Any parameter not listed is not editable.
                default:
                    return false;
            }

        }

        /// <summary>
        /// Method updates the cell control information.
        /// </summary>
        public void UpdateCellValue(Cell cell, float scale, float offset, Parameters parId, Model model, EE_Surface layer, float[] data)
        {
            // Each case sets one model value for this cell to value times scale plus offset and
            // mirrors the result into data. Parameters without a case change nothing.
            if (cell == null || model == null || data == null) return;
            int cellindex = cell.ID - 1;

            WaterQualityModule wqmod = model.WQModule;
            WaveModule wavemod = model.WaveModule;
            SedimentModule sedmod = model.SedimentModule;

            switch (parId)
            {
                case Parameters.SGZBottom:
                    // Both scale and offset are truncated to int before use: KL 4 with scale 1.9
                    // and offset 2.6 gives 4 * 1 + 2 = 6.
                    cell.KL = cell.KL * (int)scale + (int)offset;
                    data[cellindex] = cell.KL;
                    break;
                case Parameters.BotRough:
                    {
                        cell.Rough = cell.Rough * scale + offset;
                        data[cellindex] = cell.Rough;
                    }
                    break;
                case Parameters.Bottom_Elevation:
                    {
                        // The bed elevation is scaled while depth is kept, and the pair is
                        // committed through UpdateBottomDepth with HOFF.
                        cell.UpdateBottomDepth((float)(cell.BELV * scale + offset), cell.Depth, model.HOFF);
                        data[cellindex] = cell.BELV;
                    }
                    break;
                case Parameters.WaterDepth:
                    {
                        // Depth is assigned directly and then passed with the unchanged bed
                        // elevation to UpdateBottomDepth.
                        cell.Depth = cell.Depth * scale + offset;
                        cell.UpdateBottomDepth(cell.BELV, cell.Depth, model.HOFF);
                        data[cellindex] = cell.Depth;
                    }
                    break;
                case Parameters.WaterElevation:
                    {
                        // Water elevation is scaled as a whole and turned back into depth. BELV 10
                        // and Depth 2 give 12, an offset of 0.5 gives 12.5, and the depth becomes
                        // 2.5. data gets the scaled elevation.
                        float v = (float)(cell.BELV + cell.Depth);
                        v = (float)(v * scale + offset);
                        cell.UpdateBottomDepth(cell.BELV, (float)(v - cell.BELV), model.HOFF);
                        data[cellindex] = v;
                    }
                    break;
                case Parameters.VegClass:
                    {
                        // The result is truncated to int and accepted from 0 up to the vegetation
                        // class count inclusive. Anything outside that range shows a message and
                        // leaves Veg and data unchanged.
                        int nv = (int)(cell.Veg * scale + offset);
                        if (nv < 0 || nv > model.HydroModule.VegClasses.Count) { MessageBox.Show("Validation not yet specified!"); return; }
                        cell.Veg = nv;
                        data[cellindex] = nv;
                    }
                    break;
                // Concentration arrays of shape [class][cell][layer] go to the three-level
                // ScaleUpdateCellValue, which handles the class and layer choice.
                case Parameters.Salinity:
                    ScaleUpdateCellValue(cell, scale, offset, layer, model.SaltModule.IC, data);
                    break;
                case Parameters.Temperature:
                    ScaleUpdateCellValue(cell, scale, offset, layer, model.TempModule.IC, data);
                    break;
                case Parameters.Dye:
                    ScaleUpdateCellValue(cell, scale, offset, layer, model.DyeModule.IC, data);
                    break;
                case Parameters.Toxics:
                    ScaleUpdateCellValue(cell, scale, offset, layer, model.ToxicModule.ToxWC, data);
                    break;
                case Parameters.SFL:
                    ScaleUpdateCellValue(cell, scale, offset, layer, model.SFLModule.IC, data);
                    break;
                case Parameters.SED:
                case Parameters.SND:
                    ScaleUpdateCellValue(cell, scale, offset, layer, sedmod.IC, data);
                    break;
                // These arrays are used only when RPEM is present; otherwise the call returns
                // without change.
                case Parameters.RP_Detritus:
                    if (model.WQModule.RPEM == null) return;
                    ScaleUpdateCellValue(cell, scale, offset, layer, model.WQModule.RPEM.RP_Detritus, data);
                    break;
                case Parameters.RP_Epiphyte:
                    if (model.WQModule.RPEM == null) return;
                    ScaleUpdateCellValue(cell, scale, offset, layer, model.WQModule.RPEM.RP_Epiphyte, data);
                    break;
                case Parameters.RP_Root:
                    if (model.WQModule.RPEM == null) return;
                    ScaleUpdateCellValue(cell, scale, offset, layer, model.WQModule.RPEM.RP_Root, data);
                    break;
                case Parameters.RP_Shoot:
                    if (model.WQModule.RPEM == null) return;
                    ScaleUpdateCellValue(cell, scale, offset, layer, model.WQModule.RPEM.RP_Shoot, data);
                    break;
                // Each diagenesis variable has a fixed base slot in the SD array: 0, 3, 6, 9, 12
                // and 15 for the first six, then 18 to 38 for the rest as listed. The class and
                // layer picks are added to that slot.
                case Parameters.SD_SMPON:
                    ScaleSedimentDiagenesisValue(cell, scale, offset, 0, layer, data);
                    break;
                case Parameters.SD_SMPOP:
                    ScaleSedimentDiagenesisValue(cell, scale, offset, 3, layer, data);
                    break;
                case Parameters.SD_SMPOC:
                    ScaleSedimentDiagenesisValue(cell, scale, offset, 6, layer, data);
                    break;
                case Parameters.SD_SMDFN:
                    ScaleSedimentDiagenesisValue(cell, scale, offset, 9, layer, data);
                    break;
                case Parameters.SD_SMDFP:
                    ScaleSedimentDiagenesisValue(cell, scale, offset, 12, layer, data);
                    break;
                case Parameters.SD_SMDFC:
                    ScaleSedimentDiagenesisValue(cell, scale, offset, 15, layer, data);
                    break;
                case Parameters.SD_SM_NH4:
                    ScaleSedimentDiagenesisValue(cell, scale, offset, 18, layer, data);
                    break;
                case Parameters.SD_SM_NO3:
                    ScaleSedimentDiagenesisValue(cell, scale, offset, 20, layer, data);
                    break;
                case Parameters.SD_SM_PO4:
                    ScaleSedimentDiagenesisValue(cell, scale, offset, 22, layer, data);
                    break;
                case Parameters.SD_SM_H2S:
                    ScaleSedimentDiagenesisValue(cell, scale, offset, 24, layer, data);
                    break;
                case Parameters.SD_SM_SI:
                    ScaleSedimentDiagenesisValue(cell, scale, offset, 26, layer, data);
                    break;
                case Parameters.SD_SM_SOD:
                    ScaleSedimentDiagenesisValue(cell, scale, offset, 31, layer, data);
                    break;
                case Parameters.SD_SMBST:
                    ScaleSedimentDiagenesisValue(cell, scale, offset, 29, layer, data);
                    break;
                case Parameters.SD_SMT:
                    ScaleSedimentDiagenesisValue(cell, scale, offset, 30, layer, data);
                    break;
                case Parameters.SD_WQBFNH4:
                    ScaleSedimentDiagenesisValue(cell, scale, offset, 33, layer, data);
                    break;
                case Parameters.SD_WQBFNO3:
                    ScaleSedimentDiagenesisValue(cell, scale, offset, 34, layer, data);
                    break;
                case Parameters.SD_WQBFO2:
                    ScaleSedimentDiagenesisValue(cell, scale, offset, 35, layer, data);
                    break;
                case Parameters.SD_WQBFCOD:
                    ScaleSedimentDiagenesisValue(cell, scale, offset, 36, layer, data);
                    break;
                case Parameters.SD_WQBFPO4D:
                    ScaleSedimentDiagenesisValue(cell, scale, offset, 37, layer, data);
                    break;
                case Parameters.SD_WQBFSAD:
                    ScaleSedimentDiagenesisValue(cell, scale, offset, 38, layer, data);
                    break;
                // The zone array is scaled only when it is present.
                case Parameters.SD_Zone:
                    if (model.WQModule.SD.WQSedZn == null) return;
                    ScaleUpdateCellValue(cell, scale, offset, layer, model.WQModule.SD.WQSedZn, data);
                    break;
                // Bottom flux values use slots 0 to 5 of WQC47, from SF_PO4 at 0 to SF_SOD at 5,
                // and change only when IWQBEN is 0.
                case Parameters.SF_SOD:
                    ScaleSedimentDiagenesisBottomValue(cell, scale, offset, 5, model, data);
                    break;
                case Parameters.SF_COD:
                    ScaleSedimentDiagenesisBottomValue(cell, scale, offset, 4, model, data);
                    break;
                case Parameters.SF_SAD:
                    ScaleSedimentDiagenesisBottomValue(cell, scale, offset, 3, model, data);
                    break;
                case Parameters.SF_NO3:
                    ScaleSedimentDiagenesisBottomValue(cell, scale, offset, 2, model, data);
                    break;
                case Parameters.SF_NH4:
                    ScaleSedimentDiagenesisBottomValue(cell, scale, offset, 1, model, data);
                    break;
                case Parameters.SF_PO4:
                    ScaleSedimentDiagenesisBottomValue(cell, scale, offset, 0, model, data);
                    break;
                // Two-level bed arrays, indexed [cell][layer], scale only the selected layer; bed
                // mass, fraction and toxics go to the three-level overload.
                case Parameters.Bed_Thick:
                    ScaleUpdateCellValue(cell, scale, offset, layer, sedmod.ThicknessIC, data);
                    break;
                case Parameters.Bed_WetDensity:
                    ScaleUpdateCellValue(cell, scale, offset, layer, sedmod.WetDensityIC, data);
                    break;
                case Parameters.Bed_Mass:
                    ScaleUpdateCellValue(cell, scale, offset, layer, sedmod.MassIC, data);
                    break;
                case Parameters.Bed_Frac:
                    ScaleUpdateCellValue(cell, scale, offset, layer, sedmod.FractionIC, data);
                    break;
                case Parameters.Bed_Porosity:
                    ScaleUpdateCellValue(cell, scale, offset, layer, sedmod.PorosityIC, data);
                    break;
                case Parameters.Bed_Toxics:
                    ScaleUpdateCellValue(cell, scale, offset, layer, model.ToxicModule.BedToxicIC, data);
                    break;
                case Parameters.Bed_CoreZone:
                    {
                        // The core number is truncated to int and accepted from 0 up to the number
                        // of cores inclusive. Outside that range a message is shown and nothing
                        // changes.
                        int nv = (int)(model.SedZLJ.LCORENO[cellindex] * scale + offset);
                        if (nv < 0 || nv > model.SedZLJ.Cores.Length) { MessageBox.Show("Validation not yet specified!"); return; }
                        model.SedZLJ.LCORENO[cellindex] = nv;
                        data[cellindex] = nv;
                    }
                    break;
                case Parameters.Thermal_Thick:
                    {
                        // Thermal thickness is scaled only when its array exists.
                        if (model.AtmModule.TBedThk == null) return;
                        model.AtmModule.TBedThk[cellindex] = model.AtmModule.TBedThk[cellindex] * scale + offset;
                        data[cellindex] = model.AtmModule.TBedThk[cellindex];
                    }
                    break;
                // The same fixed IC indices as in UpdateCell select each constituent, 1 for WQ_CHC
                // through 21 for WQ_FCB.
                case Parameters.WQ_CHC:
                    ScaleUpdateCellValue(cell, scale, offset, layer, wqmod.IC[1], data);
                    break;
                case Parameters.WQ_CHD:
                    ScaleUpdateCellValue(cell, scale, offset, layer, wqmod.IC[2], data);
                    break;
                case Parameters.WQ_CHG:
                    ScaleUpdateCellValue(cell, scale, offset, layer, wqmod.IC[3], data);
                    break;
                case Parameters.WQ_ROC:
                    ScaleUpdateCellValue(cell, scale, offset, layer, wqmod.IC[4], data);
                    break;
                case Parameters.WQ_LOC:
                    ScaleUpdateCellValue(cell, scale, offset, layer, wqmod.IC[5], data);
                    break;
                case Parameters.WQ_DOC:
                    ScaleUpdateCellValue(cell, scale, offset, layer, wqmod.IC[6], data);
                    break;
                case Parameters.WQ_ROP:
                    ScaleUpdateCellValue(cell, scale, offset, layer, wqmod.IC[7], data);
                    break;
                case Parameters.WQ_LOP:
                    ScaleUpdateCellValue(cell, scale, offset, layer, wqmod.IC[8], data);
                    break;
                case Parameters.WQ_DOP:
                    ScaleUpdateCellValue(cell, scale, offset, layer, wqmod.IC[9], data);
                    break;
                case Parameters.WQ_P4D:
                    ScaleUpdateCellValue(cell, scale, offset, layer, wqmod.IC[10], data);
                    break;
                case Parameters.WQ_RON:
                    ScaleUpdateCellValue(cell, scale, offset, layer, wqmod.IC[11], data);
                    break;
                case Parameters.WQ_LON:
                    ScaleUpdateCellValue(cell, scale, offset, layer, wqmod.IC[12], data);
                    break;
                case Parameters.WQ_DON:
                    ScaleUpdateCellValue(cell, scale, offset, layer, wqmod.IC[13], data);
                    break;
                case Parameters.WQ_NHX:
                    ScaleUpdateCellValue(cell, scale, offset, layer, wqmod.IC[14], data);
                    break;
                case Parameters.WQ_NOX:
                    ScaleUpdateCellValue(cell, scale, offset, layer, wqmod.IC[15], data);
                    break;
                case Parameters.WQ_SUU:
                    ScaleUpdateCellValue(cell, scale, offset, layer, wqmod.IC[16], data);
                    break;
                case Parameters.WQ_SAA:
                    ScaleUpdateCellValue(cell, scale, offset, layer, wqmod.IC[17], data);
                    break;
                case Parameters.WQ_COD:
                    ScaleUpdateCellValue(cell, scale, offset, layer, wqmod.IC[18], data);
                    break;
                case Parameters.WQ_DOX:
                    ScaleUpdateCellValue(cell, scale, offset, layer, wqmod.IC[19], data);
                    break;
                case Parameters.WQ_TAM:
                    ScaleUpdateCellValue(cell, scale, offset, layer, wqmod.IC[20], data);
                    break;
                case Parameters.WQ_FCB:
                    ScaleUpdateCellValue(cell, scale, offset, layer, wqmod.IC[21], data);
                    break;
                // Wave arrays are scaled in their first set only, at element [0][cell].
                case Parameters.WaveDirection:
                    {
                        wavemod.Direction[0][cellindex] = wavemod.Direction[0][cellindex] * scale + offset;
                        data[cellindex] = wavemod.Direction[0][cellindex];
                    }
                    break;
                case Parameters.WaveDiss:
                    {
                        wavemod.Dissipation[0][cellindex] = wavemod.Dissipation[0][cellindex] * scale + offset;
                        data[cellindex] = wavemod.Dissipation[0][cellindex];
                    }
                    break;
                case Parameters.WaveHeight:
                    {
                        wavemod.Height[0][cellindex] = wavemod.Height[0][cellindex] * scale + offset;
                        data[cellindex] = wavemod.Height[0][cellindex];
                    }
                    break;
                case Parameters.WaveSxx:
                    {
                        wavemod.Sxx[0][cellindex] = wavemod.Sxx[0][cellindex] * scale + offset;
                        data[cellindex] = wavemod.Sxx[0][cellindex];
                    }
                    break;
                case Parameters.WaveSxy:
                    {
                        wavemod.Sxy[0][cellindex] = wavemod.Sxy[0][cellindex] * scale + offset;
                        data[cellindex] = wavemod.Sxy[0][cellindex];
                    }
                    break;
                case Parameters.WaveSyy:
                    {
                        wavemod.Syy[0][cellindex] = wavemod.Syy[0][cellindex] * scale + offset;
                        data[cellindex] = wavemod.Syy[0][cellindex];
                    }
                    break;
                case Parameters.WaveLength:
                    {
                        wavemod.Length[0][cellindex] = wavemod.Length[0][cellindex] * scale + offset;
                        data[cellindex] = wavemod.Length[0][cellindex];
                    }
                    break;
                case Parameters.WavePeriod:
                    {
                        wavemod.Period[0][cellindex] = wavemod.Period[0][cellindex] * scale + offset;
                        data[cellindex] = wavemod.Period[0][cellindex];
                    }
                    break;
                case Parameters.WaveCell:
                    {
                        if (model.WaveModule.WaveCells == null) return;

                        // The wave cell flag ignores scale and the current value: it becomes true
                        // when offset is positive, and data shows 1 or 0.
                        model.WaveModule.WaveCells[cellindex] = offset > 0;
                        data[cellindex] = model.WaveModule.WaveCells[cellindex] ? 1 : 0;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Method used to read the sediment diagenesis rows back into the model.
        /// </summary>
        private void UpdateSedimentDiagenesisRows(int cellIndex, Model mod, DataGridView table, float[] data, EE_Surface layer)
        {
            // These are the same guards as in AddSedimentDiagenesisRows; when any of them fails,
            // nothing is read.
            WaterQualityModule wqm = mod.WQModule;
            if (wqm == null) return;

            SedimentDiagenesisModule sd = wqm.SD;
            if (sd == null) return;
            if (wqm.IWQBEN != 2) return;

            // Rows are read at fixed offsets 1 to 3 after the fixed rows, in the order they were
            // added, each with the current value as the parse helper's second argument.
            sd.IBENMAP[0][cellIndex] = Utilities.ParseInt(table.Rows[rowFirstKeepRow + 1].Cells[1].Value.ToString(), sd.IBENMAP[0][cellIndex]);
            sd.IBENMAP[1][cellIndex] = Utilities.ParseInt(table.Rows[rowFirstKeepRow + 2].Cells[1].Value.ToString(), sd.IBENMAP[1][cellIndex]);
            sd.XBENMUD[cellIndex] = Utilities.ParseFlt(table.Rows[rowFirstKeepRow + 3].Cells[1].Value.ToString(), sd.XBENMUD[cellIndex]);

            // The display array gets whichever of the three values the layer shows; other
            // parameters leave data alone.
            if (layer.Parameter.ID == Parameters.SF_Mud)
            {
                data[cellIndex] = sd.IBENMAP[0][cellIndex];
                return;
            }
            if (layer.Parameter.ID == Parameters.SF_Sand)
            {
                data[cellIndex] = sd.IBENMAP[1][cellIndex];
                return;
            }
            if (layer.Parameter.ID == Parameters.SF_PercentMud)
            {
                data[cellIndex] = sd.XBENMUD[cellIndex];
            }
        }

        /// <summary>
        /// Method used to read the wave rows back into the model.
        /// </summary>
        private void UpdateWaveRows(int cellIndex, Model mod, DataGridView table, float[] data, EE_Surface layer)
        {
            // The six wave rows are read at offsets 1 to 6 in the order AddWaveParameterRows wrote
            // them, each into the first set of the wave arrays.
            WaveModule wave = mod.WaveModule;

            wave.Height[0][cellIndex] = Utilities.ParseFlt(table.Rows[rowFirstKeepRow + 1].Cells[1].Value.ToString(), wave.Height[0][cellIndex]);
            wave.Sxx[0][cellIndex] = Utilities.ParseFlt(table.Rows[rowFirstKeepRow + 2].Cells[1].Value.ToString(), wave.Sxx[0][cellIndex]);
            wave.Syy[0][cellIndex] = Utilities.ParseFlt(table.Rows[rowFirstKeepRow + 3].Cells[1].Value.ToString(), wave.Syy[0][cellIndex]);
            wave.Sxy[0][cellIndex] = Utilities.ParseFlt(table.Rows[rowFirstKeepRow + 4].Cells[1].Value.ToString(), wave.Sxy[0][cellIndex]);
            wave.Dissipation[0][cellIndex] = Utilities.ParseFlt(table.Rows[rowFirstKeepRow + 5].Cells[1].Value.ToString(), wave.Dissipation[0][cellIndex]);
            wave.Direction[0][cellIndex] = Utilities.ParseFlt(table.Rows[rowFirstKeepRow + 6].Cells[1].Value.ToString(), wave.Direction[0][cellIndex]);

            // Only the parameter shown updates data. Wave period, length, vector and cell have no
            // branch here, so a table edit leaves their display value unchanged.
            if (layer.Parameter.ID == Parameters.WaveHeight)
            {
                data[cellIndex] = wave.Height[0][cellIndex];
                return;
            }
            if (layer.Parameter.ID == Parameters.WaveSxx)
            {
                data[cellIndex] = wave.Sxx[0][cellIndex];
                return;
            }
            if (layer.Parameter.ID == Parameters.WaveSyy)
            {
                data[cellIndex] = wave.Syy[0][cellIndex];
                return;
            }
            if (layer.Parameter.ID == Parameters.WaveSxy)
            {
                data[cellIndex] = wave.Sxy[0][cellIndex];
                return;
            }
            if (layer.Parameter.ID == Parameters.WaveDiss)
            {
                data[cellIndex] = wave.Dissipation[0][cellIndex];
                return;
            }
            if (layer.Parameter.ID == Parameters.WaveDirection)
            {
                data[cellIndex] = wave.Direction[0][cellIndex];
            }
        }
    }
}
