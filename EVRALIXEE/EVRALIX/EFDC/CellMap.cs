/*
 * Draws a model grid as a 2D OpenGL layer. Each cell is a quad centred on its integer column and
 * row, coloured by active state, by a per-position code, or by subdomain, according to the view
 * option. Update reads sizes, the largest cell DX/DY and the show cell from the model's grid, then
 * sets bounds and axis labels. Draw records one of three draw methods into a display list and
 * replays it. DrawLegend paints the matching key with GDI+, and the hit-test methods map world
 * points to cells or blocks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using OpenTK;
using OpenTK.Graphics.OpenGL;
using OpenTK.Input;

namespace EVRALIX.EFDC
{
    public class CellMap : EFDC_Layer
    {
        #region FIELDS
        /// <summary>
        /// Cell counts in the column and row directions, copied from the grid by Update;
        /// GenerateLabels uses them as the last label position.
        /// </summary>
        protected int m_IC;
        protected int m_JC;

        /// <summary>
        /// Label spacing, 1 by default; it must be positive, since GenerateLabels advances its
        /// loops by this step.
        /// </summary>
        protected int m_IStep;
        protected int m_JStep;

        protected Grid m_grd;
        /// <summary>
        /// Largest DX and DY over all cells, found by Update; non-regular drawing divides by these
        /// so the biggest cell spans one full unit.
        /// </summary>
        protected float m_DX;
        protected float m_DY;

        /// <summary>
        /// Cell at the model's ICShow/JCShow position, which DrawShowCell highlights; it stays null
        /// if Update has not run or the grid has no such cell.
        /// </summary>
        protected Cell m_showIJ;

        protected Color m_BgActive;
        protected Color m_BgInactive;
        /// <summary>
        /// Indexed directly by the grid code in DrawCellCodes and by 0..9 in the legend, so codes
        /// are expected to lie in 0..9.
        /// </summary>
        protected Color[] m_colors;
        protected Color m_domainLine;
        protected bool m_IsRegular;
        /// <summary>
        /// 1 selects code colouring and 2 selects subdomain colouring; any other value draws
        /// active/inactive colours.
        /// </summary>
        protected int m_view_opt;
        #endregion

        #region PROPERTIES
        public int IC { get { return m_IC; } }
        public int JC { get { return m_JC; } }
        /// <summary>
        /// Setting a step rebuilds the labels at once but does not call ReDraw.
        /// </summary>
        public int StepI { get { return m_IStep; } set { m_IStep = value; GenerateLabels(); } }
        public int StepJ { get { return m_JStep; } set { m_JStep = value; GenerateLabels(); } }
        public bool IsRegular { get { return m_IsRegular; } set { m_IsRegular = value; ReDraw(); } }

        public Color ActiveCell { get { return m_BgActive; } set { m_BgActive = value; ReDraw(); } }
        public Color InactiveCell { get { return m_BgInactive; } set { m_BgInactive = value; ReDraw(); } }
        public Color DomainLine { get { return m_domainLine; } set { m_domainLine = value; ReDraw(); } }

        public int ViewOption { get { return m_view_opt; } set { m_view_opt = value; ReDraw(); } }
        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// Sets label steps, default colours and regular sizing; the grid and model stay unset, so
        /// Draw does nothing until a grid is assigned.
        /// </summary>
        public CellMap(int id) : base(id)
        {
            m_IStep = 1;
            m_JStep = 1;

            m_BgActive = Color.LightYellow;
            m_BgInactive = Color.LightGray;
            m_colors = new Color[] { Color.White, Color.Cyan, Color.Lime, Color.Blue, Color.Green, Color.LightYellow,
                                     Color.Khaki, Color.MistyRose, Color.LightBlue, Color.Silver };
            m_domainLine = Color.Cyan;
            m_IsRegular = true;

            m_type = LayerType.Grid;
        }

        /// <summary>
        /// Only a non-null model names the layer, takes its grid and runs Update; with null, Update
        /// is skipped because it dereferences m_model.
        /// </summary>
        public CellMap(int id, Model model) : this(id)
        {
            m_model = model;
            if (m_model != null)
            {
                Name = model.RunID;
                m_grd = m_model.Grid;

                Update();
                InitContexMenu();
            }
        }
        #endregion

        #region PUBLIC METHODS
        /// <summary>
        /// Needs a non-null model; it recomputes cached sizes and scale, then rebuilds labels and
        /// requests a redraw.
        /// </summary>
        public void Update()
        {
            m_IC = m_model.Grid.IC;
            m_JC = m_model.Grid.JC;
            m_showIJ = m_model.Grid.Cell(m_model.ICShow, m_model.JCShow);

            m_DX = 0.0f;
            m_DY = 0.0f;
            foreach (Cell cell in m_model.Grid.Cells)
            {
                if (m_DX < cell.DX) m_DX = cell.DX;
                if (m_DY < cell.DY) m_DY = cell.DY;
            }

            // Cells sit at 1..IC and 1..JC, so the extra margins leave room for the labels at 0.5
            // and around the grid edge.
            Bounds.SetLimX(0.0, m_IC + 2);
            Bounds.SetLimY(-2.0, m_JC + 2);
            
            GenerateLabels();
            IsLabeled = true;
            ReDraw();
        }

        /// <summary>
        /// Rebuilds every axis label from scratch; position 0 is skipped, so with JC=10 and a step
        /// of 3 rows 3, 6 and 9 are labelled.
        /// </summary>
        public void GenerateLabels()
        {
            TextLabel label;

            System.Drawing.Font tfont = new System.Drawing.Font(StringConstants.FontName, 8);
            LabelStyle column_style = new LabelStyle() { Align = 7, Font = tfont };
            LabelStyle row_style = new LabelStyle() { Align = 3, Font = tfont };

            System.Drawing.PointF column_offset = new System.Drawing.PointF(10, 0);
            System.Drawing.PointF row_offset = new System.Drawing.PointF(0, 10);

            m_label_list.Clear();

            {
                // Row labels sit at x=0.5, just left of column 1, and are shifted 10 pixels
                // vertically by row_offset.
                for (int p = 0; p <= m_JC; p += m_JStep)
                {
                    if (p > 0)
                    {
                        label = new TextLabel(0.5, p, 0.0, p.ToString());
                        label.Offset = row_offset;
                        label.Style = row_style;

                        m_label_list.Add(label);
                    }
                }
            }

            {
                // Column labels sit at y=0.5, just below row 1, and are shifted 10 pixels
                // horizontally.
                for (int p = 0; p <= m_IC; p += m_IStep)
                {
                    if (p > 0)
                    {
                        label = new TextLabel(p, 0.5, 0.0, p.ToString()); 
                        label.Offset = column_offset;
                        label.Style = column_style;

                        m_label_list.Add(label);
                    }
                }
            }
        }

        /// <summary>
        /// Swatches of size w×h are stacked from y = m + 2h, one every h+m pixels; with h=10 and
        /// m=4 they start at 24, 38, 52 and so on, each labelled to the right.
        /// </summary>
        public void DrawLegend(Graphics g, Rectangle r, Font font, int w, int h, int m)
        {
            string sd;
            int c, d, x = m;

            if (m_view_opt == 1)
            {
                for (d = 0; d < 10; d++)
                {
                    // Alignment width 0 prints d without padding, unlike the subdomain branch's
                    // zero-padded "{0:000}", which turns 7 into "007".
                    sd = String.Format("{0,00}", d);
                    c = m + 2 * h + d * (h + m);

                    using (SolidBrush brush = new SolidBrush(m_colors[d])) g.FillRectangle(brush, x, c, w, h);
                    g.DrawRectangle(Pens.Black, x, c, w, h);
                    g.DrawString(sd, font, Brushes.Black, x + w + m, c);
                }
            }
            else if (m_view_opt == 2 && m_grd.Decomp != null && m_grd.Decomp.ND > 1)
            {
                // This branch runs only when the grid has more than one subdomain; numbering and
                // ramp lookup are 1-based to match cell.Domain in DrawSubDomains.
                int nd = m_grd.Decomp.ND;
                m_colorramp.SetLimits(1, nd);
                for (d = 0; d < nd; d++)
                {
                    sd = String.Format("{0:000}", d+1);
                    c = m + 2 * h + d * (h + m);

                    Color color = m_colorramp.Interpolate(d+1, false);

                    using (SolidBrush brush = new SolidBrush(color)) g.FillRectangle(brush, x, c, w, h);
                    g.DrawRectangle(Pens.Black, x, c, w, h);
                    g.DrawString(sd, font, Brushes.Black, x + w + m, c);
                }
            }
            else
            {
                string[] s = { "ACTIVE", "IN ACTIVE" };
                // The inactive swatch uses m_BgInactive, so it matches the
                // inactive colour the map draws.
                Color[] r1 = { m_BgActive, m_BgInactive };
                for (int n = 0; n < 2; n++)
                {
                    c = m + 2 * h + n * (h + m);
                    using (SolidBrush brush = new SolidBrush(r1[n])) g.FillRectangle(brush, x, c, w, h);
                    g.DrawRectangle(Pens.Black, x, c, w, h);
                    g.DrawString(s[n], font, Brushes.Black, x + w + m, c);
                }

            }
            
        }

        /// <summary>
        /// Draws nothing when hidden or when no grid is set.
        /// </summary>
        public override void Draw(Viewer viewer)
        {
            if (m_visible && m_grd != null)
            {
                // The draw methods record into a display list between BeginDisplayList and
                // EndDisplayList, and they run only while m_gl_id is not positive; CallDisplayList
                // then replays what was recorded.
                if (m_gl_id <= 0)
                {
                    switch (m_view_opt)
                    {
                        case 1: DrawCellCodes(viewer); break;
                        case 2: DrawSubDomains(viewer); break;
                        default: DrawCellMap(viewer); break;
                    }
                }

                CallDisplayList();

                // Labels are drawn on every call, outside the display list.
                if (IsLabeled) m_label_list.Draw(viewer, false);
            }
        }

        #region Draw Methods
        /// <summary>
        /// Fills each cell with its active or inactive colour and then outlines it. The x/y arrays
        /// give the four corners counter-clockwise from lower-left as ±half-size offsets.
        /// </summary>
        public void DrawCellMap(Viewer viewer)
        {
            int[] x = { -1, 1, 1, -1 };
            int[] y = { -1, -1, 1, 1 };
            int c, d;

            float x0 = 0.5f, y0 = 0.5f, dx = 1, dy =  1;

            if (!m_IsRegular)
            {
                // Non-regular scale: with m_DX=200, a cell of DX=100 gets dx = 0.5/200·100 = 0.25,
                // so it spans half a unit, while the widest cell spans a full unit.
                x0 = 0.5f / m_DX;
                y0 = 0.5f / m_DY;
            }

            BeginDisplayList();

            GL.Begin(BeginMode.Quads);

            foreach (Cell cell in m_grd.Cells)
            {
                c = cell.Col; d = cell.Row;

                if (!m_IsRegular)
                {
                    dx = x0 * cell.DX;
                    dy = y0 * cell.DY;
                }
                else
                {
                    dx = x0;
                    dy = y0;
                }

                GL.Color3(cell.IsActive ? m_BgActive : m_BgInactive);

                for (int p = 0; p < 4; p++) GL.Vertex2(c + x[p] * dx, d + y[p] * dy);
            }

            GL.End();

            // Outlines are drawn only for a positive width and a non-transparent colour. They
            // follow the closed Quads block because OpenGL does not allow Begin/End to nest.
            if (m_line.Width > 0 && m_line.Color != Color.Transparent)
            {
                GL.LineWidth(m_line.Width);
                GL.Color3(m_line.Color);

                foreach (Cell cell in m_grd.Cells)
                {
                    c = cell.Col; d = cell.Row;

                    if (!m_IsRegular)
                    {
                        dx = x0 * cell.DX;
                        dy = y0 * cell.DY;
                    }
                    else
                    {
                        dx = x0;
                        dy = y0;
                    }

                    GL.Begin(BeginMode.LineLoop);
                    for (int p = 0; p < 4; p++) GL.Vertex2(c + x[p] * dx, d + y[p] * dy);
                    GL.End();
                }
            }

            EndDisplayList();
        }

        /// <summary>
        /// Walks the full IC×JC rectangle rather than the cell list, so every position gets its
        /// code colour; sizes are always unit squares whatever IsRegular says, and outlines are
        /// drawn only for existing cells.
        /// </summary>
        public void DrawCellCodes(Viewer viewer)
        {
            int[] x = { -1, 1, 1, -1 };
            int[] y = { -1, -1, 1, 1 };

            float x0 = 0.5f, y0 = 0.5f;
            int c, d, p;

            BeginDisplayList();

            GL.Begin(BeginMode.Quads);
            for (int jj = 0; jj < m_grd.JC; jj++)
            {
                d = jj + 1;
                for (int ii = 0; ii < m_grd.IC; ii++)
                {
                    c = ii + 1;
                    // The code is used as an index into m_colors; p is then reused as the corner
                    // counter.
                    p = m_grd.Code(c, d);

                    GL.Color3(m_colors[p]);
                    for (p = 0; p < 4; p++) GL.Vertex2(c + x[p]*x0, d + y[p]*y0);
                }
            }
            GL.End();

            if (m_line.Width > 0 && m_line.Color != Color.Transparent)
            {
                GL.LineWidth(m_line.Width);
                GL.Color3(m_line.Color);

                foreach (Cell cell in m_grd.Cells)
                {
                    c = cell.Col;
                    d = cell.Row;

                    GL.Begin(BeginMode.LineLoop);

                    for (p = 0; p < 4; p++) GL.Vertex2(c + x[p] * x0, d + y[p] * y0);

                    GL.End();
                }
            }

            EndDisplayList();
        }

        /// <summary>
        /// Same layout as DrawCellMap, but active cells take a colour-ramp shade from their
        /// subdomain number.
        /// </summary>
        public void DrawSubDomains(Viewer viewer)
        {
            int[] x = { -1, 1, 1, -1 };
            int[] y = { -1, -1, 1, 1 };

            // With no decomposition, or with only one subdomain, cells fall back to
            // active/inactive colours.
            bool bActiveSD = m_grd.Decomp != null ? m_grd.Decomp.ND > 1 : false;
            if (bActiveSD) m_colorramp.SetLimits(1, m_grd.Decomp.ND);

            Color color;
            int c, d;

            float x0 = 0.5f, y0 = 0.5f, dx = 1, dy = 1;
            if (!m_IsRegular)
            {
                x0 = 0.5f/m_DX;
                y0 = 0.5f/m_DY;
            }            

            BeginDisplayList();

            GL.Begin(BeginMode.Quads);

            foreach (Cell cell in m_grd.Cells)
            {
                c = cell.Col;
                d = cell.Row;

                if (!m_IsRegular)
                {
                    dx = x0 * cell.DX;
                    dy = y0 * cell.DY;
                }
                else
                {
                    dx = x0;
                    dy = y0;
                }

                if (cell.IsActive & bActiveSD)
                    color = m_colorramp.Interpolate(cell.Domain, false);
                else
                    color = cell.IsActive ? m_BgActive : m_BgInactive;

                GL.Color3(color);
                for (int p = 0; p < 4; p++) GL.Vertex2(c + x[p] * dx, d + y[p] * dy);
            }

            GL.End();

            if (m_line.Width > 0 && m_line.Color != Color.Transparent)
            {
                GL.LineWidth(m_line.Width);
                GL.Color3(m_line.Color);

                foreach (Cell cell in m_grd.Cells)
                {
                    c = cell.Col; d = cell.Row;

                    if (!m_IsRegular)
                    {
                        dx = x0 * cell.DX;
                        dy = y0 * cell.DY;
                    }
                    else
                    {
                        dx = x0;
                        dy = y0;
                    }

                    GL.Begin(BeginMode.LineLoop);
                    for (int p = 0; p < 4; p++) GL.Vertex2(c + x[p] * dx, d + y[p] * dy);
                    GL.End();
                }
            }

            EndDisplayList();
        }

        /// <summary>
        /// Outlines one cell in immediate mode, outside any display list, using the pen's width and
        /// colour. The combined 0.5/m_DX·cell.DX scale gives the same half-size that DrawCellMap
        /// uses.
        /// </summary>
        public void DrawCell(View2D viewer, Cell cell, Pen pen)
        {
            int[] x = { -1, 1, 1, -1 };
            int[] y = { -1, -1, 1, 1 };

            float x0 = 0.5f, y0 = 0.5f;

            float cx = cell.Col;
            float cy = cell.Row;

            if (!m_IsRegular)
            {
                x0 = 0.5f / m_DX * cell.DX;
                y0 = 0.5f / m_DY * cell.DY;
            }

            GL.LineWidth(pen.Width); GL.Color3(pen.Color);
            {
                GL.Begin(BeginMode.LineLoop);
                for (int p = 0; p < 4; p++) GL.Vertex2(cx + x[p] * x0, cy + y[p] * y0);
                GL.End();
            }
        }

        /// <summary>
        /// Does nothing when no show cell is set; otherwise it fills the cell in yellow and then
        /// outlines it with the layer's line style.
        /// </summary>
        public void DrawShowCell(View2D viewer)
        {
            if (m_showIJ == null) return;

            int[] x = { -1, 1, 1, -1 };
            int[] y = { -1, -1, 1, 1 };

            float x0 = 0.5f, y0 = 0.5f;

            float cx = m_showIJ.Col;
            float cy = m_showIJ.Row;

            if (!m_IsRegular)
            {
                x0 = 0.5f / m_DX * m_showIJ.DX;
                y0 = 0.5f / m_DY * m_showIJ.DY;
            }
            
            GL.Color3(Color.Yellow);
            GL.Begin(BeginMode.Quads);
            for (int p = 0; p < 4; p++) GL.Vertex2(cx + x[p] * x0, cy + y[p] * y0);
            GL.End();
            
            DrawCell(viewer, m_showIJ, m_line);
        }

        /// <summary>
        /// Updates the model's show position and the cached cell only when a model is present; cell
        /// must be non-null, and no redraw is requested.
        /// </summary>
        public void SetShowCell(Cell cell)
        {
            if (m_model != null)
            {
                {
                    m_model.ICShow = cell.Col;
                    m_model.JCShow = cell.Row;
                    m_showIJ = cell;
                }
            }
        }
        #endregion
        #endregion

        #region VIRTUAL METHODS
        /// <summary>
        /// Cell centres lie on integers, so rounding picks the nearest cell: (3.4, 7.6) gives
        /// column 3, row 8. Math.Round rounds exact halves to even, so 2.5 maps to 2.
        /// </summary>
        public override object GetGridCellAtPoint(Point3D pt, float tolerance)
        {
            if (m_grd == null) return null;

            int col = (int)Math.Round(pt.X);
            int row = (int)Math.Round(pt.Y);

            return m_grd.Cell(col, row);
        }

        /// <summary>
        /// Truncates the point rather than rounding it and scans blocks from index 1, so index 0 is
        /// never returned; the first block in list order that contains the point wins.
        /// </summary>
        public object GetGridBlockAtPoint(Point3D pt)
        {
            if (m_grd == null || m_grd.Blocks == null) return null;

            for (int k = 1; k < m_grd.Blocks.Count; k++)
            {
                GridBlock blk = m_grd.Blocks[k];
                if (blk.Contains((int)pt.X, (int)pt.Y, 2)) return blk;
            }
            return null;
        }

        /// <summary>
        /// Tries row+1, row-1, col+1, then col-1, and returns the first cell that exists, or null
        /// if none does.
        /// </summary>
        public Cell GetNeighbourCell(int col, int row)
        {
            if (m_grd == null) return null;

            Cell cell = m_grd.Cell(col, row + 1);
            if (cell != null) return cell;

            cell = m_grd.Cell(col, row - 1);
            if (cell != null) return cell;

            cell = m_grd.Cell(col + 1, row);
            if (cell != null) return cell;

            cell = m_grd.Cell(col - 1, row);
            if (cell != null) return cell;

            return null;
        }

        /// <summary>
        /// A null result from the grid means no cell was added; a new cell is marked active and the
        /// layer redrawn.
        /// </summary>
        public void AddNewCell(int col, int row)
        {
            if (m_grd == null) return;

            Cell cell = m_grd.AddNewCell(col, row);
            if (cell != null)
            {
                cell.IsActive = true;
                ReDraw();
            }
        }
        #endregion

        #region EVENT METHODS

        /// <summary>
        /// Builds the layer's right-click menu; the extent item is left out in 3D views.
        /// </summary>
        public override ContextMenu InitContexMenu()
        {
            m_menu = new ContextMenu();
            m_menu.MenuItems.Add("Change &Properties", new EventHandler(this.ChangePropertiesClick));
            if (!(m_isView3D)) m_menu.MenuItems.Add("&View Layer Extent", new EventHandler(this.ViewExtentClick));
            m_menu.MenuItems.Add("&Modify Data", new EventHandler(this.ModifyDataClick));
            m_menu.MenuItems.Add("-");
            m_menu.MenuItems.Add("Remove &Layer", new EventHandler(this.RemoveLayerClick));

            return m_menu;
        }
        #endregion
    }
}
