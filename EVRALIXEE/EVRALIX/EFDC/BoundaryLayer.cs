/*
 * Draws, labels, queries, computes and exports the boundary conditions of a grid model as one map
 * layer. Five kinds of boundary group are read from the model: level, flow, withdrawal/return,
 * structure and jet plume. DrawBcType places a symbol on each group's grid cells, plus a connector
 * line for paired cells, and Draw records that into an OpenGL display list. Static helpers compute
 * flows and water levels at a given time: series interpolation, flow multipliers, structure rating
 * tables and tidal harmonics. These share work arrays only through the model's cell objects, whose
 * PCB/PSB arrays are overwritten on each head calculation. The rest builds the context menu,
 * exports group locations as point, LDB or P2D text, and saves or loads label settings.
 */
using OpenTK;
using OpenTK.Graphics.OpenGL;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Linq;

namespace EVRALIX.EFDC { 
    /// <summary>
    /// Represents a boundary conditions layer along with the data, functions and behaviors associated with it.
    /// </summary>
    /// <remarks>
    /// This typed node represents a boundary conditions layer in EFDC/HEM-3D.
    /// It comprises boundary conditions groups across many types,
    /// including flow, water level, withdraw and return (WR), jet plume and structures.
    /// </remarks>
    public class BoundaryLayer: EFDC_Layer
    {
        /// <summary>
        /// Passed with m_offset to Cell.Center for every symbol and connector position in
        /// DrawBcType.
        /// </summary>
        protected bool m_isBottom;
        /// <summary>
        /// Vertical lift for drawn symbols, set to 0.1 by both constructors. The withdrawal/return
        /// connector also adds it to the upstream cell's SurfaceElevation.
        /// </summary>
        protected float m_offset;

        /// <summary>
        /// Builds a layer with no model, bounds or labels. Draw and GenerateLabels both read
        /// m_model, so a model must be assigned before either runs.
        /// </summary>
        public BoundaryLayer(int id) 
            : base(id)
        {
            m_offset = 0.1f;
            InitContexMenu();
            m_type = LayerType.Grid_Bnd;
        }

        /// <summary>
        /// Builds the layer for a model: it sets bounds from the grid extents, then builds labels
        /// and turns them on.
        /// </summary>
        public BoundaryLayer(int id, Model model) : base(id)
        {
            m_offset = 0.1f;
            InitContexMenu();
            m_type = LayerType.Grid_Bnd;
            base.ID = id;
            m_model = model;
            if (m_model != null)
            {
                // Bounds come from the grid extents, not from the boundary cells, so the layer
                // extent covers the whole model grid.
                base.Bounds.SetLimX(model.Grid.Xmin, model.Grid.Xmax);
                base.Bounds.SetLimY(model.Grid.Ymin, model.Grid.Ymax);
            }
            // GenerateLabels reads m_model's group lists with no null check, so this step needs a
            // non-null model even though the bounds step is guarded.
            GenerateLabels();
            base.IsLabeled = true;
        }

        /// <summary>
        /// generates the labels of all boundary groups.
        /// </summary>
        public void GenerateLabels()
        {
            // Clearing first lets GenerateLabels be called again without duplicate labels.
            m_label_list.Clear();
            m_label_list.Style.Align = DrawAlignment.Center;
            // Labels are appended in this order: flow, level, WR, structure, jet plume. This
            // differs from the order Draw uses for symbols.
            AddToLabels(m_model.BcGroupFlow);
            AddToLabels(m_model.BcGroupLevel);
            AddToLabels(m_model.BcGroupWR);
            AddToLabels(m_model.BcGroupStruct);
            AddToLabels(m_model.BcGroupJet);
        }

        /// <summary>
        /// adds a label at the centroid of each boundary group.
        /// </summary>
        /// <param name="boundaries">boundary groups</param>
        public void AddToLabels(List<BoundaryGroup> boundaries)
        {
            Point3D p;
            foreach (BoundaryGroup bnd in boundaries)
            {
                // A group whose centroid is null gets no label and keeps whatever Tag it had
                // before.
                p = bnd.Centroid;
                if (p != null)
                {
                    TextLabel label = new TextLabel(p.X, p.Y, p.Z, bnd.Name);
                    // The group's Tag links it to its label, so code holding a group can reach the
                    // label it was given.
                    bnd.Tag = label;
                    m_label_list.Add(label);
                }
            }
        }

