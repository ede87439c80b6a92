/*
 * Shows and edits the links between grid cells that are kept in the model grid's NS and EW
 * connector lists. Draw renders each connector as a line between its two cell centres, cached in a
 * display list, and adds triangle symbols when the layer is labelled. A single connector is placed
 * in two steps: AddConnectorN or AddConnectorE stores a first cell in NCell or ECell, and
 * AddConnectorNS or AddConnectorEW then pairs it with the cell under a clicked point. Group
 * connectors start from Add2ListCells, whose stored selection AddGroupNS and AddGroupEW split by
 * free side and pair either with each other or with cells found nearby in the grid. ConnOpt
 * decides whether a partner is chosen by distance or by lowest or highest BELV, and every removal
 * clears the links in both cells before dropping the connector.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenGL = OpenTK.Graphics.OpenGL;
using OpenTK;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;

namespace EVRALIX.EFDC
{
    public class ConnectionLayer : EFDC_Layer
    {
        /// <summary>
        /// Saved to and restored from the ini section under the key ShowSymbol.
        /// </summary>
        protected bool m_ShowSymbol;
        /// <summary>
        /// Passed with m_offset to Cell.Center for every line end and symbol position, so both ends
        /// of a connector are placed the same way; both constructors set m_offset to 0.1.
        /// </summary>
        protected bool m_isBottom;
        protected float m_offset;

        /// <summary>
        /// Width and colour of the GL lines and symbols; a Custom dash style on StyleNS also stops
        /// the EW lines from being drawn.
        /// </summary>
        public Pen StyleNS;
        public Pen StyleEW;
        /// <summary>
        /// First cell of a connector being placed by hand; set by AddConnectorN or AddConnectorE
        /// only when that cell has a free side, and cleared once AddConnectorNS or AddConnectorEW
        /// adds a connector.
        /// </summary>
        public Cell NCell;
        public Cell ECell;
        /// <summary>
        /// Cells taken from the last selection by Add2ListCells; both AddGroupNS and AddGroupEW
        /// read it, and it stays null until Add2ListCells runs.
        /// </summary>
        private List<Cell> cellsConnNorth;
        public int FindCells;
        /// <summary>
        /// 0 picks the nearest candidate, 1 the lowest BELV and 2 the highest BELV in
        /// ConnectFromTwoSide and ConnectFromOneSide; ConnectFromOneSide adds nothing for any other
        /// value.
        /// </summary>
        public int ConnOpt;

        #region Properties

        public bool ShowSymbol
        {
            get { return m_ShowSymbol; }
            set { m_ShowSymbol = value; }
        }

        #endregion Properties

        public ConnectionLayer(int id) : base(id)
        {
            m_ShowSymbol = true;
            m_offset = 0.1f;
            StyleNS = new Pen(Color.Blue, 1.5f);
            StyleEW = new Pen(Color.Green, 1.5f);
            FindCells = 2;
            InitContexMenu();

            m_type = LayerType.CONNECTIONS;
        }

        /// <summary>
        /// Same setup as the other constructor, then binds the model and sizes the layer bounds to
        /// the grid's X and Y extent; with a null model the bounds are left as they are.
        /// </summary>
        public ConnectionLayer(int id, Model model) : base(id)
        {
            m_ShowSymbol = true;
            m_offset = 0.1f;
            StyleNS = new Pen(Color.Blue, 1.5f);
            StyleEW = new Pen(Color.Green, 1.5f);
            FindCells = 2;
            InitContexMenu();

            m_type = LayerType.CONNECTIONS;

            this.ID = id;
            this.m_model = model;

            if (m_model != null)
            {
                this.Bounds.SetLimX(model.Grid.Xmin, model.Grid.Xmax);
                this.Bounds.SetLimY(model.Grid.Ymin, model.Grid.Ymax);
            }            
        }

        /// <summary>
        /// Opens the connector options dialog modally on this layer and disposes it once it closes,
        /// then asks the manager to refresh its data and records a track log code.
        /// </summary>
        public override void ChangePropertiesClick(object sender, EventArgs e)
        {
            var connLayerFrm = new frmConnectorOptions(this);
            Utilities.SetControlCenter(Manager.Parent, connLayerFrm);
            connLayerFrm.ShowDialog(Manager.Parent);
            connLayerFrm.Dispose();
            m_manager.RefreshData();
            TrackLogs.InsertCode(18001, "");
        }

        /// <summary>
        /// Returns the first EW connector with either cell containing the point's X and Y, and only
        /// then tries NS connectors, so a cell that belongs to both kinds yields the EW connector;
        /// null when nothing matches.
        /// </summary>
        public object GetLineAt(Point3D pt, float tolerance)
        {
            foreach (EastWestConnector ew in this.m_model.Grid.EW)
            {
                if (ew.East.Contains(pt.X, pt.Y) || ew.West.Contains(pt.X, pt.Y))
                {
                    return ew;
                }
            }
            foreach (NorthSouthConnector ns in this.m_model.Grid.NS)
            {
                if (ns.North.Contains(pt.X, pt.Y) || ns.South.Contains(pt.X, pt.Y))
                {
                    return ns;
                }
            }

            return null;
        }

        /// <summary>
        /// Lines are built only while m_gl_id is not positive; they are recorded through
        /// BeginDisplayList and EndDisplayList only when the viewer is not animating, and otherwise
        /// the GL calls draw them at once. Symbols are drawn outside the list on every call, before
        /// CallDisplayList.
        /// </summary>
        public override void Draw(Viewer viewer)
        {
            if (!m_visible) { return; }

            if (m_gl_id <= 0)
            {
                if (!viewer.IsAnimate) { this.BeginDisplayList(); }
                // A Custom dash style here skips both the NS and the EW line passes.
                if (StyleNS.DashStyle != DashStyle.Custom)
                {
                    OpenGL.GL.LineWidth(StyleNS.Width);
                    OpenGL.GL.Color3(StyleNS.Color);
                    // Blending is switched on for both line passes and switched off again after
                    // the EW pass.
                    OpenGL.GL.Enable(OpenGL.EnableCap.Blend);
                    OpenGL.GL.BlendFunc(OpenGL.BlendingFactorSrc.SrcAlpha, OpenGL.BlendingFactorDest.OneMinusSrcAlpha);
                    EVRALIX.Viewer.SetLineStyle(StyleNS);
                    OpenGL.GL.Begin(OpenGL.PrimitiveType.Lines);
                    // Each connector contributes one vertex pair, so Lines mode draws one separate
                    // segment per connector between the two cell centres.
                    foreach (NorthSouthConnector ns in m_model.Grid.NS)
                    {
                        var northCell = ns.North;
                        var southCell = ns.South;

                        var p1 = northCell.Center(m_isBottom, m_offset);
                        var p2 = southCell.Center(m_isBottom, m_offset);

                        viewer.Vertex(p1);
                        viewer.Vertex(p2);

                    }
                    OpenGL.GL.End();
                    // The EW pen's width and line style are applied between End and the next
                    // Begin, outside the primitive.
                    OpenGL.GL.LineWidth(StyleEW.Width);
                    EVRALIX.Viewer.SetLineStyle(StyleEW);
                    OpenGL.GL.Color3(StyleEW.Color);
                    OpenGL.GL.Begin(OpenGL.PrimitiveType.Lines);
                    foreach (EastWestConnector ew in m_model.Grid.EW)
                    {
                        var eastCell = ew.East;
                        var westCell = ew.West;

                        var p1 = eastCell.Center(m_isBottom, m_offset);
                        var p2 = westCell.Center(m_isBottom, m_offset);

                        viewer.Vertex(p1);
                        viewer.Vertex(p2);
                    }
                    OpenGL.GL.End();
                    OpenGL.GL.Disable(OpenGL.EnableCap.Blend);
                }
                if (!viewer.IsAnimate) { this.EndDisplayList(); }
            }

            // Symbol drawing starts from width 1 rather than the width of the last pen.
            OpenGL.GL.LineWidth(1.0f);
            if (IsLabeled)
            {
                OpenGL.GL.Color3(StyleNS.Color);
                var faceBrush = new SolidBrush(StyleNS.Color);
                foreach (NorthSouthConnector ns in m_model.Grid.NS)
                {
                    var northCell = ns.North;
                    var southCell = ns.South;

                    var p1 = northCell.Center(m_isBottom, m_offset);
                    var p2 = southCell.Center(m_isBottom, m_offset);

                    // Symbol size is a quarter of the smallest DX or DY of the two cells: a north
                    // cell of 100 by 80 and a south cell of 60 by 120 give min(80, 60) = 60, so
                    // the size is 15.
                    var size = northCell.DX < northCell.DY ? northCell.DX : northCell.DY;
                    var size2 = southCell.DX < southCell.DY ? southCell.DX : southCell.DY;
                    var size3 = size < size2 ? size : size2;

                    // The north end gets Triangle and the south end InvertedTriangle; EW
                    // connectors use TRIANGLE_RIGHT and TRIANGLE_LEFT the same way.
                    SymbolShape.DrawOpenGL(viewer, StyleNS, faceBrush, SymbolStyle.Triangle, p1.X, p1.Y, p1.Z, 0.25f * size3);
                    SymbolShape.DrawOpenGL(viewer, StyleNS, faceBrush, SymbolStyle.InvertedTriangle, p2.X, p2.Y, p2.Z, 0.25f * size3);
                }

                OpenGL.GL.Color3(StyleEW.Color);
                // The brush is disposed and recreated so that the EW symbols fill with the EW
                // colour.
                faceBrush.Dispose();
                faceBrush = new SolidBrush(StyleEW.Color);
                foreach (EastWestConnector ew in m_model.Grid.EW)
                {
                    var eastCell = ew.East;
                    var westCell = ew.West;

                    var p1 = eastCell.Center(m_isBottom, m_offset);
                    var p2 = westCell.Center(m_isBottom, m_offset);

                    var size = eastCell.DX < eastCell.DY ? eastCell.DX : eastCell.DY;
                    var size2 = westCell.DX < westCell.DY ? westCell.DX : westCell.DY;
                    var size3 = size < size2 ? size : size2;

                    SymbolShape.DrawOpenGL(viewer, StyleEW, faceBrush, SymbolStyle.TRIANGLE_RIGHT, p1.X, p1.Y, p1.Z, 0.25f * size3);
                    SymbolShape.DrawOpenGL(viewer, StyleEW, faceBrush, SymbolStyle.TRIANGLE_LEFT, p2.X, p2.Y, p2.Z, 0.25f * size3);
                }
                faceBrush.Dispose();
            }
            this.CallDisplayList();
        }

        /// <summary>
        /// 3D views reuse the same drawing, and selectionMode has no effect here.
        /// </summary>
        public override void Draw3D(View3D viewer, bool selectionMode = false)
        {
            Draw(viewer);
        }

        /// <summary>
        /// Returns the matching end cell, not the connector: the first NS connector whose North or
        /// South cell has this column and row gives that cell, and null comes back when none does.
        /// </summary>
        public object GetConnectorNS(int col, int row)
        {
            foreach (NorthSouthConnector ns in m_model.Grid.NS)
            {
                if (ns.North.Col == col && ns.North.Row == row)
                {
                    return ns.North;
                }
                else if (ns.South.Col == col && ns.South.Row == row)
                {
                    return ns.South;
                }
            }

            return null;
        }

        /// <summary>
        /// Same lookup over EW connectors, returning the East or West cell.
        /// </summary>
        public object GetConnectorEW(int col, int row)
        {
            foreach (EastWestConnector ew in m_model.Grid.EW)
            {
                if (ew.East.Col == col && ew.East.Row == row)
                {
                    return ew.East;
                }
                else if (ew.West.Col == col && ew.West.Row == row)
                {
                    return ew.West;
                }
            }
            return null;
        }

        /// <summary>
        /// Drops only the first NS connector that touches the cell at col, row, after clearing the
        /// links between its two cells so neither still points at the other.
        /// </summary>
        public void RemoveCellNS(int col, int row)
        {
            NorthSouthConnector currentNS = null;
            foreach (NorthSouthConnector ns in m_model.Grid.NS)
            {
                if (ns.North.Col == col && ns.North.Row == row || ns.South.Col == col && ns.South.Row == row)
                {
                    ns.South.North = null;
                    ns.North.South = null;

                    currentNS = ns;
                    break;
                }
            }
            if (currentNS != null)
            {
                // Grid.NS is a List that the loop above enumerated, so it is changed only after
                // the loop ends.
                m_model.Grid.NS.Remove(currentNS);
            }
        }

        /// <summary>
        /// EW counterpart of RemoveCellNS: it clears West.East and East.West and removes the first
        /// matching connector.
        /// </summary>
        public void RemoveCellEW(int col, int row)
        {
            EastWestConnector currentEW = null;
            foreach (EastWestConnector ew in m_model.Grid.EW)
            {
                if (ew.East.Col == col && ew.East.Row == row || ew.West.Col == col && ew.West.Row == row)
                {
                    ew.West.East = null;
                    ew.East.West = null;

                    currentEW = ew;
                    break;
                }
            }
            if (currentEW != null)
            {
                m_model.Grid.EW.Remove(currentEW);
            }
        }

        /// <summary>
        /// After Yes, every EW connector's two cells are unlinked before the list is cleared; No
        /// leaves everything unchanged.
        /// </summary>
        public void RemoveGroupEW()
        {
            var boxResult = MessageBox.Show("Are you sure you want to remove all EW connectors?", "Confirm Remove EWs", MessageBoxButtons.YesNo);
            if (boxResult == DialogResult.Yes)
            {
                foreach (var EW in m_model.Grid.EW)
                {
                    EW.West.East = null;
                    EW.East.West = null;
                }
                m_model.Grid.EW.Clear();
            }
        }

        /// <summary>
        /// NS version of RemoveGroupEW, clearing South.North and North.South first.
        /// </summary>
        public void RemoveGroupNS()
        {
            var boxResult = MessageBox.Show("Are you sure you want to remove all NS connectors?", "Confirm Remove NSs", MessageBoxButtons.YesNo);
            if (boxResult == DialogResult.Yes)
            {
                foreach (var NS in m_model.Grid.NS)
                {
                    NS.South.North = null;
                    NS.North.South = null;
                }
                m_model.Grid.NS.Clear();
            }
        }

        /// <summary>
        /// Any EW connector with an end at a selected cell's column and row is unlinked and queued;
        /// a connector between two selected cells is queued twice, and the second Remove finds
        /// nothing and returns false.
        /// </summary>
        public void RemoveSelectedEWs(List<Cell> cells)
        {
            var boxResult = MessageBox.Show("Are you sure you want to remove selected EWs?", "Confirm Remove EWs", MessageBoxButtons.YesNo);
            if (boxResult == DialogResult.Yes)
            {
                var removeEWs = new List<EastWestConnector>();
                foreach (var cell in cells)
                {
                    foreach (EastWestConnector ew in m_model.Grid.EW)
                    {
                        if (ew.East.Col == cell.Col && ew.East.Row == cell.Row || ew.West.Col == cell.Col && ew.West.Row == cell.Row)
                        {
                            ew.West.East = null;
                            ew.East.West = null;
                            removeEWs.Add(ew);
                        }
                    }
                }
                // Removal runs after the scan because a List can't change while foreach enumerates
                // it.
                foreach (var EW in removeEWs)
                {
                    m_model.Grid.EW.Remove(EW);
                }
            }
        }

        /// <summary>
        /// Same as RemoveSelectedEWs for NS connectors, behind its own confirmation.
        /// </summary>
        public void RemoveSelectedNSs(List<Cell> cells)
        {
            var boxResult = MessageBox.Show("Are you sure you want to remove selected NSs?", "Confirm Remove NSs", MessageBoxButtons.YesNo);
            if (boxResult == DialogResult.Yes)
            {
                var removeNSs = new List<NorthSouthConnector>();
                foreach (var cell in cells)
                {
                    foreach (NorthSouthConnector ns in m_model.Grid.NS)
                    {
                        if (ns.North.Col == cell.Col && ns.North.Row == cell.Row || ns.South.Col == cell.Col && ns.South.Row == cell.Row)
                        {
                            ns.South.North = null;
                            ns.North.South = null;
                            removeNSs.Add(ns);
                        }
                    }
                }
                foreach (var NS in removeNSs)
                {
                    m_model.Grid.NS.Remove(NS);
                }
            }
        }        

        /// <summary>
        /// Linear scan in which the first cell in Grid.Cells order that contains the point's X and
        /// Y wins; null when none does.
        /// </summary>
        private Cell FindCell(Point3D pt)
        {
            foreach (Cell cell in m_model.Grid.Cells)
            {
                if (cell.Contains(pt.X, pt.Y))
                {
                    return cell;
                }
            }
            return null;
        }

        /// <summary>
        /// Second step of placing an EW connector, which pairs ECell with the cell under pt;
        /// nothing happens unless both cells exist.
        /// </summary>
        public void AddConnectorEW(Point3D pt)
        {
            EastWestConnector EW = null;
            var locatedCell = FindCell(pt);
            if (locatedCell != null && ECell != null)
            {
                // Neighbours with Code -9 are marked inactive on both cells, so they count as free
                // sides in the checks below.
                if (locatedCell.East != null && locatedCell.East.Code == -9)
                {
                    locatedCell.East.IsActive = false;
                }

                if (locatedCell.West != null && locatedCell.West.Code == -9)
                {
                    locatedCell.West.IsActive = false;
                }

                if (ECell.East != null && ECell.East.Code == -9)
                {
                    ECell.East.IsActive = false;
                }

                if (ECell.West != null && ECell.West.Code == -9)
                {
                    ECell.West.IsActive = false;
                }

                // ECell goes first when the clicked cell's East and ECell's West are free;
                // otherwise the reverse order is tried with the clicked cell's West and ECell's
                // East. If neither holds, no connector is made and ECell stays set.
                if ((locatedCell.East == null || !locatedCell.East.IsActive) && (ECell.West == null || !ECell.West.IsActive))
                {
                    EW = new EastWestConnector(ECell, locatedCell);
                }
                else if ((locatedCell.West == null || !locatedCell.West.IsActive) && (ECell.East == null || !ECell.East.IsActive))
                {
                    EW = new EastWestConnector(locatedCell, ECell);
                }

                var found = false; // Check whether the connector exists
                if (EW != null)
                {
                    foreach (EastWestConnector ew in m_model.Grid.EW)
                    {
                        // The new object is compared with == against each stored connector; on a
                        // match nothing is added and ECell stays set.
                        if (EW == ew)
                        {
                            found = true;
                            break;
                        }
                    }
                    if(found == false)
                    {
                        m_model.Grid.EW.Add(EW);
                        ECell = null;
                    }
                }
            }
        }

        /// <summary>
        /// First step of EW placement: it clears ECell, then stores the cell at col, row only when
        /// its East or West side is null or inactive once Code -9 neighbours are deactivated. A
        /// missing cell, or one with both sides active, leaves ECell null.
        /// </summary>
        public void AddConnectorE(int col, int row)
        {
            ECell = null;
            Cell cell = this.m_model.Grid.Cell(col, row);

            if (cell != null)
            {
                if (cell.East != null && cell.East.Code == -9)
                {
                    cell.East.IsActive = false;
                }

                if (cell.West != null && cell.West.Code == -9)
                {
                    cell.West.IsActive = false;
                }

                if (cell.East == null || !cell.East.IsActive || cell.West == null || !cell.West.IsActive)
                {
                    ECell = cell;
                }
            }
        }

        /// <summary>
        /// NS counterpart of AddConnectorEW using NCell: NCell goes first when the clicked cell's
        /// North and NCell's South are free, and otherwise the reverse order is tried with the
        /// clicked cell's South and NCell's North.
        /// </summary>
        public void AddConnectorNS(Point3D pt)
        {
            NorthSouthConnector NS = null;
            Cell locatedCell = FindCell(pt);
            if (locatedCell != null && NCell != null)
            {
                if (locatedCell.North != null && locatedCell.North.Code == -9)
                {
                    locatedCell.North.IsActive = false;
                }
                if (locatedCell.South != null && locatedCell.South.Code == -9)
                {
                    locatedCell.South.IsActive = false;
                }

                if (NCell.North != null && NCell.North.Code == -9)
                {
                    NCell.North.IsActive = false;
                }
                if (NCell.South != null && NCell.South.Code == -9)
                {
                    NCell.South.IsActive = false;
                }

                if ((locatedCell.North == null || !locatedCell.North.IsActive) && (NCell.South == null || !NCell.South.IsActive))
                {
                    NS = new NorthSouthConnector(NCell, locatedCell);
                }
                else if ((locatedCell.South == null || !locatedCell.South.IsActive) && (NCell.North == null || !NCell.North.IsActive))
                {
                    NS = new NorthSouthConnector(locatedCell, NCell);
                }

                var found = false; // Check whether the connector exists
                if (NS != null)
                {
                    foreach (NorthSouthConnector ns in m_model.Grid.NS)
                    {
                        if (NS == ns)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (found == false)
                    {
                        m_model.Grid.NS.Add(NS);
                        NCell = null;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds cellsConnNorth from the Cell objects in the selection and drops any other kind
        /// of object; both group methods read this list, so it must be built before them.
        /// </summary>
        public void Add2ListCells(Model model, Selection selection)
        {
            cellsConnNorth = new List<Cell>();
            foreach (var obj in selection.Objects)
            {
                if (obj is Cell)
                {
                    cellsConnNorth.Add(obj as Cell);
                }
            }
        }

        /// <summary>
        /// NS version of AddConnectorE, which stores NCell when the cell's North or South side is
        /// free.
        /// </summary>
        public void AddConnectorN(int col, int row)
        {
            NCell = null;
            Cell cell = this.m_model.Grid.Cell(col, row);

            if (cell != null)
            {
                if (cell.North != null && cell.North.Code == -9)
                {
                    cell.North.IsActive = false;
                }
                if (cell.South != null && cell.South.Code == -9)
                {
                    cell.South.IsActive = false;
                }

                if (cell.North == null || !cell.North.IsActive || cell.South == null || !cell.South.IsActive)
                {
                    NCell = cell;
                }
            }
        }

        /// <summary>
        /// Adds each proposed NS connector that Grid.NS doesn't already hold by == comparison;
        /// nothing is added when no selected cell has a free North or South side. The foreach casts
        /// each CellConnector to NorthSouthConnector.
        /// </summary>
        public void AddGroupNS()
        {
            List<CellConnector> CellConns = AddGroupNS(cellsConnNorth);
            if (CellConns == null)
            {
                return;
            }
            foreach (NorthSouthConnector connNS in CellConns)
            {
                if (!Exist(connNS, m_model.Grid.NS))
                {
                    m_model.Grid.NS.Add(connNS);
                }
            }
        }

        /// <summary>
        /// EW version of AddGroupNS, working on the same selected cells.
        /// </summary>
        public void AddGroupEW()
        {
            List<CellConnector> CellConns = AddGroupEW(cellsConnNorth);
            if (CellConns == null)
            {
                return;
            }
            foreach (EastWestConnector connEW in CellConns)
            {
                if (!Exist(connEW, m_model.Grid.EW))
                {
                    m_model.Grid.EW.Add(connEW);
                }
            }
        }

        /// <summary>
        /// Sorts the cells into cellsS, whose South is null or inactive, and cellsN, whose North
        /// is; a cell free on both sides lands in both lists. With both lists filled, the shorter
        /// one is matched against the longer one and a tie puts cellsN first. With one list filled,
        /// its cells are paired with cells found in the grid, and with none the result is null.
        /// Example: A free only to the south, with B and C free only to the north, gives cellsS =
        /// [A] and cellsN = [B, C], so type 0 matches A among B and C.
        /// </summary>
        private List<CellConnector> AddGroupNS(List<Cell> cells)
        {
            List<CellConnector> connNS = null;
            List<Cell> cellsS = new List<Cell>();
            List<Cell> cellsN = new List<Cell>();

            foreach (var cell in cells)
            {
                if (cell.South == null)
                {
                    cellsS.Add(cell);
                }
                else if (cell.South != null)
                {
                    // Marking a Code -9 neighbour inactive here is what lets this side count as
                    // free just below.
                    if (cell.South.Code == -9)
                    {
                        cell.South.IsActive = false;
                    }
                    if (!cell.South.IsActive)
                    {
                        cellsS.Add(cell);
                    }
                }
                if (cell.North == null)
                {
                    cellsN.Add(cell);
                }
                else if (cell.North != null)
                {
                    if (cell.North.Code == -9)
                    {
                        cell.North.IsActive = false;
                    }
                    if (!cell.North.IsActive)
                    {
                        cellsN.Add(cell);
                    }
                }
            }

            if (cellsS.Count > 0 && cellsN.Count > 0)
            {
                if (cellsS.Count < cellsN.Count)
                {
                    connNS = ConnectFromTwoSide(cellsS, cellsN, 0);
                }
                else
                {
                    connNS = ConnectFromTwoSide(cellsN, cellsS, 1);
                }
            }
            else if (cellsS.Count > 0)
            {
                connNS = ConnectFromOneSide(cellsS, 0);
            }
            else if (cellsN.Count > 0)
            {
                connNS = ConnectFromOneSide(cellsN, 1);
            }

            return connNS;
        }

        /// <summary>
        /// Same split as AddGroupNS using West and East: type 2 when cellsW is strictly shorter,
        /// and type 3 otherwise, ties included.
        /// </summary>
        private List<CellConnector> AddGroupEW(List<Cell> cells)
        {
            List<CellConnector> connEW = null;
            List<Cell> cellsW = new List<Cell>();
            List<Cell> cellsE = new List<Cell>();

            foreach (var cell in cells)
            {
                if (cell.West == null)
                {
                    cellsW.Add(cell);
                }
                else if (cell.West != null)
                {
                    if (cell.West.Code == -9)
                    {
                        cell.West.IsActive = false;
                    }
                    if (!cell.West.IsActive)
                    {
                        cellsW.Add(cell);
                    }
                }
                if (cell.East == null)
                {
                    cellsE.Add(cell);
                }
                else if (cell.East != null)
                {
                    if (cell.East.Code == -9)
                    {
                        cell.East.IsActive = false;
                    }
                    if (!cell.East.IsActive)
                    {
                        cellsE.Add(cell);
                    }
                }
            }

            if (cellsW.Count > 0 && cellsE.Count > 0)
            {
                if (cellsW.Count < cellsE.Count)
                {
                    connEW = ConnectFromTwoSide(cellsW, cellsE, 2);
                }
                else
                {
                    connEW = ConnectFromTwoSide(cellsE, cellsW, 3);
                }
            }
            else if (cellsW.Count > 0)
            {
                connEW = ConnectFromOneSide(cellsW, 2);
            }
            else if (cellsE.Count > 0)
            {
                connEW = ConnectFromOneSide(cellsE, 3);
            }

            return connEW;
        }

        /// <summary>
        /// Greedy, order-keeping matching of cells1 to cells2. Both lists are sorted by Row for
        /// types 2 and 3 and by Col otherwise. Each cells1 entry then takes the nearest cells2
        /// entry that is not its neighbour, searching only past the previous match, so matches
        /// never go backwards and the first pass uses no cells2 entry twice.
        /// </summary>
        private List<CellConnector> ConnectFromTwoSide(List<Cell> cells1, List<Cell> cells2, int type)
        {
            List<CellConnector> conns = new List<CellConnector>();

            List<Cell> cells1L = new List<Cell>();
            List<Cell> cells2L = new List<Cell>();

            // type 0 is cell1North/cell2South; type = 1 is cell1South/cell2North; type 2 is cell1East/cell2West; type 3 is cell1West/cell2East

            if (type == 2 || type == 3)
            {
                cells1 = cells1.OrderBy(c => (c.Row)).ToList();
                cells2 = cells2.OrderBy(c => (c.Row)).ToList();
            }
            else
            {
                cells1 = cells1.OrderBy(c => (c.Col)).ToList();
                cells2 = cells2.OrderBy(c => (c.Col)).ToList();
            }
            var c1Length = cells1.Count;
            var c2Length = cells2.Count;
            double[] dist1 = new double[c1Length];
            int[] c1SIdx = new int[c1Length];
            var idxE = 0;
            // Example with centres taken as (Col, Row): cells1 at columns 2 and 5 on row 10,
            // cells2 at columns 1, 3 and 6 on row 20. Entry 0 takes column 1 at distance √101,
            // since column 3 ties and the strict > keeps the first, and idxE becomes 1. Entry 1
            // then compares column 3 (√104) with column 6 (√101) and takes 6.
            for (int i = 0; i < c1Length; i++)
            {
                // An entry that finds no candidate keeps -1 and leaves idxE where it was.
                c1SIdx[i] = -1;
                dist1[i] = Double.MaxValue;
                if (!Exist(cells1[i], cells1L))
                {
                    for (int j = idxE; j < c2Length; j++)
                    {
                        if (!Exist(cells2[j], cells2L) && !IsNeighbour(cells1[i],cells2[j]))
                        {
                            var tempDist = Dist(cells1[i], cells2[j]);
                            if (dist1[i] > tempDist)
                            {
                                c1SIdx[i] = j;
                                dist1[i] = tempDist;
                                // idxE ends one past the best match, so the next entry searches
                                // only beyond it.
                                idxE = j + 1;
                            }
                        }
                    }
                }
            }

            // Second pass builds the connectors in sorted order; cells2L records each cells2 entry
            // already used, so the ConnOpt search below skips it, because its range can overlap
            // the previous entry's range.
            for (int i = 0; i < c1Length; i++)
            {
                if (c1SIdx[i] >= 0)
                {
                    cells1L.Add(cells1[i]);

                    var start = c1SIdx[i];
                    // With ConnOpt 1 (lowest BELV) or 2 (highest BELV), the nearest match is
                    // replaced by a pick from the cells2 entries between the previous entry's
                    // match and the next entry's match, skipping cells already used and
                    // neighbours as the first pass does.
                    if (ConnOpt > 0)
                    {
                        // firstIdx is 0 for the first entry and also when the previous entry had
                        // no match, since -1 + 1 = 0. lastIdx is the end of cells2 for the last
                        // entry, but -1 when the next entry had no match, which leaves the range
                        // empty and keeps the nearest match.
                        var firstIdx = (i == 0 ? 0 : (c1SIdx[i - 1] + 1));
                        var lastIdx = i >= c1Length - 1 ? c2Length : c1SIdx[i + 1];
                        var minZ = float.MaxValue;
                        var maxZ = float.MinValue;
                        for (int j = firstIdx; j < lastIdx; j++)
                        {
                            var tempCell = cells2[j];
                            if (Exist(tempCell, cells2L) || IsNeighbour(cells1[i], tempCell))
                            {
                                continue;
                            }
                            // Strict comparisons keep the earliest of equal BELV values, and if
                            // every cell in the range is skipped, start stays at the nearest
                            // match.
                            if (ConnOpt == 1 && minZ > tempCell.BELV)
                            {
                                start = j;
                                minZ = tempCell.BELV;
                            }
                            if (ConnOpt == 2 && maxZ < tempCell.BELV)
                            {
                                start = j;
                                maxZ = tempCell.BELV;
                            }
                        }
                    }


                    // The cell with the free South (NS) or free West (EW) always comes first, the
                    // same argument order AddConnectorNS and AddConnectorEW use.
                    switch (type)
                    {
                        case 0:
                            conns.Add(new NorthSouthConnector(cells1[i], cells2[start]));
                            break;
                        case 1:
                            conns.Add(new NorthSouthConnector(cells2[start], cells1[i]));
                            break;
                        case 2:
                            conns.Add(new EastWestConnector(cells1[i], cells2[start]));
                            break;
                        case 3:
                            conns.Add(new EastWestConnector(cells2[start], cells1[i]));
                            break;
                    }
                    cells2L.Add(cells2[start]);
                }
            }

            return conns;
        }

        /// <summary>
        /// Pairs each cell with another grid cell found inside a box built from the cell's own
        /// geometry. idx1 and idx2 pick two entries of the cell's X and Y arrays, and their
        /// difference (dx, dy) sets the box's half-width. The box runs from the cell centre to a
        /// second centre moved by 1.5 × (dy, dx).
        /// </summary>
        public List<CellConnector> ConnectFromOneSide(List<Cell> cells, int type)
        {
            List<CellConnector> conns = new List<CellConnector>();

            int idx1 = -1;
            int idx2 = -1;
            // 0 is North; 1 is South, 2 is East, 3 is West
            switch (type)
            {
                case 0://NorthSouthConnector -- North
                    idx1 = 1;
                    idx2 = 2;
                    break;
                case 1://NorthSouthConnector -- South
                    idx1 = 3;
                    idx2 = 0;
                    break;
                case 2://EastWestConnector -- East
                    idx1 = 2;
                    idx2 = 3;
                    break;
                case 3://EastWestConnector -- West
                    idx1 = 0;
                    idx2 = 1;
                    break;
            }

            List<Cell> cellsL = new List<Cell>();

            for (int i = 0; i < cells.Count; i++)
            {
                var dx = cells[i].X[idx2] - cells[i].X[idx1];
                var dy = cells[i].Y[idx2] - cells[i].Y[idx1];
                var centerX01 = cells[i].Xc;
                var centerY01 = cells[i].Yc;
                // Example: centre (10, 10) with dx = 2 and dy = 0 gives a second centre at (10,
                // 13) and corners (8, 10), (12, 10), (12, 13) and (8, 13), a 4 by 3 box above the
                // centre.
                var centerX02 = centerX01 + 1.5 * (dy);
                var centerY02 = centerY01 + 1.5 * (dx);

                List<Point3D> cellboundary = new List<Point3D>();

                cellboundary.Add(new Point3D(centerX01 - dx, centerY01 + dy, 0));
                cellboundary.Add(new Point3D(centerX01 + dx, centerY01 - dy, 0));
                cellboundary.Add(new Point3D(centerX02 + dx, centerY02 - dy, 0));
                cellboundary.Add(new Point3D(centerX02 - dx, centerY02 + dy, 0));

                double minDist = Double.MaxValue;
                double minZ = Double.MaxValue;
                double maxZ = Double.MinValue;
                List<Cell> conCells = new List<Cell>();
                int idx = 0;
                int minIdx = -1;
                int minIdx2 = -1;
                int maxIdx = -1;
                Cell cN = null;
                Cell cNN = null;
                // Scans the first Grid.LC entries of Grid.Cells; the candidate's side chosen by
                // type must be null or inactive once a Code -9 neighbour is deactivated.
                for (int j = 0; j < m_model.Grid.LC; j ++)
                {
                    cN = m_model.Grid.Cells[j];
                    switch (type)
                    {
                        case 0:
                            cNN = cN.North;
                            break;
                        case 1:
                            cNN = cN.South;
                            break;
                        case 2:
                            cNN = cN.East;
                            break;
                        case 3:
                            cNN = cN.West;
                            break;
                    }
                    bool flag = false;
                    if (cNN == null)
                    {
                        flag = true;
                    }
                    else if (cNN != null)
                    {
                        if (cNN.Code == -9)
                        {
                            cNN.IsActive = false;
                        }
                        if (!cNN.IsActive)
                        {
                            flag = true;
                        }
                    }
                    // A candidate must also be unused by an earlier cell in this call, must be
                    // neither the cell itself nor one of its linked neighbours, and must have its
                    // centroid inside the box by a crossings test. Nearest, lowest BELV and
                    // highest BELV are tracked together as indexes into conCells, and strict
                    // comparisons keep the first of equal values.
                    if (flag && !Exist(cN, cellsL) && !IsNeighbour(cells[i], cN) && PointInPolygon.CrossingsTest(cN.Centroid, cellboundary))
                    {
                        var tempDist = Dist(cells[i], cN);
                        if (minDist > tempDist)
                        {
                            minIdx = idx;
                            minDist = tempDist;
                        }
                        if (minZ > cN.BELV)
                        {
                            minIdx2 = idx;
                            minZ = cN.BELV;
                        }
                        if (maxZ < cN.BELV)
                        {
                            maxIdx = idx;
                            maxZ = cN.BELV;
                        }

                        conCells.Add(cN);
                        idx++;
                    }
                }

                // ConnOpt picks which tracked candidate is used; with no candidate, or a ConnOpt
                // other than 0, 1 or 2, this cell gets no connector.
                cN = null;
                if (ConnOpt == 0 && minIdx >= 0)
                {
                    cN = conCells[minIdx];
                }
                if (ConnOpt == 1 && minIdx2 >= 0)
                {
                    cN = conCells[minIdx2];
                }
                if (ConnOpt == 2 && maxIdx >= 0)
                {
                    cN = conCells[maxIdx];
                }
                if (cN != null)
                {
                    switch(type)
                    {
                        case 0:
                            conns.Add(new NorthSouthConnector(cells[i], cN));
                            break;
                        case 1:
                            conns.Add(new NorthSouthConnector(cN, cells[i]));
                            break;
                        case 2:
                            conns.Add(new EastWestConnector(cells[i], cN));
                            break;
                        case 3:
                            conns.Add(new EastWestConnector(cN, cells[i]));
                            break;
                    }

                    // cellsL stops one grid cell from being matched by two selected cells in the
                    // same call.
                    cellsL.Add(cN);
                }
            }
            return conns;
        }

        /// <summary>
        /// Linear search with ==, true on the first match.
        /// </summary>
        private bool Exist<T>(T conn, List<T> conns) where T : CellConnector
        {
            foreach (var c in conns)
            {
                if (conn == c)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Two cells are neighbours when they share Row and Col, or when c2 matches c1's North,
        /// South, East or West link by Row and Col, whether or not that link is active; only c1's
        /// links are checked.
        /// </summary>
        private bool IsNeighbour(Cell c1, Cell c2)
        {
            if (c2.Row == c1.Row && c2.Col == c1.Col
                || (c1.North != null && c1.North.Row == c2.Row && c1.North.Col == c2.Col)
                || (c1.South != null && c1.South.Row == c2.Row && c1.South.Col == c2.Col)
                || (c1.East != null && c1.East.Row == c2.Row && c1.East.Col == c2.Col)
                || (c1.West != null && c1.West.Row == c2.Row && c1.West.Col == c2.Col))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True when FindCell on any connector returns non-null for the cell.
        /// </summary>
        private bool FindCell<T>(List<T> conns, Cell cell) where T : CellConnector
        {
            foreach (var conn in conns)
            {
                if (conn.FindCell(cell) != null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Linear search by == that the matching loops call once per candidate, so its cost grows
        /// with the number of cells already used.
        /// </summary>
        private bool Exist(Cell cN, List<Cell> cells)
        {
            foreach (var c in cells)
            {
                if (c == cN)
                {
                    return true;
                }
            }
            return false;
        }        

        /// <summary>
        /// Euclidean distance between the cell centres Xc, Yc: centres 3 apart in X and 4 apart in
        /// Y give 5.
        /// </summary>
        private static double Dist(Cell c1, Cell c2)
        {
            var dX = c2.Xc - c1.Xc;
            var dY = c2.Yc - c1.Yc;
            return Math.Sqrt(dX * dX + dY * dY);
        }

        #region Context Menu

        /// <summary>
        /// Builds a new menu on each call and leaves out the View in Map entry for 3D views.
        /// </summary>
        public override ContextMenu InitContexMenu()
        {
            m_menu = new ContextMenu();
            m_menu.MenuItems.Add(new MenuItem("Properties ...", new EventHandler(ChangePropertiesClick)));
            if (!m_isView3D)
            {
                m_menu.MenuItems.Add(new MenuItem("View in Map", new EventHandler(ViewExtentClick)));
            }
            m_menu.MenuItems.Add(new MenuItem("Table import and exports ...", new EventHandler(ModifyDataClick)));
            m_menu.MenuItems.Add("-");
            m_menu.MenuItems.Add(new MenuItem("Remove ...", new EventHandler(RemoveLayerClick)));
            
            return m_menu;
        }

        #endregion Context Menu

        /// <summary>
        /// Writes the base settings, then ShowSymbol and both pens under the keys ConnectorNS and
        /// ConnectorEW, the same keys ReadIniFile reads back.
        /// </summary>
        public override void WriteIniFile(StreamWriter fo, string Section)
        {
            base.WriteIniFile(fo, Section);
            fo.WriteLine("ShowSymbol      = {0}", m_ShowSymbol);
            IniWriter.WritePen(fo, "ConnectorNS", StyleNS);
            IniWriter.WritePen(fo, "ConnectorEW", StyleEW);
        }

        /// <summary>
        /// Pens missing from the file are read as null, and the current pens are then kept.
        /// </summary>
        public override void ReadIniFile(IniFile fi, string Section)
        {
            base.ReadIniFile(fi, Section);

            // ShowSymbol falls back to true when the key is missing.
            m_ShowSymbol = fi.ReadBoolean(Section, "ShowSymbol", true);
            StyleNS = fi.ReadPen(Section, "ConnectorNS", null) ?? StyleNS;
            StyleEW = fi.ReadPen(Section, "ConnectorEW", null) ?? StyleEW;
        }
    }
}
