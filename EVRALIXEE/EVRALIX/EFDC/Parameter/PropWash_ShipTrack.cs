/*
 * Presents propeller-wash ship tracks as a parameter for plan and 3D views, with the ship chosen
 * by the layer's class option. Ships come from m_model.PropWash, filtered to those with
 * active_flag above zero and ordered by their string form. BuildLayer2DH and GetShip build that
 * same list, so a class option is a position in it and -1 stands for all ships. GetSnapShot reads
 * one time record of a ship's binary mesh file and stores the mesh origin in m_x0 and m_y0, which
 * UpdateShipTrackSyncLayer then hands to the layer.
 */
using EVRALIX.EFDC.Parameter;
using Newtonsoft.Json;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX.EFDC.Parameter
{
    public class PropWash_ShipTrack : Parameter
    {
        /// <summary>
        /// Grid origin taken from the header of the last non-empty mesh file opened by GetSnapShot.
        /// It is overwritten on each such open, so it only matches the most recent read.
        /// </summary>
        protected int m_x0 = 0, m_y0 = 0;
        public PropWash_ShipTrack(Model model)
            : base(model, Parameters.Ship_Track)
        {
            Name = ("Propwash");
            Desc = ("Ship Track");
            Abbr = "";
            m_NC = 1;
            m_NK = 1;
            Group = Group.PropWash;
            m_units = new Units[2] { new UnitDimensionless(), new UnitDimensionless() };
            m_3D = View3DType.SurfaceTrack ;
            ViewOpt = VIEW_2DH | VIEW_3D;
        }
 

        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            // A non-negative time is turned into an output index through m_out, and a negative
            // index is clamped to the first record. The plan view is only the water surface
            // elevation, returned as a single row.
            if (time >= 0) timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            if (timeIdx < 0) timeIdx = 0;
            float[] wsel = m_model.Results.GetWaterElevation(time, timeIdx, false);
            return new float[][] { wsel };

        }
        public override void BuildLayer2DH(ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts)
        {
           // Without prop-wash data nothing is built, and the layer passed by reference is left as
           // it was.
           if  (m_model.PropWash == null) return ;

            // m_NC becomes the number of active ships, listed in the same order GetShip uses.
            var meshes = m_model.PropWash.Ships.Where(s => s.active_flag > 0 ).OrderBy(s => s.ToString()).ToList();
            m_NC = meshes != null ? meshes.Count : 1;

            // ship is null whenever ClassOption is not a valid position in the list, including -1.
            // A new layer gets its gap from that ship, or for -1 the largest GetMaxGap over all
            // active ships. An existing layer switched to another ship recomputes its gap and
            // reloads its times. An existing layer switched from one ship to all ships clears
            // ActiveMSSI and takes the largest gap again.
            ShipInfo ship = GetShip(lyrOpts.ClassOption);

            if (layer == null)
            {
                layer = new ShipTrackLayer(0, m_model, false, lyrOpts.ClassOption);
                ((ShipTrackLayer)layer).ActiveMSSI = ship == null ? 0 : ship.mmsi;
                if (lyrOpts.ClassOption == -1)
                {
                    // Starting at float.MinValue lets any ship's gap win. With no active ships,
                    // Gap stays float.MinValue.
                    float gap = float.MinValue;
                    foreach (var sh in meshes)
                    {
                        gap = Math.Max(gap, (((ShipTrackLayer)layer).GetMaxGap(sh)));
                    }
                    ((ShipTrackLayer)layer).Gap = gap;
                }
                else if (m_model.PropWash.Ships != null && ship != null)
                    ((ShipTrackLayer)layer).Gap = (((ShipTrackLayer)layer).GetMaxGap(ship));
            }
            else if (lyrOpts.ClassOption >= 0 && lyrOpts.ClassOption != layer.ClassOption && ship != null )
            {
                ((ShipTrackLayer)layer).Gap = (((ShipTrackLayer)layer).GetMaxGap(ship));
                ((ShipTrackLayer)layer).GetTimes(lyrOpts.ClassOption, true); 
            }
            else if (lyrOpts.ClassOption < 0 && layer.ClassOption >= 0)
            {
                ((ShipTrackLayer)layer).ActiveMSSI = 0;
                float gap = float.MinValue;
                foreach (var sh in meshes) gap = Math.Max(gap, ((ShipTrackLayer)layer).GetMaxGap(sh));
                ((ShipTrackLayer)layer).Gap = gap;
            }

            // This runs after the branches so that a reused layer also follows the ship selected
            // now.
            if (ship != null) ((ShipTrackLayer)layer).ActiveMSSI = ship.mmsi;

            layer.Parameter = this;
            layer.Group = Group;
            layer.FixedLayer = true;
           // The layer is named after the ship, or after the parameter alone; a user-set name is
           // never overwritten here or below.
           if (ship != null)
           {
                if (!layer.IsUserChanged) layer.Name = String.Format("{0} {1}", Name, ship.ToString());
           }
           else
           {
             if (!layer.IsUserChanged )  layer.Name = Name;
            }
            // Negative layer options are stored as -1.
            layer.LayerOption = lyrOpts.LayerOption >= 0 ? lyrOpts.LayerOption : -1;
            layer.ClassOption = lyrOpts.ClassOption ;
            // For the all-ships option this replaces the name set just above. The bounds are then
            // refreshed from the JSON flag and ActiveMSSI, which is 0 when all ships are shown.
            if (lyrOpts.ClassOption < 0 && !layer.IsUserChanged) layer.Name = String.Format("{0} All", Name);
             ((ShipTrackLayer)layer).UpdateBounds(m_model.PropWash.isJson, ((ShipTrackLayer)layer).ActiveMSSI);
            layer.Time = time;
        }

        /// <summary>
        /// Returns a [3, nx, ny] array for one time index, or null when the file is missing, empty,
        /// or too short to hold that record. Slices 0 and 1 are the record's first two grids, and
        /// slice 2 is grid 2 + lyrOpt, so lyrOpt selects which later grid is read.
        /// </summary>
        public float[,,] GetSnapShot(ShipInfo ship, int timeIdx, int lyrOpt)
        {
            float[,,] data = null;
            string meshfile;
            long nbytes;
            byte[] buf;
            // The mesh file lies in the propwash folder under the model's work path and is named
            // by the ship's MeshFileName.
            meshfile = Path.Combine(m_model.WorkPath, "propwash", ship.MeshFileName());

            if (File.Exists(meshfile))
            {
                FileInfo fi = new FileInfo(meshfile);
                nbytes = fi.Length;
                if (nbytes > 0)
                {

                    // FileShare.ReadWrite allows opening while another handle has the file open
                    // for writing. The finally block disposes the stream whether or not the record
                    // is read.
                    var m_fs = new FileStream(meshfile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

                    try
                    {
                        int nx, ny;
                        long dataoffset, qsiz;
                        int nrc;
                        BinaryReader binreader = new BinaryReader(m_fs);

                        // Header words 0 to 2 are 32-bit integers: a record type, the byte offset
                        // of the first time record, and the byte size of each record.
                        int rtype = binreader.ReadInt32();
                        dataoffset = binreader.ReadInt32();
                        qsiz = binreader.ReadInt32();

                        // Grid sizes and origin are the four integers starting at byte 52, the
                        // fourteenth 32-bit word.
                        m_fs.Position = 4 * 13;
                        nx = binreader.ReadInt32();
                        ny = binreader.ReadInt32();
                        m_x0 = binreader.ReadInt32();
                        m_y0 = binreader.ReadInt32();

                        // Records have a fixed size, so record n starts at dataoffset + n * qsiz.
                        // For example, offset 100, size 4000 and timeIdx 2 give byte 8100. Each
                        // grid holds nx * ny 4-byte floats.
                        long loc = dataoffset + timeIdx * qsiz;
                        int bytes = nx * ny * 4;

                        // The bounds test uses the record start before the 40-byte skip below.
                        if (loc + qsiz <= nbytes)
                        {
                            nrc = 3;
                            data = new float[nrc, nx, ny];
                            // The first 40 bytes of each record are skipped before the grids
                            // begin.
                            loc += 40;
                            m_fs.Position = loc;
                            buf = binreader.ReadBytes(bytes);
                            int bpos = 0;
                            for (int i = 0; i < nx; i++)
                            {
                                for (int j = 0; j < ny; j++)
                                {
                                    // j runs fastest in the file, so the float at byte 4 * (i * ny
                                    // + j) of a grid lands in [i, j].
                                    data[0, i, j] = BitConverter.ToSingle(buf, bpos);
                                    bpos += 4;
                                }
                            }

                            //positions

                            buf = binreader.ReadBytes(bytes);
                            bpos = 0;
                            for (int i = 0; i < nx; i++)
                            {
                                for (int j = 0; j < ny; j++)
                                {
                                    data[1, i, j] = BitConverter.ToSingle(buf, bpos);
                                    bpos += 4;
                                }
                            }

                            // This seeks past the first two grids plus lyrOpt more. With nx 10 and
                            // ny 20 each grid is 800 bytes, so lyrOpt 1 reads from loc + 2400.
                            m_fs.Position = loc + bytes * (2 + lyrOpt);
                            buf = binreader.ReadBytes(bytes);
                            bpos = 0;
                            for (int i = 0; i < nx; i++)
                            {
                                for (int j = 0; j < ny; j++)
                                {
                                    data[2, i, j] = BitConverter.ToSingle(buf, bpos);
                                    bpos += 4;
                                    // Only layer option 3 is multiplied by 1000 as it is read.
                                    if (lyrOpt == 3) data[2, i, j] = data[2, i, j] * 1000;
                                }
                            }
                        }
                    }
                    finally
                    {
                        m_fs.Dispose();
                    }
                }
            }
            // data stays null on every early exit; UpdateShipTrackSyncLayer then retries the first
            // record, and UpdateData receives null if that also fails.
            return data;
        }

        /// <summary>
        /// Refreshes a layer's data for the selected ship at one time, and does nothing without a
        /// valid ship. GetTimes runs first because the range check below reads layer.Times.
        /// </summary>
        private void UpdateShipTrackSyncLayer(ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts)
        {
            // Here m_NC counts ships that have an output mesh, not active ships.
            var meshes = m_model.PropWash.GetShipsWithOutputMesh();
            m_NC = meshes != null ? meshes.Count : 1;
            ShipInfo ship = GetShip(lyrOpts.ClassOption);
            if (m_model.PropWash.Ships != null && ship != null)
            {
                ((ShipTrackLayer)layer).GetTimes(lyrOpts.ClassOption , true );
                // A time before the layer's first time or after its last, or a layer with no
                // times, sets timeIdx to -1. No file is read in that case and UpdateData receives
                // null.
                if (layer.Times != null && layer.Times.Length > 0)
                    if (time < layer.Times[0] || time > layer.Times[layer.Times.Length - 1])  timeIdx = -1;  
                if (layer.Times == null || (layer.Times != null &&  layer.Times.Length < 1)) timeIdx = -1;
                // The m_x0 and m_y0 passed to UpdateData come from this read, or from an earlier
                // open when no file was opened here.
                float[,,] sh = null;
                if (timeIdx >= 0)
                {
                    sh = GetSnapShot(ship, timeIdx, lyrOpts.LayerOption);
                    if (sh == null)
                    {
                        // When the requested record lies past the end of the file, the first
                        // record is read instead.
                        timeIdx = 0;
                        sh = GetSnapShot(ship, timeIdx, lyrOpts.LayerOption);
                    }
                }
                ((ShipTrackLayer)layer).UpdateData(sh, m_x0, m_y0);
           }
 
        }
   
        public override void BuildLayer3D(View3D viewer, ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            // Nothing is done unless VIEW_3D is in ViewOpt, which the constructor sets. A null
            // water elevation also leaves the layer untouched.
            if ((ViewOpt & VIEW_3D) == 0) return;
            float[] wsel = m_model.Results.GetWaterElevation(time, timeIdx, false);
            if (wsel != null)
            {
                 if (layer == null)
                {
                    // A 3D layer is created only when none is passed in. Otherwise the existing
                    // layer is updated in place with the viewer, time and water elevation.
                    layer = new ShipTrackLayer(0, m_model, "", m_model.Timing.DateBase, m_model.UTMZ, true);
                    layer.IsView3D = true;
                }
                ((ShipTrackLayer)layer).Update3D(viewer, time, timeIdx , wsel);
                if (!layer.IsUserChanged) layer.Name = Name;
                layer.Parameter = this;
                layer.FixedLayer = true;
                layer.LayerOption = lyrOpts.LayerOption;
                layer.ClassOption = lyrOpts.ClassOption;
                layer.Group = Group;
                layer.Level = lyrOpts.Level;
                layer.TimeIdx = timeIdx;
                layer.Time = time;
                
            }
        } 
        /// <summary>
        /// Returns the active ship at position clsOpt in the same ordered list BuildLayer2DH uses,
        /// or null when clsOpt is outside 0 to count-1. With three active ships, clsOpt 1 returns
        /// the second by string order, and -1 returns null.
        /// </summary>
        public ShipInfo GetShip(int clsOpt)
        {
            var meshes = m_model.PropWash.Ships.Where(s => s.active_flag > 0 ).OrderBy(s => s.ToString()).ToList();
            int i = 0;
            foreach (ShipInfo sh in meshes)
            {
                if (Utilities.IsBetween(clsOpt, 0, meshes.Count - 1))
                    if (i == clsOpt)
                    {
                        return sh;
                    }
                i++;
            }
            return null;
        }
    }
}
