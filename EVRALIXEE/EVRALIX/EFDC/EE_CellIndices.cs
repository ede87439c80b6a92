/*
 * Draws a map layer over a model grid, showing each cell's L index or its (column,row) pair at the
 * cell centre, optional red and blue lines from each cell to its West and South neighbours, and
 * any user-added text labels. Each property setter stores its value and then calls
 * ClearDisplayList, so the next Draw pass works from the new settings. Drawing happens only while
 * the layer is visible and m_gl_id is zero or less. Draw3D hands its viewer to Draw, so 2D and 3D
 * views share one path.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using EVRALIX.EFDC.Parameter;

namespace EVRALIX.EFDC
{
    public class EE_CellIndices : EFDC_Layer
    {
        protected Grid m_grid;
        protected bool m_south;
        protected bool m_east;
        /// <summary>
        /// Columns passed over between labels; the column step is m_skip_i + 1, so 0 labels every
        /// column and 2 labels columns 1, 4, 7 and so on.
        /// </summary>
        protected int m_skip_i;
        protected int m_skip_j;
        protected CellIndices m_mode;
        /// <summary>
        /// User labels, drawn after the index labels whatever the display mode is.
        /// </summary>
        protected LabelList m_list;
        private SolidBrush m_brush;

        public int SkipI
        {
            get { return m_skip_i; }
            set
            {
                m_skip_i = value;
                ClearDisplayList();
            }
        }
        public int SkipJ
        {
            get { return m_skip_j; }
            set
            {
                m_skip_j = value;
                ClearDisplayList();
            }
        }
        public CellIndices DisplayMode
        {
            get { return m_mode; }
            set
            {
                m_mode = value;
                ClearDisplayList();
            }
        }
        public bool ShowEast
        {
            get { return m_east; }
            set
            {
                m_east = value;
                ClearDisplayList();
            }
        }
        public bool ShowSouth
        {
            get { return m_south; }
            set
            {
                m_south = value;
                ClearDisplayList();
            }
        }
        /// <summary>
        /// Sets the layer bounds from the model grid's X and Y extents only when the grid has a
        /// model, and builds the context menu in the constructor.
        /// </summary>
        public EE_CellIndices(int id, Grid grid, Parameter.Parameter par)
            : base(id)
        {
            m_list = new LabelList(1);
            m_brush = new SolidBrush(System.Drawing.Color.Black);
            m_grid = grid;
            m_model = grid.Model;
            m_par = par;
            if (m_model != null)
            {
                m_bounds.SetLimX(m_model.Grid.Xmin, m_model.Grid.Xmax);
                m_bounds.SetLimY(m_model.Grid.Ymin, m_model.Grid.Ymax);
            }
            InitContexMenu();
        }
        public override ContextMenu InitContexMenu()
        {
            m_menu = new ContextMenu();
            m_menu.MenuItems.Add(new MenuItem("Edit", new EventHandler(ModifyDataClick)));
            // Clears only the user labels; the index labels are rebuilt from the grid on every
            // draw.
            m_menu.MenuItems.Add(new MenuItem("Reset User Labels", new EventHandler(ResetListClick)));
            m_menu.MenuItems.Add("-");
            m_menu.MenuItems.Add(new MenuItem("Remove Layer", new EventHandler(RemoveLayerClick)));
            return m_menu;
        }
        public void ResetListClick(object sender, EventArgs e) 
        {
            ClearUserLabel();
        }
        public void AddUserLabel(TextLabel label) 
        {
            m_list.Add(label);
        }
        public void ClearUserLabel()
        {
            m_list.Clear();
        }
        public override void Draw(Viewer viewer)
        {
            if (!m_visible) return;
            float offset = 0.1f;
            if (m_gl_id <= 0)
            {
                // ShowEast joins each cell to its West neighbour in red; cells with no West
                // neighbour are skipped.
                if (m_east)
                {
                    foreach (Cell c1 in m_grid.Cells)
                    {
                        Cell c2 = c1.West;
                        if (c2 != null)
                        {
                            viewer.DrawLine(new Point3D(c1.Xc, c1.Yc, c1.BELV + offset),
                                new Point3D(c2.Xc, c2.Yc, c2.BELV + offset), System.Drawing.Color.Red);
                        }
                    }
                }
                if (m_south)
                {
                    foreach (Cell c1 in m_grid.Cells)
                    {
                        Cell c2 = c1.South;
                        if (c2 != null)
                        {
                            viewer.DrawLine(new Point3D(c1.Xc, c1.Yc, c1.BELV + offset),
                                new Point3D(c2.Xc, c2.Yc, c2.BELV + offset), System.Drawing.Color.Blue);
                        }
                    }
                }
                // Loops run over rows 1..JC and columns 1..IC with the skip steps; a grid position
                // is labelled only when Sub2Ind gives an L above zero.
                if (m_mode == CellIndices.ShowL)
                {
                    int L;
                    for (int j = 1; j <= m_grid.JC; j = j + m_skip_j + 1)
                    {
                        for (int i = 1; i <= m_grid.IC; i = i + m_skip_i + 1)
                        {
                            L = m_grid.Sub2Ind(i, j);
                            if (L > 0)
                            {
                                Cell c = m_grid.Cell(L);
                                // The label is L + 1, so a cell with L = 5 is shown as "6".
                                viewer.WriteText(string.Format("{0}", L + 1), c.Xc, c.Yc, null, m_brush, TextAlign.MiddleCenter);
                            }
                        }
                    }
                }
                else if (m_mode == CellIndices.ShowIJ)
                {
                    int L;
                    for (int j = 1; j <= m_grid.JC; j = j + m_skip_j + 1)
                    {
                        for (int i = 1; i <= m_grid.IC; i = i + m_skip_i + 1)
                        {
                            L = m_grid.Sub2Ind(i, j);
                            if (L > 0)
                            {
                                Cell c = m_grid.Cell(L);
                                // Shows the cell's own Col and Row values, not the loop counters i
                                // and j.
                                viewer.WriteText(string.Format("({0},{1})", c.Col, c.Row), c.Xc, c.Yc, null, m_brush, TextAlign.MiddleCenter);
                            }
                        }
                    }
                }
                foreach (TextLabel l in m_list)
                {
                    // Each label is placed at its Position plus its Offset, centred on that point.
                    viewer.WriteText(l.Text, l.Position.X + l.Offset.X,l.Position.Y + l.Offset.Y , null, m_brush, TextAlign.MiddleCenter);
                }
                // Sets the current OpenGL colour back to black once this layer has drawn.
                OpenTK.Graphics.OpenGL.GL.Color3(System.Drawing.Color.Black);
            }
        }
        public override void Draw3D(View3D viewer, bool selectionMode = false)
        {
            // The selectionMode argument is not used, so selection passes draw the same output.
            Draw(viewer);
        }
    }
}
