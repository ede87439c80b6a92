/*
 * Draws and edits the model's channel modifiers, each a link between a host cell and a receiver
 * cell that Host and Reciever resolve against m_model. Draw joins the centres of each resolvable
 * pair with one line segment. When labels are on, it also marks the host end with an arrow and the
 * receiver end with a circle. The query and removal methods walk m_model.ModChan.SegChan and match
 * a modifier when one end lies at a given point or grid column and row. Style and ShowSymbol
 * round-trip through the ini routines.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using OpenTK.Graphics.OpenGL;
using System.Drawing;
using System.Drawing.Drawing2D;
using OpenTK;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Keeps no modifier list of its own; every method reads m_model.ModChan.SegChan fresh, so
    /// edits made elsewhere show on the next call.
    /// </summary>
    public class ModChanLayer : EFDC_Layer
    {
        protected bool m_ShowSymbol;
        /// <summary>
        /// m_isBottom and m_offset are passed to Cell.Center for both ends of every segment and
        /// symbol; m_isBottom is never set in this class, so it stays false.
        /// </summary>
        protected bool m_isBottom;
        protected float m_offset;

        public bool ShowSymbol { get { return m_ShowSymbol; } set { m_ShowSymbol = value; } }

        public Pen Style;

        public ModChanLayer(int id)
            : base(id)
        {
            m_ShowSymbol = true;
            m_offset = 0.1f;
            // Default pen; ReadIniFile replaces it with the stored pen.
            this.Style = new Pen(Color.Magenta, 1.5f);
            InitContexMenu();
            m_type = LayerType.LIST_CHANNEL;
        }

        public ModChanLayer(int id, Model model)
            : this(id)
        {
            // ID is assigned again after the chained constructor; the layer bounds are then set to
            // the full grid extent, but only when a model is supplied.
            this.ID = id;
            m_model = model;
            if (m_model != null)
            {
                this.Bounds.SetLimX(model.Grid.Xmin, model.Grid.Xmax);
                this.Bounds.SetLimY(model.Grid.Ymin, model.Grid.Ymax);
            }
        }

        //**********************************************************
        // Properties click
        public override void ChangePropertiesClick(object sender, System.EventArgs e)
        {
            // The modal dialog works on the live layer and model, so changes are in place once
            // ShowDialog returns; the form is disposed and the manager refreshed afterwards.
            frmModChan frmModChan = new frmModChan(m_model, this, null);
            Utilities.SetControlCenter(this.Manager.Parent, frmModChan);
            frmModChan.ShowDialog(this.Manager.Parent);
            frmModChan.Dispose();
            m_manager.RefreshData(null);
        }

        public object GetLineAt(Point3D pt, float tolerance)
        {
            // Returns the first modifier whose host or receiver cell contains the point's X and Y;
            // tolerance is not used, and a modifier with only one resolvable end can still match.
            foreach (ChannelModifier obj in this.m_model.ModChan.SegChan)
            {
                Cell host = obj.Host(m_model);
                Cell rev = obj.Reciever(m_model);

                if ((host != null && host.Contains(pt.X, pt.Y)) || (rev != null && rev.Contains(pt.X, pt.Y)))
                { return obj; }
            }
            return null;
        }

        // ***********************************************************************
        // draw grid elements

        public override void Draw(Viewer viewer)
        {
            if (!m_visible) return;

            // Segment geometry is only built while m_gl_id is not positive. Outside animation it
            // is recorded between BeginDisplayList and EndDisplayList, and CallDisplayList at the
            // end replays it.
            if (m_gl_id <= 0)
            {
                if (!viewer.IsAnimate)
                    BeginDisplayList();

                // With a Custom dash style no segments are emitted at all, though labels are still
                // drawn below.
                if (Style.DashStyle != DashStyle.Custom)
                {
                    GL.LineWidth(Style.Width);
                    GL.Color3(Style.Color);
                    GL.Enable(EnableCap.Blend);
                    GL.BlendFunc(OpenTK.Graphics.OpenGL.BlendingFactorSrc.SrcAlpha, OpenTK.Graphics.OpenGL.BlendingFactorDest.OneMinusSrcAlpha);
                    Viewer.SetLineStyle(Style);
                    GL.Begin(PrimitiveType.Lines);
                    foreach (ChannelModifier mod_n in m_model.ModChan.SegChan)
                    {
                        Cell host = mod_n.Host(m_model);
                        Cell rev = mod_n.Reciever(m_model);
                        // Modifiers whose host or receiver does not resolve to a cell are skipped,
                        // so each emitted pair of vertices forms one complete line.
                        if (host != null && rev != null)
                        {
                            Vector3 pt1 = host.Center(m_isBottom, m_offset);
                            Vector3 pt2 = rev.Center(m_isBottom, m_offset);
                            viewer.Vertex(pt1);
                            viewer.Vertex(pt2);
                        }
                    }
                    GL.End();
                    GL.Disable(EnableCap.Blend);
                }
                if (!viewer.IsAnimate)
                    EndDisplayList();
            }

            // Label symbols are drawn every frame, outside the display list, so they follow
            // current cell sizes and the IsLabeled flag.
            GL.LineWidth(1.0f);
            if (IsLabeled == true)
            {
                GL.Color3(Style.Color);
                SolidBrush brush = new SolidBrush(Style.Color);
                foreach (ChannelModifier mod_n in m_model.ModChan.SegChan)
                {
                    Cell host = mod_n.Host(m_model);
                    Cell rev = mod_n.Reciever(m_model);
                    if (host != null && rev != null)
                    {
                        Vector3 pt1 = host.Center(m_isBottom, m_offset);
                        Vector3 pt2 = rev.Center(m_isBottom, m_offset);
                        // Symbol size comes from the smallest cell side over both ends. Host
                        // 100×80 and receiver 60×90 give dx1 = 80, dx2 = 60, width = 60, so each
                        // symbol gets 15.
                        float dx1 = (host.DX < host.DY) ? host.DX : host.DY;
                        float dx2 = (rev.DX < rev.DY) ? rev.DX : rev.DY;
                        float width = ((dx1 < dx2) ? dx1 : dx2);
                        SymbolShape.DrawOpenGL(viewer, Style, brush, SymbolStyle.THREEQUARTERARROW, pt1.X, pt1.Y, pt1.Z, width * 0.25f);
                        SymbolShape.DrawOpenGL(viewer, Style, brush, SymbolStyle.Circle, pt2.X, pt2.Y, pt2.Z, width * 0.25f);
                    }
                }
                // The brush is created once per frame for all symbols and released here.
                brush.Dispose();
            }
            CallDisplayList();
        }

        public override void Draw3D(View3D viewer, bool selectionMode = false)
        {
            this.Draw(viewer);
        }

        /// <summary>
        /// Unlike GetLineAt, both ends must resolve before either is compared, and the first
        /// modifier with a matching column and row at either end is returned.
        /// </summary>
        public object GetChannelModifier(int col, int row)
        {
            foreach (ChannelModifier mod_n in m_model.ModChan.SegChan)
            {
                Cell host = mod_n.Host(m_model);
                Cell rev = mod_n.Reciever(m_model);
                if (host != null && rev != null)
                {
                    if ((host.Col == col && host.Row == row) || (rev.Col == col && rev.Row == row))
                    { return mod_n; }
                }
            }
            return null;
        }

        /// <summary>
        /// Removes at most one modifier, the first one with an end at the given column and row; the
        /// loop breaks before Remove, so the collection is not changed while it is being
        /// enumerated.
        /// </summary>
        public void RemoveChannelModifier(int col, int row)
        {
            ChannelModifier selmod = null;
            foreach (ChannelModifier mod_n in m_model.ModChan.SegChan)
            {
                Cell host = mod_n.Host(m_model);
                Cell rev = mod_n.Reciever(m_model);
                if ((host != null && host.Col == col && host.Row == row) || (rev != null && rev.Col == col && rev.Row == row))
                { selmod = mod_n; break; }
            }
            if (selmod != null)
                m_model.ModChan.SegChan.Remove(selmod);
        }

        public void RemoveChannelModifierGroup()
        {
            // Clears every modifier only after the user confirms; answering No leaves SegChan
            // unchanged.
            if (MessageBox.Show(lang.get_lang_msg(6050), lang.get_lang_msg(1109), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                m_model.ModChan.SegChan.Clear();
            }
        }

        public void RemoveSelectedChannelModifiers(List<Cell> cells)
        {
            if (MessageBox.Show(lang.get_lang_msg(2082), lang.get_lang_msg(1109), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Matches for all cells are gathered first and removed afterwards, so SegChan is
                // not altered while it is enumerated. A modifier whose two ends are both in the
                // selection is added to selmods twice.
                List<ChannelModifier> selmods = new List<ChannelModifier>();
                foreach (Cell cell in cells)
                {
                    foreach (ChannelModifier mod_n in m_model.ModChan.SegChan)
                    {
                        Cell host = mod_n.Host(m_model);
                        Cell rev = mod_n.Reciever(m_model);
                        if ((host != null && host.Col == cell.Col && host.Row == cell.Row) || (rev != null && rev.Col == cell.Col && rev.Row == cell.Row))
                        { selmods.Add(mod_n); }
                    }
                }
                foreach (ChannelModifier selmod in selmods)
                    m_model.ModChan.SegChan.Remove(selmod);
            }
        }

        /// <summary>
        /// Linear scan over all grid cells that returns the first one containing the point in X and
        /// Y, or null if none does.
        /// </summary>
        Cell GetCellAtPoint(Point3D pt)
        {
            foreach (Cell cell in m_model.Grid.Cells)
            {
                if (cell.Contains(pt.X, pt.Y))
                { return cell; }
            }
            return null;
        }

        public void AddChannelModifier(Point3D pt)
        {
            GetCellAtPoint(pt);
        }

        /// <summary>
        /// Plain Euclidean distance between cell centres in X and Y; centres at (0,0) and (3,4)
        /// give 5.
        /// </summary>
        static double DistanceBetweenTwoCells(Cell c1, Cell c2)
        {
            double x = c2.Xc - c1.Xc;
            double y = c2.Yc - c1.Yc;
            return Math.Sqrt(x * x + y * y);
        }

        //**********************************************
        // *** Layers handling routines
        #region Layer Handling

        public override ContextMenu InitContexMenu()
        {
            m_menu = new ContextMenu();

            m_menu.MenuItems.Add(new MenuItem("&Properties...", new System.EventHandler(this.ChangePropertiesClick)));
            // The View Extent entry is added only when m_isView3D is false at the moment the menu
            // is built.
            if (!m_isView3D)
                m_menu.MenuItems.Add(new MenuItem("View &Extent", new System.EventHandler(this.ViewExtentClick)));
            m_menu.MenuItems.Add(new MenuItem("Edit Modifiers Data", new System.EventHandler(this.ModifyDataClick)));
            m_menu.MenuItems.Add(new MenuItem("&Remove Layer...", new System.EventHandler(this.RemoveLayerClick)));
            return m_menu;
        }

        //**********************************************
        // *** IO routines
        // ********************************************
        //************************************************************
        /// <summary>
        /// Writes the channel modifier layer to an ini file.
        /// <b>Parameters:</b> StreamWriter for ini file.<br/>
        /// <b>Returns:</b> void
        /// </summary>
        public override void WriteIniFile(System.IO.StreamWriter fo, string Section)
        {
            base.WriteIniFile(fo, Section);
            // The bool is written in its default text form, and ReadIniFile reads it back with
            // true as the fallback.
            fo.WriteLine("ShowSymbol=" + m_ShowSymbol);
            IniWriter.WritePen(fo, "Style=", Style);
        }

        /// <summary>
        /// Reads the channel modifier layer from an ini file.
        /// <b>Parameters:</b> IniFile for ini file.<br/>
        /// <b>Returns:</b> void
        /// </summary>
        public override void ReadIniFile(IniFile fi, string Section)
        {
            base.ReadIniFile(fi, Section);
            m_ShowSymbol = fi.ReadBoolean(Section, "ShowSymbol", true);
            // The key passed here keeps the trailing "=" to match WritePen above. If the entry is
            // absent, ReadPen gives a new black pen for the null default.
            Style = fi.ReadPen(Section, "Style=", null);
        }
        #endregion
    }
}