        /// <summary>
        /// Draws one symbol per boundary cell of every group in the list, in the style chosen by
        /// the group's type. For withdrawal/return, structure and jet plume groups it also draws a
        /// line between the two cells each entry names. Group types not in the switch draw nothing.
        /// </summary>
        public void DrawBcType(Viewer viewer, List<BoundaryGroup> BcType)
        {
            // A transparent line color means the layer draws nothing, not even the connector
            // lines.
            if (m_line.Color == System.Drawing.Color.Transparent) { return; }
            // One SymbolObject is created per group and reused for all its cells; only its Size
            // changes from cell to cell.
            SymbolObject s = null; Cell cell; Cell cell2; Vector3 v, v2;
            foreach (BoundaryGroup bcGroup in BcType)
            {
                BoundaryType bt = bcGroup.Type;
                switch (bt)
                {
                    case BoundaryType.East:
                        s = new SymbolObject(SymbolStyle.East, m_line.Color);
                        s.Outline = m_line;
                        foreach (BcLevelCell b in bcGroup.Cells)
                        {
                            // Level cells are looked up by IBBC/JBBC. A lookup that returns null
                            // skips that cell without drawing.
                            cell = m_model.Grid.Cell(b.IBBC, b.JBBC);
                            if (cell != null)
                            {
                                v = cell.Center(m_isBottom, m_offset);
                                // Symbol size is half the shorter cell side. For example, DX=200
                                // and DY=100 give 0.5*100 = 50.
                                s.Size = 0.5f * (cell.DX < cell.DY ? cell.DX : cell.DY);
                                s.DrawOpenGL(viewer, v);
                            }
                        }
                        break;
                    case BoundaryType.West:
                        s = new SymbolObject(SymbolStyle.West, m_line.Color);
                        // The fixed size of 50 is replaced for each cell inside the loop by half
                        // the shorter cell side.
                        s.Size = 50;
                        s.Outline = m_line;
                        foreach (BcLevelCell b in bcGroup.Cells)
                        {
                            cell = m_model.Grid.Cell(b.IBBC, b.JBBC);
                            if (cell != null)
                            {
                                v = cell.Center(m_isBottom, m_offset);
                                s.Size = 0.5f * (cell.DX < cell.DY ? cell.DX : cell.DY);
                                s.DrawOpenGL(viewer, v);
                            }
                        }
                        break;
                    case BoundaryType.North:
                        s = new SymbolObject(SymbolStyle.North, m_line.Color);
                        s.Size = 50;
                        s.Outline = m_line;
                        foreach (BcLevelCell b in bcGroup.Cells)
                        {
                            cell = m_model.Grid.Cell(b.IBBC, b.JBBC);
                            if (cell != null)
                            {
                                v = cell.Center(m_isBottom, m_offset);
                                s.Size = 0.5f * (cell.DX < cell.DY ? cell.DX : cell.DY);
                                s.DrawOpenGL(viewer, v);
                            }
                        }
                        break;

                    case BoundaryType.South:
                        s = new SymbolObject(SymbolStyle.South, m_line.Color);
                        s.Size = 50;
                        s.Outline = m_line;
                        foreach (BcLevelCell b in bcGroup.Cells)
                        {
                            cell = m_model.Grid.Cell(b.IBBC, b.JBBC);
                            if (cell != null)
                            {
                                v = cell.Center(m_isBottom, m_offset);
                                s.Size = 0.5f * (cell.DX < cell.DY ? cell.DX : cell.DY);
                                s.DrawOpenGL(viewer, v);
                            }
                        }
                        break;

                    case BoundaryType.Flow:
                        s = new SymbolObject(SymbolStyle.Flow, m_line.Color);
                        s.Size = 50;
                        s.Outline = m_line;
                        // Flow group cells are read as BcFlowCell, and their symbol sits at the
                        // IQS/JQS cell.
                        foreach (BcFlowCell b in bcGroup.Cells)
                        {
                            cell = m_model.Grid.Cell(b.IQS, b.JQS);
                            if (cell != null)
                            {
                                v = cell.Center(m_isBottom, m_offset);
                                s.Size = 0.5f * (cell.DX < cell.DY ? cell.DX : cell.DY);
                                s.DrawOpenGL(viewer, v);
                            }
                        }
                        break;
                    case BoundaryType.WR:
                        s = new SymbolObject(SymbolStyle.WithdrawalReturn, m_line.Color);
                        s.Size = 50;
                        s.Outline = m_line;
                        foreach (BcWRCell b in bcGroup.Cells)
                        {
                            // The symbol goes on the upstream (IWRU/JWRU) cell. The connector is
                            // drawn only when that cell exists.
                            cell = m_model.Grid.Cell(b.IWRU, b.JWRU);
                            if (cell != null)
                            {
                                v = cell.Center(m_isBottom, m_offset);
                                s.Size = 0.5f * (cell.DX < cell.DY ? cell.DX : cell.DY);
                                s.DrawOpenGL(viewer, v);
                                // The downstream (IWRD/JWRD) cell sets the far end of the
                                // connector. The connector is skipped if that lookup gives null.
                                cell2 = m_model.Grid.Cell(b.IWRD, b.JWRD);
                                if (cell2 != null)
                                {
                                    v2 = cell2.Center(m_isBottom, m_offset);
                                    // Both vertices use the upstream cell's SurfaceElevation plus
                                    // m_offset, so the connector is level at the upstream surface
                                    // height.
                                    GL.Begin(PrimitiveType.Lines);
                                    viewer.Vertex(cell.Xc, cell.Yc, cell.SurfaceElevation + m_offset);
                                    viewer.Vertex(cell2.Xc, cell2.Yc, cell.SurfaceElevation + m_offset);
                                    GL.End();
                                }
                            }
                        }
                        break;
                    case BoundaryType.Struct:
                        s = new SymbolObject(SymbolStyle.Structure, m_line.Color);
                        s.Size = 50;
                        s.Outline = m_line;
                        foreach (BcStructCell b in bcGroup.Cells)
                        {
                            cell = m_model.Grid.Cell(b.IQCTLU, b.JQCTLU);
                            if (cell != null)
                            {
                                v = cell.Center(m_isBottom, m_offset);
                                s.Size = 0.5f * (cell.DX < cell.DY ? cell.DX : cell.DY);
                                s.DrawOpenGL(viewer, v);
                                cell2 = m_model.Grid.Cell(b.IQCTLD, b.JQCTLD);
                                if (cell2 != null)
                                {
                                    v2 = cell2.Center(m_isBottom, m_offset);
                                    GL.Begin(PrimitiveType.Lines);
                                    // The structure connector runs from the upstream control cell
                                    // to the downstream one, each end at the Z of its own cell
                                    // center.
                                    viewer.Vertex(cell.Xc, cell.Yc, v.Z);
                                    viewer.Vertex(cell2.Xc, cell2.Yc, v2.Z);
                                    GL.End();
                                }
                            }
                        }
                        break;
                    case BoundaryType.JetPlume:
                        s = new SymbolObject(SymbolStyle.JetPlume, m_line.Color);
                        s.Size = 50;
                        s.Outline = m_line;
                        foreach (BcJetPlumeCell b in bcGroup.Cells)
                        {
                            // For jet plumes the symbol sits on the IQJP/JQJP cell, and the line
                            // runs back to the IUPJP/JUPJP cell when that cell exists.
                            cell2 = m_model.Grid.Cell(b.IQJP, b.JQJP);
                            if (cell2 != null)
                            {
                                v2 = cell2.Center(m_isBottom, m_offset);
                                s.Size = 0.5f * (cell2.DX < cell2.DY ? cell2.DX : cell2.DY);
                                s.DrawOpenGL(viewer, v2);
                                cell = m_model.Grid.Cell(b.IUPJP, b.JUPJP);
                                if (cell != null)
                                {
                                    v = cell.Center(m_isBottom, m_offset);
                                    GL.Begin(PrimitiveType.Lines);
                                    viewer.Vertex(cell.Xc, cell.Yc, v.Z);
                                    viewer.Vertex(cell2.Xc, cell2.Yc, v2.Z);
                                    GL.End();
                                }
                            }
                        }
                        break;
                }
            }
        }

        
        /// <summary>
        /// Draws symbols through a display list compiled once and then replayed, and draws labels
        /// separately on every call.
        /// </summary>
        public override void Draw(Viewer viewer)
        {
            if (!m_visible ) { return; }
            
            // A non-positive m_gl_id means no list has been compiled yet, so the geometry is
            // issued again.
            if (m_gl_id <= 0)
            {
                // While the viewer animates, no list is begun, so the GL calls below go directly
                // to the current frame.
                if (!viewer.IsAnimate) base.BeginDisplayList();

                // The lighting state is saved before lighting is disabled, so it can be turned
                // back on afterwards.
                bool lightOn = Light.LightOn;

                GL.Disable(EnableCap.Texture2D);
                GL.Disable(EnableCap.Lighting);

                GL.Color3(m_line.Color);
                GL.LineWidth(m_line.Width);
                // Groups are drawn in this order: level, flow, WR, structure, jet. Later groups
                // draw over earlier ones where cells coincide.
                DrawBcType(viewer, m_model.BcGroupLevel);
                DrawBcType(viewer, m_model.BcGroupFlow);
                DrawBcType(viewer, m_model.BcGroupWR);
                DrawBcType(viewer, m_model.BcGroupStruct);
                DrawBcType(viewer, m_model.BcGroupJet);
                GL.LineWidth(1.0f);
                // Lighting is switched back on only when it was on before; otherwise it stays off.
                if (lightOn) { Light.LightOn = true; }
                if (!viewer.IsAnimate) EndDisplayList();
            }
            // The list is called even on frames where it was just compiled, so the compile step
            // itself need not draw.
            base.CallDisplayList();

            // Labels are drawn outside the display list, so label changes show without recompiling
            // it.
            if (base.IsLabeled)  m_label_list.Draw(viewer, m_isView3D);
        }

        /// <summary>
        /// Forwards to Draw with the 3D view as the viewer. The selectionMode argument is not read
        /// here.
        /// </summary>
        public override void Draw3D(View3D viewer, bool selectionMode = false)
        {
            Draw(viewer);
             
        }
        /// <summary>
        /// gets the object at the point in the grid cell if any.
        /// </summary>
        /// <param name="point">Point3D position</param>
        /// <param name="tolerance">search tolerance</param>
        public override object GetGridCellAtPoint(Point3D point,float tolerance)
        {
            // The base lookup runs first. Labels are searched only when it finds nothing and
            // labels are turned on.
            object obj = base.GetGridCellAtPoint(point, tolerance);
            if (obj == null && m_label_list != null && this.IsLabeled)
            {
                return m_label_list.GetObjectAtPoint(point, tolerance);
            }
            return obj;
        }

