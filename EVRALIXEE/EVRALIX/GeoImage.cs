/*
 * Holds an image's affine transform, file name and pixel size, and writes them out as registration
 * text. SaveFileGeo reads the transform's control points (or makes four from the image corners)
 * and maps pixel positions through m_trans.XCoord and YCoord. It writes the corner coordinates,
 * the two control points farthest apart as the reference pair, then every control point.
 * SaveFileWorld hands the whole job to the transform.
 */
using System;
using System.IO;
using System.Windows.Forms;
using EVRALIX;

/* file : GeoImage.cs
*/


namespace EVRALIX
{
  public class GeoImage
  {
    // The affine
    protected Affine m_trans;
    // Saved filename if it exists
    protected string m_filename;

    protected int m_width;
    protected int m_height;

    public GeoImage()
    {
      m_trans = new Affine();
    }

    public string FileName
    {
      get { return m_filename; }
      set { m_filename = value; }
    }

    public Affine Affine
    {
      get { return m_trans; }
      set { m_trans = value; }
    }

    public int Width
    {
      get { return m_width; }
      set { m_width = value; }
    }

    public int Height
    {
      get { return m_height; }
      set { m_height = value; }
    }

    /// <summary>
    /// Writes the Geo Register file
    /// with extension .geo
    /// </summary>
    /// <param name="fo"></param>
    public void SaveFileGeo(StreamWriter fo)
    {
      // Each row of data is read as pixel x, pixel y, map x, map y, the same layout the corner
      // fallback below builds.
      int n = m_trans.Count;
      double[,] data = m_trans.Data;

      // If there is no control point of registration
      // we define 4 controls points as the corner of the images
      if (n == 0)
      {
        // With no control points, the image corners become the points, so the pair search and the
        // RefPoint list always have rows; for a 100 by 50 image the pixel corners are (0,0),
        // (100,0), (100,50) and (0,50).
        n = 4;
        data = new double[n, 4];
        data[0, 0] = 0.0; data[0, 1] = 0.0;
        data[1, 0] = m_width; data[1, 1] = 0.0;
        data[2, 0] = m_width; data[2, 1] = m_height;
        data[3, 0] = 0.0; data[3, 1] = m_height;

        data[0, 2] = m_trans.XCoord(0.0, 0.0);
        data[0, 3] = m_trans.YCoord(0.0, 0.0);
        data[1, 2] = m_trans.XCoord(m_width, 0);
        data[1, 3] = m_trans.YCoord(m_width, 0);
        data[2, 2] = m_trans.XCoord(m_width, m_height);
        data[2, 3] = m_trans.YCoord(m_width, m_height);
        data[3, 2] = m_trans.XCoord(0.0, m_height);
        data[3, 3] = m_trans.YCoord(0.0, m_height);
      }

      // Search the most distant control point couple
      double dist, maxdist = 0.0;
      // The pair search compares squared pixel distances, which is enough because only their order
      // matters. The strict less-than keeps the first pair on a tie: in the 100 by 50 example both
      // diagonals give 12500, so rows 0 and 2 win. When n is 1, id1 and id2 stay 0 and both
      // references name the same point.
      int id1 = 0, id2 = 0;
      for (int i = 0; i < n; i++)
      {
        for (int j = i + 1; j < n; j++)
        {
          double X = data[i, 0] - data[j, 0];
          double Y = data[i, 1] - data[j, 1];
          dist = Math.Abs(X * X + Y * Y);
          if (maxdist < dist)
          {
            maxdist = dist;
            id1 = i;
            id2 = j;
          }
        }
      }

      fo.WriteLine("Filename={0}", Path.GetFileName(m_filename));
      fo.WriteLine("RegistrationSupport=Affine");
      // The lower-right corner is pixel (width, height) and the upper-left is (0,0), both mapped
      // through the transform.
      fo.WriteLine("CornerLRX={0}", m_trans.XCoord(m_width, m_height));
      fo.WriteLine("CornerLRY={0}", m_trans.YCoord(m_width, m_height));
      fo.WriteLine("CornerULX={0}", m_trans.XCoord(0.0, 0.0));
      fo.WriteLine("CornerULY={0}", m_trans.YCoord(0.0, 0.0));
      fo.WriteLine("CornerRef1X={0}", data[id1, 0]);
      fo.WriteLine("CornerRef1Y={0}", data[id1, 1]);
      fo.WriteLine("CornerRef2X={0}", data[id2, 0]);
      fo.WriteLine("CornerRef2Y={0}", data[id2, 1]);
      fo.WriteLine("CornerOnMapX={0}", data[id1, 2]);
      fo.WriteLine("CornerOnMapY={0}", data[id1, 3]);
      fo.WriteLine("CornerOnMap2X={0}", data[id2, 2]);
      fo.WriteLine("CornerOnMap2Y={0}", data[id2, 3]);
      fo.WriteLine("Width={0}", m_width);
      fo.WriteLine("Height={0}", m_height);
      fo.WriteLine("RefPointCount={0}", n);

      for (int i = 0; i < n; i++)
      {
        // RefPoint keys are numbered from 1, while the rows of data are indexed from 0.
        fo.WriteLine("RefPoint{0}={1},{2},{3},{4}",
                      i + 1, data[i, 0], data[i, 1],
                      data[i, 2], data[i, 3]);
      }
    }

    /// <summary>
    /// Writes the world file
    /// 
    /// </summary>
    /// <param name="filename"></param>
    public void SaveFileWorld(string filename)
    {
      m_trans.SaveFileWorld(filename);
    }

    public override string ToString()
    {
      return m_filename;
    }
  }
}
