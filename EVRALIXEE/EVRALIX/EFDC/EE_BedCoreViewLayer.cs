/*
 * Displays sediment bed cores as a point layer in an OpenGL viewer, with one text label per core
 * and optional coloring of points by their D50 value through a color ramp. The ShowID and
 * UseColorRamp setters push state into the cores and the ramp limits, and Draw compiles the points
 * into a display list that later calls replay. Cores can be exported through a save dialog or as a
 * plain-text XYZ file, and a small ContourRegion type pairs a value with a list of points.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;



namespace EVRALIX.EFDC
{
 public class EE_BedCoreViewLayer : ScatterLayer
 {
  protected bool m_ShowID;

  protected bool m_UseColorRamp;

  public float Dmin=float.MaxValue;
  public float Dmax=float.MinValue;

  /// <summary>
  /// Rebuilds the label list from the cores in order, copying display properties from the old label
  /// at the same index so user styling survives; cores beyond the old count get default labels.
  /// </summary>
  public void UpdateLables()
  {
   LabelList temp_list = m_label_list;
   m_label_list = new LabelList();
   int i = 0;
   foreach (BedCore b in m_objects)
   {
    b.ShowID = m_ShowID;
    TextLabel text = new TextLabel(b.ToString(),b.X, b.Y, b.Z, i + 1, 0);
    if (i < temp_list.Count)
    {
     text.UpdateProperties(temp_list[i], true);
    }
    m_label_list.Add(text);
    i++;
   }

  }

  /// <summary>
  /// Same as UpdateLables, except each entry of m_objects is itself a list of cores; the index i
  /// runs across all inner lists, so label properties are matched by position in the flattened
  /// sequence.
  /// </summary>
  public void UpdateLablesDSM()
  {
   LabelList temp_list = m_label_list;
   m_label_list = new LabelList();
   int i = 0;

   if (this.m_objects == null) 
    return;
   
   for (int k = 0; k < m_objects.Count; k++) 
   { 
    foreach (BedCore b in (List<BedCore>)m_objects[k])
    {
    b.ShowID = m_ShowID;
    TextLabel text = new TextLabel(b.ToString(),b.X, b.Y, b.Z, i + 1, 0);
    if (i < temp_list.Count)
    {
     text.UpdateProperties(temp_list[i], true);
    }
    m_label_list.Add(text);
    i++;
   }
   }
  }

  public bool ShowID
  {
   get { return m_ShowID; }
   // Pushes the flag into every core before rebuilding labels, since each label's text comes from
   // the core's ToString.
   set
   {
    m_ShowID = value;
    foreach (Object o in m_objects)
    {
     BedCore p = (BedCore)o;
     p.ShowID = m_ShowID;
    }
    this.UpdateLables();
   }
  }

  public bool UseColorRamp
  {
   get { return m_UseColorRamp; }
   set
   {
    m_UseColorRamp = value;
    // Turning the ramp off leaves the previous limits untouched. With no cores, Dmin and Dmax stay
    // at their initial extremes.
    if (m_UseColorRamp)
    {
     Dmin = float.MaxValue;
     Dmax = float.MinValue;
     foreach (BedCore p in m_objects)
     {
      if (Dmin > p.D50)
       Dmin = p.D50;
      if (Dmax < p.D50)
       Dmax = p.D50;
     }
     if (m_colorramp == null) m_colorramp = new ColorRamp();
     m_colorramp.SetLimits(Dmin, Dmax);
    }
   }
  }



  public EE_BedCoreViewLayer(Viewer viewer, int id) : base(viewer, id,false)
  {
   this.m_ShowID = true;
  }

  public override void ExportClick(object sender, EventArgs e)
  {
   try
   {
    SaveFileDialog d = new SaveFileDialog();
    d.Filter = "EE Bed Core File (*.ee)|*.ee";
    d.InitialDirectory = FolderSettings.GetWorkingFolder("");
    if (d.ShowDialog() == DialogResult.OK)
    {
     BedSediment.SaveSedimentBedCores(this, d.FileName);
     // The working folder is updated only after the save returns without throwing.
     FolderSettings.SetWorkingFolder(Path.GetDirectoryName(d.FileName));

    }
   }
   catch (Exception ex)
   {
    MessageBox.Show(ex.Message, "[EVRALIX ExceptionData]", MessageBoxButtons.OK, MessageBoxIcon.Error);
   }
  }

  public override void Draw(Viewer viewer)
  {
   if (!m_visible)
   {
    return;
   }
   // The point geometry and colors are compiled only when no display list exists yet; later calls
   // just replay it.
   if (m_gl_id < 0)
   {
    this.BeginDisplayList();
    Color temp_color = m_point_color;

    if (m_smooth)
    {
     GL.Enable(EnableCap.PointSmooth);
    }
    else
    {
     GL.Disable(EnableCap.PointSmooth);
    }
    GL.PointSize(m_size);
    GL.Begin(PrimitiveType.Points);
    if (m_UseColorRamp && m_colorramp != null)
    {
     foreach (BedCore p in m_objects)
     {
      temp_color = m_colorramp.Interpolate(p.D50, false);
      GL.Color4(temp_color);
      GL.Vertex3(p.X, p.Y, p.Z);
     }
    }
    else
    {
     GL.Color4(temp_color);
     // Without the ramp, every point is drawn in the single layer color.
     foreach (Point3D p in m_objects)
     {
      GL.Vertex3(p.X, p.Y, p.Z);
     }
    }
    GL.End();
    this.EndDisplayList();
   }
   this.CallDisplayList();
   // Labels are drawn after the points.
   if (m_labeled)
   {
    this.m_label_list.Draw(viewer, false);
   }
  }

  public override void ChangePropertiesClick(object sender, EventArgs e)
  {
   frmSedBedCoreOpt opt = new frmSedBedCoreOpt(this);
   Utilities.SetControlCenter(this.Manager.Parent, opt);
   if (opt.ShowDialog(this.Manager.Parent) == DialogResult.OK)
   {
    this.ReDraw();
    m_manager.RefreshData(null);
    this.OnPropertiesChanged(sender, e);
   }
  }

  public override void ExportXYZ(string FileName)
  {
   try
   {
    using (StreamWriter w = new StreamWriter(FileName))
    {
     foreach (BedCore p in m_objects)
     {
      // The third column is D50, not Z; invariant culture keeps '.' as the decimal separator, so
      // the space-delimited columns stay parseable.
      w.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} {1} {2} {3}", p.X, p.Y, p.D50, p.Name)); 

     }
    }
   }
   catch (Exception ex)
   {
    CommonLib.ShowReadWriteFileError(FileName, ex, true);
   }
  }
 }


 /// <summary>
 /// Holds a contour value with the list it was given, keeping a reference to the caller's list.
 /// </summary>
 public class ContourRegion
 {
  public float Value;
  public List<Point3D> Points;

  public ContourRegion(float z, List<Point3D> pts)
  {
   this.Value = z;
   this.Points = pts;
  }
 }

}