        /// <summary>
        /// Returns the first boundary cell, not the group, whose indices match the column and row.
        /// The search runs level, flow, WR, structure, then jet. Returns null when nothing matches.
        /// </summary>
        public object GetElementAtCell(int col, int row)
        {
            foreach (BoundaryGroup bcGroup in m_model.BcGroupLevel)
            {
                foreach (BcLevelCell b in bcGroup.Cells)
                {
                    if (b.IBBC == col && b.JBBC == row) { return b; }
                }
            }
            foreach (BoundaryGroup bcGroup in m_model.BcGroupFlow)
            {
                foreach (BcFlowCell b in bcGroup.Cells)
                {
                    if (b.IQS == col && b.JQS == row) { return b; }
                }
            }
            foreach (BoundaryGroup bcGroup in m_model.BcGroupWR)
            {
                foreach (BcWRCell b in bcGroup.Cells)
                {
                    // Withdrawal/return, structure and jet entries match on either of their two
                    // cells, so a click on the downstream cell also finds the entry.
                    if (b.IWRU == col && b.JWRU == row ||
                        b.IWRD == col && b.JWRD == row) 
                    { return b; }
                }
            }
            foreach (BoundaryGroup bcGroup in m_model.BcGroupStruct)
            {
                foreach (BcStructCell b in bcGroup.Cells)
                {
                    if (b.IQCTLU == col && b.JQCTLU == row ||
                        b.IQCTLD == col && b.JQCTLD == row)
                    { return b; }
                }
            }
            foreach (BoundaryGroup bcGroup in m_model.BcGroupJet)
            {
                foreach (BcJetPlumeCell b in bcGroup.Cells)
                {
                    if (b.IQJP == col && b.JQJP == row ||
                        b.IUPJP == col && b.JUPJP == row)
                    { return b; }
                }
            }
            return null;
        }
        
