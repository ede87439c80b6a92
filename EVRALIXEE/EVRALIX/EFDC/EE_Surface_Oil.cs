/*
 * Draws an oil-spill surface layer over a background of the model domain and saves and loads that
 * background's settings. Draw paints the background first and then the base surface on top of it.
 * Outside animation, the background's active cells and outline are recorded once into an OpenGL
 * display list whose id is kept in m_glBG_id. Later frames replay that list until ReDrawBG deletes
 * it. During animation the background is drawn directly on every frame and no list is built.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;


namespace EVRALIX.EFDC
{
    public class EE_Surface_Oil : EE_Surface
    {
        public Color BGColor;
        public bool showDomain_outline;
        public Pen DomainOutLine;

        /// <summary>
        /// Holds the OpenGL display-list id for the background. -1 means no list exists, so the
        /// next non-animated Draw_BGDomain compiles a new one.
        /// </summary>
        protected int m_glBG_id;

        /// <summary>
        /// In this class these two values are only read and written by the ini methods; nothing
        /// here draws with them.
        /// </summary>
        public float ToleraceWid;
        public bool UseTolerance;

        public EE_Surface_Oil(int id) : base(id)
        {
            BGColor = Color.LightYellow;
            showDomain_outline = true;
            DomainOutLine = new Pen(Color.Gray, 1);

            m_glBG_id = -1;

            m_type = LayerType.C_OIL_SPILL;
        }

        public EE_Surface_Oil(int id, Model model, Parameter.Parameter par, float[] data, bool interp)
             : base(id, model, par, data, interp, EFDC.Parameter.View3DType.None)
        {
            BGColor = Color.LightYellow;
            showDomain_outline = true;
            DomainOutLine = new Pen(Color.Gray, 1);

            m_glBG_id = -1;
        }

        /// <summary>
        /// Both the outline flag and layer visibility must be on, otherwise nothing is drawn,
        /// including the cell fill.
        /// </summary>
        public void Draw_BGDomain(Viewer viewer)
        {
            if ((!showDomain_outline) || (!m_visible))
                return;

            // Animated frames draw straight to the viewer every call, because a cached list would
            // have to be rebuilt anyway.
            if (viewer.IsAnimate == true)
            {
                foreach (Cell c in m_model.Grid.Cells)
                    if (c.IsActive == true)
                        c.Draw(viewer, BGColor, c.BELV);
                if (showDomain_outline == true)
                {
                    List<Polyline3D> pgns = m_model.Grid.Outline();

                    foreach (Polyline3D pline in pgns)
                    {
                        pline.Style = DomainOutLine;
                        pline.DrawLinearLines(viewer);
                    }
                }

                return;
            }

            // No cached list yet: the cell and outline draws below run between NewList and
            // EndList, so they are recorded for reuse.
            if (m_glBG_id <= 0)
            {
                if (viewer.IsAnimate == false)
                {
                    m_glBG_id = OpenTK.Graphics.OpenGL.GL.GenLists(1);
                    OpenTK.Graphics.OpenGL.GL.NewList(m_glBG_id, OpenTK.Graphics.OpenGL.ListMode.Compile);
                }

                foreach (Cell c in m_model.Grid.Cells)
                    if (c.IsActive == true)
                        c.Draw(viewer, BGColor, c.BELV);
                if (showDomain_outline == true)
                {
                    List<Polyline3D> pgns = m_model.Grid.Outline();

                    foreach (Polyline3D pline in pgns)
                    {
                        pline.Style = DomainOutLine;
                        viewer.DrawOutline(DomainOutLine, pline);
                    }
                }

                if (viewer.IsAnimate == false)
                    OpenTK.Graphics.OpenGL.GL.EndList();
            }

            // If replaying fails, the id is reset so the next call compiles a fresh list instead
            // of failing again.
            if (m_glBG_id >= 0)
            {
                try { OpenTK.Graphics.OpenGL.GL.CallList(m_glBG_id); }
                catch { m_glBG_id = -1; }
            }

        }

        /// <summary>
        /// Call this whenever background colour, pen or grid change, so the next draw records a new
        /// list with the new values.
        /// </summary>
        public void ReDrawBG()
        {
            if (m_glBG_id > 0)
                OpenTK.Graphics.OpenGL.GL.DeleteLists(m_glBG_id, 1);
            m_glBG_id = -1;
        }

        public override void Draw(Viewer viewer)
        {
            Draw_BGDomain(viewer);
            base.Draw(viewer);
        }

        /// <summary>
        /// Writes the base settings first, then this layer's keys as "name = value" lines.
        /// </summary>
        public override void WriteIniFile(StreamWriter fo, string Section)
        {
            base.WriteIniFile(fo, Section);

            IniFile.WriteColor(fo, "BGColor", BGColor);
            fo.WriteLine("showDomain_outline = {0}", showDomain_outline);

            IniFile.WritePen(fo, "DomainOutLine", DomainOutLine);

            fo.WriteLine("ToleraceWid = {0}", ToleraceWid);
            fo.WriteLine("UseTolerance = {0}", UseTolerance);
        }
        /// <summary>
        /// This overload writes the layer's own settings before the base settings.
        /// </summary>
        public override void WriteIniFile(IniFile fi, string Section)
        {
            fi.WriteColor(Section, "BGColor", BGColor);
            fi.WriteBoolean(Section, "showDomain_outline", showDomain_outline);
            fi.WritePen(Section, "DomainOutLine", DomainOutLine);
            fi.WriteBoolean(Section, "UseTolerance", UseTolerance);
            fi.WriteFloat(Section, "ToleraceWid", ToleraceWid);
            base.WriteIniFile(fi, Section);
        }

        /// <summary>
        /// Missing keys fall back to the constructor defaults: light yellow background, outline
        /// shown, a 1-pixel gray pen, and tolerance 0 with tolerance on. The cached background is
        /// then dropped so the loaded colours take effect on the next draw.
        /// </summary>
        public override void ReadIniFile(IniFile fi, string Section)
        {
            BGColor = fi.ReadColor(Section, "BGColor", Color.LightYellow);

            showDomain_outline = fi.ReadBoolean(Section, "showDomain_outline", true);
            DomainOutLine = fi.ReadPen(Section, "DomainOutLine", null) ?? new Pen(Color.Gray, 1);

            ToleraceWid = (float)fi.ReadFloat(Section, "ToleraceWid", 0);
            UseTolerance = fi.ReadBoolean(Section, "UseTolerance", true);

            base.ReadIniFile(fi, Section);
            ReDrawBG();
            ReDraw();
        }



  }
}