        /// <summary>
        /// Computes the group's total flow at the given time and fills Qk with one row per cell, in
        /// group order, and one column per vertical layer. Flow, WR and jet plume groups are
        /// handled. Any other type leaves Qk at its resized state and returns 0.
        /// </summary>
        public static double GetBC_Flow(Model model, BoundaryGroup bcGroup, double time,
            out double[][] Qk, int startIdx = 0, double HDP = -999.0)
        {
            double qtot = 0;
            double Qci = 0;
            double qtotal = 0;
            double rqsmul = 0;
            int k1 = 0;
            int i1 = 0;
            Qk = null;
            // Qk is rebuilt on every call with rows equal to the group's cell count and KC
            // columns, so row i1 lines up with the i1-th cell.
            ArrayResize.Resize2D(ref Qk, bcGroup.Cells.Count, model.Grid.KC);
            switch (bcGroup.Type)
            {
                case BoundaryType.Flow:
                    foreach (BcFlowCell b in bcGroup.Cells)
                    {
                        qtot = 0;
                        // A flow cell with IQSERQ of 0 or less adds neither a base profile nor a
                        // series; only its QSSE is added to the total.
                        if (b.IQSERQ > 0)
                        {
                            Cell cell = model.Grid.Cell(b.IQS, b.JQS);
                            // For a GVC model, layers start at the cell's KL; otherwise all layers
                            // from 0 are filled.
                            if (model.IsEFDC_GVC) { k1 = cell.KL; }
                            else { k1 = 0; }
                            rqsmul = RQSMUL(bcGroup, cell);
                            // IQSERQ is 1-based; subtracting one indexes model.QSER.
                            int p = b.IQSERQ - 1;
                            for (int i = k1; i < model.Grid.KC; i++)
                            {
                                // The constant QSSE is spread over the layers by DZC times ZScale.
                                // For example, QSSE=10, two layers with DZC 0.5 and ZScale 1 give
                                // 5 per layer. This per-layer split does not enter qtot.
                                Qk[i1][i] = b.QSSE * model.Grid.DZC[i] * cell.ZScale;
                            }
                            if (p >= model.QSER.Count) { p = -1; }
                            if (p >= 0)
                            {
                                FlowDataSeries can = model.QSER[p];
                                qtot = 0;
                                // The search finds the first series time at or after the requested
                                // time, starting from startIdx.
                                for (int i = startIdx; i < can.Times.Length; i++)
                                {
                                    // A QSFACTOR of 0 or less disables the series for this cell.
                                    if (time <= can.Times[i] && b.QSFACTOR > 0)
                                    {
                                        // Qk: Q per vertical layer
                                        for (int k = k1; k < model.Grid.KC; k++)
                                        {
                                            // When the match is the first time point, the first
                                            // interval is used. Otherwise the interval ending at
                                            // the match is used. For example, times 0,10,20 and
                                            // time 15 match i=2 and interpolate between 10 and 20.
                                            if (i == 0)
                                            {
                                                Qci = Interpolation2D.Interpolate_Linear(time, can.Times[i], can.Values[i, k],
                                                    can.Times[i + 1], can.Values[i + 1, k]);
                                            }
                                            else // Next in time series
                                            {
                                                Qci = Interpolation2D.Interpolate_Linear(time, can.Times[i - 1], can.Values[i - 1, k],
                                                    can.Times[i], can.Values[i, k]);
                                            }

                                            // The interpolated value is scaled by the group
                                            // multiplier from RQSMUL and by the cell's QSFACTOR
                                            // before it is summed.
                                            Qci *= rqsmul * b.QSFACTOR;
                                            // Interpolates the linear between time series
                                            qtot += Qci;
                                            Qk[i1][k] += Qci;
                                        }
                                        // startIdx is a local copy of the argument. Moving it here
                                        // makes the search for later cells in this call begin at
                                        // this index.
                                        startIdx = i;
                                        break;
                                    }
                                }
                            }
                        }
                        // qtot carries the interpolated series sum, then QSSE is added once per
                        // cell. qtot is reset at the start of each cell.
                        qtot += b.QSSE;
                        qtotal += qtot;
                        // i1 is the row in Qk for this cell and advances after each cell.
                        i1++;
                    }
                    break;
                
                case BoundaryType.WR:
                    foreach (BcWRCell b in bcGroup.Cells)
                    {
                        qtot = 0;
                        // Layer range and series come from the upstream withdrawal cell. In a GVC
                        // model the first layer index is KL-1.
                        Cell cell = model.Grid.Cell(b.IWRU, b.JWRU);
                        if (model.IsEFDC_GVC) { k1 = cell.KL - 1; }
                        else { k1 = 0; }
                        rqsmul = 1;

                        // NQW_RQ is 1-based. An index past the end of QWRSR is set to -1, so no
                        // series is used.
                        int j = b.NQW_RQ - 1;
                        if (j >= model.QWRSR.Count) { j = -1; }
                        for (int k = k1; k < model.Grid.KC; k++)
                        {
                            // Only layer KWRU-1 receives the constant QWRE. If that layer is below
                            // k1, or past KC, no layer of the row is set.
                            if (b.KWRU - 1 == k) { Qk[i1][k] = b.QWRE; }
                        }
                        if (j >= 0)
                        {
                            WithdrawlReturnDataSeries can = model.QWRSR[j];
                            // The loop stops one short of the last time so that i+1 stays in
                            // range. A series with a single time point is never matched.
                            for (int i = startIdx; i < can.Times.Length - 1; i++)
                            {
                                if (time <= can.Times[i])
                                {
                                    for (int k = k1; k < model.Grid.KC; k++)
                                    {
                                        if (b.KWRU - 1 == k)
                                        {
                                            // Only column 0 of the withdrawal/return series is
                                            // read, and the value goes to layer KWRU-1 alone.
                                            Qci = Interpolation2D.Interpolate_Linear(time, can.Times[i], can.Values[i, 0],
                                                can.Times[i + 1], can.Values[i + 1, 0]);
                                            // Interpolates the linear between time series

                                            Qci *= rqsmul;
                                            qtot += Qci;

                                            Qk[i1][k] += Qci;
                                        }

                                    }
                                    startIdx = i;
                                    break;
                                }
                            }
                        }
                        qtot += b.QWRE;
                        qtotal += qtot;
                        i1++;
                    }
                    break;
                
                case BoundaryType.JetPlume:
                    foreach (BcJetPlumeCell b in bcGroup.Cells)
                    {
                        qtot = 0;
                        // A jet cell with QQJP of 0 or less skips both series; only QQJP is added.
                        if (b.QQJP > 0)
                        {
                            Cell cell = model.Grid.Cell(b.IUPJP, b.JUPJP);
                            if (model.IsEFDC_GVC) { k1 = cell.KL; }
                            else { k1 = 0; }
                            rqsmul = RQSMUL(bcGroup, cell);

                            int j = b.NQSERJP - 1;
                            // If NQSERJP gives a usable index, the per-layer flow series is read.
                            // Otherwise the withdrawal/return series named by NQWRSERJP is tried.
                            if (j >= 0 && j <= model.NQSER)
                            {
                                FlowDataSeries can = model.QSER[j];
                                for (int i = startIdx; i < can.Times.Length - 1; i++)
                                {
                                    if (time <= can.Times[i])
                                    {
                                        for (int k = k1; k < model.Grid.KC; k++)
                                        {
                                            Qci = Interpolation2D.Interpolate_Linear(time, can.Times[i], can.Values[i, k],
                                                can.Times[i + 1], can.Values[i + 1, k]);
                                            // Interpolates the linear between time series

                                            Qci *= rqsmul;
                                            qtot += Qci;

                                            Qk[i1][k] += Qci;
                                        }
                                        startIdx = i;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // The fallback series is indexed from NQWRSERJP, also 1-based, and
                                // is checked against NQWRSR.
                                j = b.NQWRSERJP - 1;
                                WithdrawlReturnDataSeries can = null;
                                if (j >= 0 && j <= model.NQWRSR)
                                {
                                    can = model.QWRSR[j];
                                }
                                // With no usable series of either kind, the series is skipped and
                                // only this cell's QQJP counts.
                                if (can != null)
                                for (int i = startIdx; i < can.Times.Length - 1; i++)
                                {
                                    if (time <= can.Times[i])
                                    {
                                        for (int k = k1; k < model.Grid.KC; k++)
                                        {
                                            // The same column-0 value is added to every layer from
                                            // k1 up, so qtot counts it once per layer. For
                                            // example, 3 layers and a value of 2 add 6.
                                            Qci = Interpolation2D.Interpolate_Linear(time, can.Times[i], can.Values[i, 0],
                                                can.Times[i + 1], can.Values[i + 1, 0]);
                                            // Interpolates the linear between time series

                                            Qci *= rqsmul;
                                            qtot += Qci;

                                            Qk[i1][k] += Qci;
                                        }
                                        startIdx = i;
                                        break;
                                    }
                                }
                            }
                        }
                        qtot += b.QQJP;
                        qtotal += qtot;
                        i1++;
                    }
                    break;
            }
            // Returns the sum over all cells. Each cell contributes its interpolated total plus
            // its constant term.
            return qtotal;
        }

        /// <summary>
        /// gets the flow multiplier of a grid cell for the boundary group.
        /// </summary>
        /// <param name="bcGroup">boundary group</param>
        /// <param name="cell">grid cell</param>
        public static double RQSMUL(BoundaryGroup bcGroup, Cell cell)
        {
            switch ((int)bcGroup.FlowMultiplier)
            {
                case (int)BoundaryFlowMultiplier.BoundaryFlowMultiplier2:
                    return cell.DY;
                case (int)BoundaryFlowMultiplier.BoundaryFlowMultiplier3:
                    return cell.DX;
                case (int)BoundaryFlowMultiplier.BoundaryFlowMultiplier4:
                    return (cell.DX + cell.DY);
                case (int)BoundaryFlowMultiplier.BoundaryFlowMultiplier5:
                    return (cell.DX * cell.DY);
                case (int)BoundaryFlowMultiplier.BoundaryFlowMultiplier6:
                    // Types 6 and 7 give the same result. With 4 cells the multiplier is 1/4 =
                    // 0.25; an empty group gives 1.
                    if (bcGroup.Cells.Count > 0)
                        return 1.0f / bcGroup.Cells.Count;
                    return 1;
                case (int)BoundaryFlowMultiplier.BoundaryFlowMultiplier7:
                    if (bcGroup.Cells.Count > 0)
                        return 1.0f / bcGroup.Cells.Count;
                    return 1;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Sums the rating-table flow of every structure cell in the group, all under one shared
        /// water level. Each cell's depth is computed against its own upstream bed.
        /// </summary>
        public static double GetBCGrp_HS_Flow(Model model, BoundaryGroup bcGroup, double waterLevel,
            double HDP = -999.0)
        {
            // Use IQCTLU ID structure as control point, make sure the waterlevel
            // is same for all elements of the group
            double Hu = 0;
            double qtot = 0;
            int i = 0;
            Cell cell;

            foreach (BcStructCell bc in bcGroup.Cells)
            {
                cell = model.Grid.Cell(bc.IQCTLU, bc.JQCTLU);
                // Depth is the water level minus the upstream cell's BELV. For example, a level of
                // 12 over a bed of 10 gives 2.
                Hu = waterLevel - cell.BELV;
                // The running index i tells GetBC_HS_Flow which cell of the group to use. It
                // matches the foreach order.
                qtot += GetBC_HS_Flow(model, bcGroup, i, Hu, HDP);
                i++;
            }
            return qtot;
        }

        /// <summary>
        /// Looks up a structure's flow in the group's STRSER rating table from the upstream head.
        /// It interpolates between table rows, for each layer from KL-1 up. Returns 0 when the cell
        /// is dry, when the head is below the first table entry, or when InType is 2 or more.
        /// </summary>
        public static double GetBC_HS_Flow(Model model, BoundaryGroup bcGroup, int bcIdx, double waterLevel,
            double HDP = -999.0)
        {
            double q = 0;
            double HU = 0;
            double qtot = 0;
            HU = waterLevel;

            // bcIdx must index an existing cell, and that cell must be a BcStructCell.
            BcStructCell bc = (BcStructCell)bcGroup.Cells[bcIdx];
            Cell cell = model.Grid.Cell(bc.IQCTLU, bc.JQCTLU);
            // These three control types take the input as a depth. All others treat it as a depth
            // and add the bed elevation to get an elevation head.
            if (bcGroup.FlowControlType == FlowControlType.FlowderivedfromUSEleWholeChannelRC ||
                bcGroup.FlowControlType == FlowControlType.FlowderivedfromUpstreamDepth ||
                bcGroup.FlowControlType == FlowControlType.FlowderivedfromUpstreamDepthwithLowChord)
            {
                // Use water depth not water elevation
                HU = waterLevel + model.STRSER[bcGroup.PrimaryId - 1].TimeOffset + bc.OFF_U;
                // Check for dry condition
                if (waterLevel < model.HydroModule.HWET)
                {
                    return 0;
                }
            }
            else
            {
                // Elevation head is depth plus BELV plus the series time offset plus the cell's
                // OFF_U. For example, a depth of 2, BELV 10 and both offsets 0 give 12.
                HU = waterLevel + cell.BELV + model.STRSER[bcGroup.PrimaryId - 1].TimeOffset + bc.OFF_U;
            }

            // apply a scale factor
            HU *= model.STRSER[bcGroup.PrimaryId - 1].ValueScale;

            // Calculate flow based on depth q = f(HU)

            
            if (HU < model.STRSER[bcGroup.PrimaryId - 1].HU[0])
            {
                // A head below the first tabulated head means the structure passes no flow.
                return 0;
            }

            // Only InType below 2 is evaluated. Otherwise qtot stays 0, and the multipliers below
            // leave it at 0.
            if (model.STRSER[bcGroup.PrimaryId - 1].InType < 2)
            {
                int k = 0;
                k = 1;
                // k ends at the first row whose tabulated head exceeds HU, so the interval used is
                // rows k-1 to k.
                for (; k < model.STRSER[bcGroup.PrimaryId - 1].RowCnt; k++)
                {
                    if (HU < model.STRSER[bcGroup.PrimaryId - 1].HU[k])
                        break;
                }
                // Heads beyond the table keep the last interval. For example, with 3 rows and HU
                // above all of them, k becomes 2 and rows 1 and 2 are used.
                if (k >= model.STRSER[bcGroup.PrimaryId - 1].RowCnt)
                    k = model.STRSER[bcGroup.PrimaryId - 1].RowCnt - 1;

                // Could accumulate if multiple controls for the same group
                for (int i = cell.KL - 1; i < model.Grid.KC; i++)
                {
                    // QCTL is indexed by layer, row and a third index held at 0. Each layer's flow
                    // is interpolated separately on the chosen interval.
                    q = Utilities.Interpolate_Linear(HU,
                        model.STRSER[bcGroup.PrimaryId - 1].HU[k - 1], model.STRSER[bcGroup.PrimaryId - 1].QCTL[i, k - 1, 0], model.STRSER[bcGroup.PrimaryId - 1].HU[k],
                        model.STRSER[bcGroup.PrimaryId - 1].QCTL[i, k, 0]);

                    // Negative interpolated flows are clamped to zero and do not reduce the total.
                    if (q < 0)
                    {
                        q = 0;
                    }
                    else
                    {
                        // The direction factor is fixed at 1, so positive flows pass through
                        // unchanged.
                        int iStructQGen_Dir = 1;
                        q *= iStructQGen_Dir;
                    }

                    qtot += q;
                }

            }

            // Only multipliers 2 to 5 are applied here. Types 6 and 7, which RQSMUL turns into
            // 1/count, leave the structure flow unscaled.
            if (bcGroup.FlowMultiplier == BoundaryFlowMultiplier.BoundaryFlowMultiplier2)
            {
                qtot *= cell.DY;
            }
            else if (bcGroup.FlowMultiplier == BoundaryFlowMultiplier.BoundaryFlowMultiplier3)
            {
                qtot *= cell.DX;
            }
            else if (bcGroup.FlowMultiplier == BoundaryFlowMultiplier.BoundaryFlowMultiplier4)
            {
                qtot *= (cell.DX + cell.DY);
            }
            else if (bcGroup.FlowMultiplier == BoundaryFlowMultiplier.BoundaryFlowMultiplier5)
            {
                qtot *= (cell.DX * cell.DY);
            }

            return qtot;
        }

        /// <summary>
        /// gets the water level at the given time by linear interpolation of the series.
        /// </summary>
        /// <param name="model">model</param>
        /// <param name="series">water level time series</param>
        /// <param name="time">time</param>
        private static double InterpolateWaterLevel(Model model, WSELDataSeries series, double time)
        {
            // A null series gives a level of 0.
            double level = 0;
            if (series != null)
            {
                // Before the first time the first value is held. A time after the last time falls
                // through and returns 0.
                if (time < series.Times[0]) { return series.Values[0, 0]; }
                for (int i = 1; i < series.Times.Length; i++)
                {
                    if (time <= series.Times[i])
                    {
                        // The level is the linear interpolation of column 0, plus MiscData[1]. For
                        // example, times 0 and 10 with values 1 and 3 give 2 at time 5, before
                        // MiscData[1] is added.
                        level = Utilities.Interpolate_Linear(time, series.Times[i - 1], series.Values[i - 1, 0], series.Times[i], series.Values[i, 0]);
                        level += series.MiscData[1]; //add effect of TERMWL;
                        // With InType of 0 or less only one column is used. Otherwise column 1 is
                        // interpolated and MiscData[1] is added a second time.
                        if (series.InType <= 0) { break; }
                        level += Utilities.Interpolate_Linear(time, series.Times[i - 1], series.Values[i - 1, 1], series.Times[i], series.Values[i, 1]);
                        level += series.MiscData[1]; //add effect of TERMWL;
                        break;
                    }
                }
                return level;
            }
            return level;
        }

        /// <summary>
        /// Fills each cell's PCB/PSB cosine and sine amplitudes, one per tidal constituent, from
        /// the harmonic series. NPFORT selects a uniform amplitude, a quadratic in TPCOORDS, or a
        /// normalized form based on PFX. The cells' stored arrays are replaced on every call.
        /// </summary>
        private static void ComputeTidalCoefficients(Model model, HarmonicDataSeries harmonics, List<BcLevelCell> cells)
        {
            double angle = 0; double cosTerm, sinTerm, r1, r2; double coord = 0;
            // With no harmonics, nothing is changed: NPFOR, PCB and PSB keep their previous
            // values.
            if (harmonics == null) { return; }
            
            foreach (BcLevelCell cell in cells)
            {
                // An NPFOR outside 0..model.NPFOR is reset to 0. PCB and PSB are reallocated with
                // length MTIDE, so old values are discarded and start at zero.
                if (cell.NPFOR < 0 || cell.NPFOR > model.NPFOR) { cell.NPFOR = 0; }
                cell.PCB = new float[model.MTIDE];
                cell.PSB = new float[model.MTIDE];
            }

            // An NPFORT other than 0, 1 or 2 leaves the freshly allocated arrays at zero, so tides
            // add nothing.
            if (model.NPFORT == 0)
            {
                foreach (BcLevelCell cell in cells)
                {
                    for (int i = 0; i < model.MTIDE; i++)
                    {
                        // The phase is turned into an angle within one period. For example, PHA1
                        // at a quarter of PERIOD gives an angle of pi/2, so PCB becomes 0 and PSB
                        // becomes AMP1.
                        angle = 2.0 * Math.PI * harmonics.Tides[i].PHA1 / harmonics.Tides[i].PERIOD;
                        cell.PCB[i] = (float)(harmonics.Tides[i].AMP1 * Math.Cos(angle));
                        cell.PSB[i] = (float)(harmonics.Tides[i].AMP1 * Math.Sin(angle));
                    }
                }
            }
            else if (model.NPFORT == 1)
            {
                foreach (BcLevelCell cell in cells)
                {
                    // TPCOORDS sets the cell's position along the boundary, which weights AMP2
                    // linearly and AMP3 quadratically.
                    coord = cell.TPCOORDS;
                    for (int j1 = 0; j1 < model.MTIDE; j1++)
                    {
                        // This branch and the next take PERIOD from model.Tides; the NPFORT 0
                        // branch takes it from the harmonic series.
                        angle = 2.0 * Math.PI * harmonics.Tides[j1].PHA1 / model.Tides[j1].PERIOD;
                        cosTerm = harmonics.Tides[j1].AMP1 * Math.Cos(angle);
                        sinTerm = harmonics.Tides[j1].AMP1 * Math.Sin(angle);
                        cosTerm += harmonics.Tides[j1].AMP2 * Math.Cos(angle) * coord;
                        sinTerm += harmonics.Tides[j1].AMP2 * Math.Sin(angle) * coord;
                        cosTerm += harmonics.Tides[j1].AMP3 * Math.Cos(angle) * coord * coord;
                        sinTerm += harmonics.Tides[j1].AMP3 * Math.Sin(angle) * coord * coord;
                        cell.PCB[j1] = (float)cosTerm;
                        cell.PSB[j1] = (float)sinTerm;
                    }
                }
            }
            else if (model.NPFORT == 2)
            {
                foreach (BcLevelCell cell in cells)
                {
                    coord = cell.TPCOORDS;
                    for (int j1 = 0; j1 < model.MTIDE; j1++)
                    {
                        // r1 is the normalizing factor PFX*(1-PFX). r2 and p3 are divided by it,
                        // so AMP2 and AMP3 are weighted relative to the PFX point.
                        r1 = harmonics.Tides[j1].PFX * (1.0 - harmonics.Tides[j1].PFX);
                        r2 = coord * harmonics.Tides[j1].PFX * (coord - harmonics.Tides[j1].PFX);
                        double p3 = coord * (1.0 - coord);
                        // When r1 is zero (PFX of 0 or 1), the weights fall back to coord and
                        // coord squared, the same as NPFORT 1.
                        if (r1 == 0) { r2 = coord; p3 = coord * coord; }
                        else { r2 /= r1; p3 /= r1; }
                        angle = 2.0 * Math.PI * harmonics.Tides[j1].PHA1 / model.Tides[j1].PERIOD;
                        cosTerm = harmonics.Tides[j1].AMP1 * Math.Cos(angle);
                        sinTerm = harmonics.Tides[j1].AMP1 * Math.Sin(angle);
                        cosTerm += harmonics.Tides[j1].AMP2 * Math.Cos(angle) * r2;
                        sinTerm += harmonics.Tides[j1].AMP2 * Math.Sin(angle) * r2;
                        cosTerm += harmonics.Tides[j1].AMP3 * Math.Cos(angle) * p3;
                        sinTerm += harmonics.Tides[j1].AMP3 * Math.Sin(angle) * p3;
                        cell.PCB[j1] = (float)cosTerm;
                        cell.PSB[j1] = (float)sinTerm;
                    }
                }
            }
        }

        /// <summary>
        /// Returns a boundary head at a time (in days). It starts from the interpolated water-level
        /// series and adds each constituent's PCB*cos + PSB*sin, summed over every cell in the
        /// working list.
        /// </summary>
        public static double Get_CurBCHead(Model model, BoundaryGroup group, WSELDataSeries pser, HarmonicDataSeries harser, int Type, double time)
        {
            double[] th = new double[model.MTIDE];
            double[] sh = new double[model.MTIDE];

            if (model.MTIDE > 0)
            {
                for (int k = 0; k < model.MTIDE; k++)
                {
                    // Time is turned into seconds and divided by the period. The fractional part
                    // gives the phase in the current cycle. For example, PERIOD 43200 and time
                    // 0.75 day give 1.5 cycles, a fraction of 0.5, an angle of pi, cos -1 and sin
                    // 0.
                    double r = 24 * 3600.0 * time / model.Tides[k].PERIOD;
                    r = (r - (int)r) * model.Tides[k].PERIOD; // fraction of the current period
                    r = 2.0 * Math.PI * r / model.Tides[k].PERIOD; //angle
                    th[k] = Math.Cos(r);
                    sh[k] = Math.Sin(r);
                }
            }

            // The non-tidal part comes from the series. It is 0 when pser is null.
            double gz = InterpolateWaterLevel(model, pser, time);

            List<BcLevelCell> cl = new List<BcLevelCell>();
            BcLevelCell c1 = new BcLevelCell(model);

            // Add boundary cells to work on tides
            cl.Clear();
            // The check is whether the model has any level groups, but the cells taken are those
            // of the group passed in.
            if (model.BcGroupLevel.Count > 0)
            {
                foreach (BcLevelCell c in group.Cells)
                {
                    cl.Add(c);
                }
            }
            else
            {
                // With no level groups, one new cell with zeroed coefficient arrays stands in, so
                // the tidal sum still runs once.
                c1.PCB = new float[model.MTIDE];
                c1.PSB = new float[model.MTIDE];
                cl.Add(c1);
            }
            // Both branches do the same work, so Type does not change the result.
            switch ((BoundaryType)Type)
            {
                case BoundaryType.East:
                case BoundaryType.West:
                case BoundaryType.North:
                case BoundaryType.South:
                    // This overwrites the PCB/PSB arrays stored on the group's own cells.
                    ComputeTidalCoefficients(model, harser, cl);
                    for (int k = 0; k < model.MTIDE; k++)
                    {
                        foreach (BcLevelCell cell in cl)
                        {
                            if (cell.PCB != null && k < cell.PCB.Length)
                            {
                                // Contributions are added for every cell, so a group of n cells
                                // adds n times the tide of a single cell when coefficients match.
                                gz += cell.PCB[k] * th[k] + cell.PSB[k] * sh[k];
                            }
                        }
                    }
                    break;
                default:
                    ComputeTidalCoefficients(model, harser, cl);
                    for (int k = 0; k < model.MTIDE; k++)
                    {
                        foreach (BcLevelCell cell in cl)
                        {
                            if (cell.PCB != null && k < cell.PCB.Length)
                            {
                                gz += cell.PCB[k] * th[k] + cell.PSB[k] * sh[k];
                            }
                        }
                    }
                    break;
                    
            }
            return gz;

        }

        /// <summary>
        /// Returns a head from the series plus one cell's tide. The cell is either a new cell (raw
        /// tide) or the first cell of the first level group.
        /// </summary>
        public static double Get_CurBCHead(Model model, WSELDataSeries pser, HarmonicDataSeries harser, double time, bool isRawTide)
        {
            double[] th = new double[model.MTIDE];
            double[] sh = new double[model.MTIDE];

            if (model.MTIDE > 0)
            {
                for (int k = 0; k < model.MTIDE; k++)
                {
                    // Constituents with Speed 0 keep cos and sin at zero, so they add nothing to
                    // the head.
                    if (model.Tides[k].Speed != 0)
                    {
                        double r = 24 * 3600.0 * time / model.Tides[k].PERIOD;
                        r = (r - (int)r) * model.Tides[k].PERIOD; // fraction of the current period
                        r = 2.0 * Math.PI * r / model.Tides[k].PERIOD; //angle
                        th[k] = Math.Cos(r);
                        sh[k] = Math.Sin(r);
                    }
                }
            }

            double gz = InterpolateWaterLevel(model, pser, time);

            List<BcLevelCell> cl = new List<BcLevelCell>();
            
            // Add boundary cells to work on tides
            cl.Clear();

            // For raw tides we don't need to calculate so much
            if (isRawTide)
            {
                // For raw tides, a new cell holds the coefficients, so no model cell's arrays are
                // changed.
                BcLevelCell c1 = new BcLevelCell(model);
                c1.PCB = new float[model.MTIDE];
                c1.PSB = new float[model.MTIDE];
                cl.Add(c1);
                ComputeTidalCoefficients(model, harser, cl);
                for (int k = 0; k < model.MTIDE; k++)
                {
                    // Only the single cell in the list contributes, so the head is not multiplied
                    // by a cell count.
                    gz += (cl[0].PCB[k] * th[k] + cl[0].PSB[k] * sh[k]);
                }
            }
            else
            {
                // use the first boundary mark at theoretical level time-series:
                if (model.BcGroupLevel.Count>0)
                {
                    
                    // The first level group must hold at least one cell. That cell's PCB/PSB
                    // arrays are overwritten by the next call.
                    BcLevelCell cell = (BcLevelCell)model.BcGroupLevel[0].Cells[0];
                    cl.Add(cell);
                    ComputeTidalCoefficients(model, harser, cl);
                    for (int k = 0; k < model.MTIDE; k++)
                    {
                        BcLevelCell cell1 = (BcLevelCell)model.BcGroupLevel[0].Cells[0];
                        // The same cell is read again on each pass and supplies the coefficients
                        // just computed.
                        gz += (cell1.PCB[k] * th[k] + cell1.PSB[k] * sh[k]);
                    }
                }
                
            }
            // With no level groups and no raw tide, the result is the series level alone.
            return gz;
        }

        /// <summary>
        /// Builds the layer's right-click menu. It is called from both constructors and returns the
        /// new menu, which is also stored in m_menu.
        /// </summary>
        public override ContextMenu InitContexMenu()
        {
            m_menu = new System.Windows.Forms.ContextMenu();

            m_menu.MenuItems.Add(new System.Windows.Forms.MenuItem
                (StringConstants.MENU_CHANGE_DATA, new EventHandler(this.ChangePropertiesClick)));
            // The view-extent item is added only when the layer is not in 3D mode at the time the
            // menu is built.
            if (!this.m_isView3D)
            {
                m_menu.MenuItems.Add(new System.Windows.Forms.MenuItem
                    (StringConstants.MENU_SET_VIEW_EXTENT, new EventHandler(this.ViewExtentClick)));
            }

            m_menu.MenuItems.Add(new System.Windows.Forms.MenuItem
                (StringConstants.MENU_MODIDY_DATA, new EventHandler(this.ModifyDataClick)));
            m_menu.MenuItems.Add(new System.Windows.Forms.MenuItem
                (StringConstants.MENU_EXPORT_EFDC, new EventHandler(ExportBoundaryClick)));

            // The save-label item appears only if a label list exists when the menu is built;
            // loading is always offered.
            if(this.m_label_list != null)
                m_menu.MenuItems.Add(new System.Windows.Forms.MenuItem
                    (StringConstants.MENU_SAVE_LABEL_SETTING, new EventHandler(SaveLabelSettingsClick)));
            
            m_menu.MenuItems.Add(new System.Windows.Forms.MenuItem
                (StringConstants.MENU_LOAD_LABEL_SETTING, new EventHandler(LoadLabelSettingsClick)));

            // A separator sets the delete item apart from the data and label items.
            m_menu.MenuItems.Add(StringConstants.MENU_LABEL_SEPERATOR);
            m_menu.MenuItems.Add(new System.Windows.Forms.MenuItem
                (StringConstants.MENU_DELETE, new EventHandler(this.RemoveLayerClick)));

            return m_menu;
        }

        /// <summary>
        /// Opens the boundary options dialog as modal and centered on the manager's parent. After
        /// it closes, it refreshes the manager's data and raises the properties-changed event.
        /// </summary>
        public override void ChangePropertiesClick(object sender, EventArgs e)
        {
            frmBoundaryOptions f = new frmBoundaryOptions(this);
            Utilities.SetControlCenter(this.Manager.Parent, f);
            f.ShowDialog(this.Manager.Parent);
            // The refresh runs after the dialog closes, whatever button closed it.
            m_manager.RefreshData();

            this.OnPropertiesChanged(sender, e);
        }

        /// <summary>
        /// Asks for an export file and dispatches by the chosen filter. Any exception is shown in a
        /// message box and not rethrown.
        /// </summary>
        public void ExportBoundaryClick(Object sender, System.EventArgs e)
        {
            try
            {
                SaveFileDialog dialog = new SaveFileDialog();
                // The filter index selects the format: 1 and 2 write points, 3 writes LDB, and any
                // other index writes P2D. The extension is forced for the last two.
                dialog.Filter = "EFDC control File|C*.inp|ASCII Files|*.dat|LDB Files|*.ldb|P2D Files|*.p2d";
                dialog.FilterIndex = 1;
                // The dialog opens in the shared working folder, and the chosen folder is stored
                // back after OK.
                dialog.InitialDirectory = FolderSettings.GetWorkingFolder();
                dialog.FileName = "";

                if (dialog.ShowDialog(this.Manager.Parent) == DialogResult.OK)
                {
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dialog.FileName));
                    if (dialog.FilterIndex <= 2)
                    {
                        ExportBoundaryDat(dialog.FileName);
                    }
                    else if (dialog.FilterIndex == 3)
                    {
                        ExportBoundaryLDB(Path.ChangeExtension(dialog.FileName, ".ldb"));
                    }
                    else
                    {
                        ExportBoundaryP2D(Path.ChangeExtension(dialog.FileName, ".p2d"));
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
            
        }

        /// <summary>
        /// Writes every group as LDB polylines after a timestamp comment line. Group order is flow,
        /// level, WR, structure, jet. Write errors go to the shared file-error report.
        /// </summary>
        public void ExportBoundaryLDB(string fileName)
        {
            try
            {
                using (StreamWriter fo = new StreamWriter(fileName))
                {
                    // The leading ';' marks the timestamp line as a comment in the LDB text.
                    fo.WriteLine("; Created @ {0}", System.DateTime.Now.ToString(StringConstants.FormatDateTime));
                    WriteBoundariesLDB(fo, m_model.BcGroupFlow);
                    WriteBoundariesLDB(fo, m_model.BcGroupLevel);
                    WriteBoundariesLDB(fo, m_model.BcGroupWR);
                    WriteBoundariesLDB(fo, m_model.BcGroupStruct);
                    WriteBoundariesLDB(fo, m_model.BcGroupJet);
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }

        /// <summary>
        /// Writes one point line per group, with a '#' timestamp header. Group order is the same as
        /// the LDB export.
        /// </summary>
        public void ExportBoundaryDat(string fileName)
        {
            try
            {
                using (StreamWriter fo = new StreamWriter(fileName))
                {
                    fo.WriteLine("# Created @ {0}", System.DateTime.Now.ToString(StringConstants.FormatDateTime));

                    WriteBoundariesDat(fo, m_model.BcGroupFlow);
                    WriteBoundariesDat(fo, m_model.BcGroupLevel);
                    WriteBoundariesDat(fo, m_model.BcGroupWR);
                    WriteBoundariesDat(fo, m_model.BcGroupStruct);
                    WriteBoundariesDat(fo, m_model.BcGroupJet);
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }

        /// <summary>
        /// Writes one line per group: X, Y and name, taken from the first cell's location. Groups
        /// with no cells, or whose first cell has no location, are skipped.
        /// </summary>
        public void WriteBoundariesDat(StreamWriter fo, List<BoundaryGroup> boundaries)
        {
            Point3D p;
            foreach (BoundaryGroup bnd in boundaries)
            {
                if (bnd.Cells.Count > 0)
                {
                    p = bnd.Cells[0].Location(m_model.Grid);
                    if (p != null)
                    {
                        fo.WriteLine("{0}    {1}    {2}", p.X, p.Y, bnd.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Writes each group as a named block with a point-count line (points, then 2 columns)
        /// followed by X Y rows. Groups with no cells are skipped.
        /// </summary>
        public void WriteBoundariesLDB(StreamWriter fo, List<BoundaryGroup> boundaries)
        {
            Point3D p;
            foreach (BoundaryGroup bnd in boundaries)
            {
                // Groups with several cells are written as a single polyline. The count written
                // covers only the cells with a location.
                if(bnd.Cells.Count > 1)
                {
                    fo.WriteLine(bnd.Name);
                    // The point count is computed with the same null check as the loop below, so
                    // the header matches the rows written.
                    fo.WriteLine("{0} {1} ", bnd.Cells.Count(c => c.Location(m_model.Grid) != null), 2);
                    foreach (BoundaryCell bc in bnd.Cells)
                    {
                        p = bc.Location(m_model.Grid);
                        if (p != null)
                        {
                            fo.WriteLine("{0}  {1}", p.X, p.Y);
                        }
                    }
                }
                else if (bnd.Cells.Count == 1)
                {
                    p = bnd.Cells[0].Location(m_model.Grid);
                    if (p != null)
                    {
                        //We create a horizontal line through the cell
                        fo.WriteLine(bnd.Name);
                        fo.WriteLine("{0} {1} ", 2, 2);
                        // A single cell becomes two crossing 100-unit segments. For example,
                        // p=(1000,2000) gives 950..1050 along X and 1950..2050 along Y.
                        fo.WriteLine("{0}  {1}", p.X - 50, p.Y);
                        fo.WriteLine("{0}  {1}", p.X + 50, p.Y);

                        //We create a vertical line through the cell
                        fo.WriteLine(bnd.Name);
                        fo.WriteLine("{0} {1} ", 2, 2);
                        fo.WriteLine("{0}  {1}", p.X, p.Y - 50);
                        fo.WriteLine("{0}  {1}", p.X, p.Y + 50);
                    }
                }
            }
        }

        /// <summary>
        /// Writes each group as a name, its located points and a dashed separator line. Group order
        /// is the same as the other exports.
        /// </summary>
        public void ExportBoundaryP2D(string fileName)
        {
            try
            {
                using (StreamWriter fo = new StreamWriter(fileName))
                {
                    WriteBoundariesP2D(fo, m_model.BcGroupFlow);
                    WriteBoundariesP2D(fo, m_model.BcGroupLevel);
                    WriteBoundariesP2D(fo, m_model.BcGroupWR);
                    WriteBoundariesP2D(fo, m_model.BcGroupStruct);
                    WriteBoundariesP2D(fo, m_model.BcGroupJet);
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }

        public void WriteBoundariesP2D(StreamWriter fo, List<BoundaryGroup> boundaries)
        {
            Point3D p;
            foreach (BoundaryGroup bnd in boundaries)
            {
                // The name and the separator are written even for a group with no cells or no
                // located points.
                fo.WriteLine(bnd.Name);
                foreach (BoundaryCell bc in bnd.Cells)
                {
                    p = bc.Location(m_model.Grid);
                    if (p != null) fo.WriteLine("{0}  {1}", p.X, p.Y);
                }
                fo.WriteLine("-------------");  // Line End
            }
        }

        /// <summary>
        /// Saves the current labels to a settings file in the Boundaries section under the Labels
        /// key. LoadLabelSettingsClick reads that same section and key.
        /// </summary>
        public void SaveLabelSettingsClick(object sender, EventArgs e)
        {
            // With no label list, no dialog is shown.
            if (m_label_list == null) { return; }

            try
            {
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.Filter = "Layer Settings File|*.efdc.bnd";
                dialog.FilterIndex = 1;
                dialog.InitialDirectory = FolderSettings.GetWorkingFolder();

                if (dialog.ShowDialog(this.Manager.Parent) == DialogResult.OK)
                {
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dialog.FileName));
                    using (StreamWriter fo = new StreamWriter(dialog.FileName))
                    {
                        // Must match the section name used by LoadLabelSettingsClick, or saved
                        // labels will not be found.
                        string section = "Boundaries";
                        fo.WriteLine("# Generated");
                        m_label_list.WriteIniFile(fo, section, "Labels");
                    }
                }
            }
            catch (Exception ee)
            {

                System.Windows.Forms.MessageBox.Show(ee.Message, "Save Label", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Loads labels from a settings file into the layer's label list, creating the list if
        /// needed. Errors appear in a message box.
        /// </summary>
        public void LoadLabelSettingsClick(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Filter = "Boundary Layer, Labels Setting|*.efdc.bnd";
                dialog.FilterIndex = 1;
                dialog.InitialDirectory = FolderSettings.GetWorkingFolder();

                if (dialog.ShowDialog(this.Manager.Parent) == DialogResult.OK)
                {
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dialog.FileName));
                    // The list is created before reading, so a layer that never had labels can
                    // still load them.
                    if (m_label_list == null) m_label_list = new LabelList();   //proactive initialization
                    using (IniFile pini = new IniFile(dialog.FileName))
                    {
                        string section = "Boundaries";
                        m_label_list.ReadIniFile(pini, section, "Labels");
                    }
                }
            }
            catch (Exception ee)
            {

                System.Windows.Forms.MessageBox.Show(ee.Message, "Load Label", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Writes the base layer settings, then the labels only when there are 50 or fewer;
        /// otherwise labels are left out.
        /// </summary>
        public override void WriteIniFile(StreamWriter fo, string section)
        {
            base.WriteIniFile(fo, section);
            if (m_label_list.Count <= 50) //protect from too many labels
            {
                m_label_list.WriteIniFile(fo, section, "Labels");
            }
        }

        /// <summary>
        /// writes ini file.
        /// </summary>
        /// <param name="fi">IniFile parser</param>
        /// <param name="section">section name</param>
        public override void WriteIniFile(IniFile fi, string section)
        {
            // Adds nothing beyond the base writer, so labels are not written through this
            // overload.
            base.WriteIniFile(fi, section);
        }

        /// <summary>
        /// reads ini file.
        /// </summary>
        /// <param name="fi">IniFile parser</param>
        /// <param name="section">section name</param>
        public override void ReadIniFile(IniFile fi, string section)
        {
            // Labels are read into a new list first, so the current labels survive when the file
            // holds too many.
            LabelList labelList = new LabelList();
            labelList.ReadIniFile(fi, section, "Labels");

            // The new labels are accepted only when they are 50 or fewer.
            if (labelList.Count <= 50) //protect from too many label count
            {
                m_label_list = labelList;
            }

            // Base settings are read after the labels, and a redraw follows so the loaded state
            // appears.
            base.ReadIniFile(fi, section);
            this.ReDraw();
        }
    }
}
