/*
 * Turns each ship's propeller-wash output mesh into plan-view and 3D layers. BuildLayer2DH maps
 * the class option to a ship through GetShip, reloads the layer's times, picks a time index and
 * calls GetSnapShot. GetSnapShot reads one fixed-size record of the ship's binary mesh file into
 * three nx by ny planes and stores the grid origin from the header in m_x0 and m_y0. The layer
 * then receives the planes together with that origin, so the read must come before UpdateData.
 * Plan-view values and the 3D layer are built from bottom elevations in the model results.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Windows.Forms;

namespace EVRALIX.EFDC.Parameter
{
    /// <summary>
    /// Propeller-wash grid for one ship that has an output mesh; four layer options select which
    /// data block is shown.
    /// </summary>
    public class PropWash_Mesh : Parameter
    {
        /// <summary>
        /// Grid origin written by GetSnapShot on each header read and passed by BuildLayer2DH to
        /// the layer; both are 0 until a file has been read.
        /// </summary>
        protected int m_x0 = 0, m_y0 = 0;
        public PropWash_Mesh(Model model)
            : base(model, Parameters.PropWashMesh)
        {
            Name = ("Propwash");
            Desc = ("Squat");
            Abbr = "";
            m_NC = 1;
            // Layer options 0 to 3 choose the data block that GetSnapShot reads into plane 2.
            m_NK = 4;
            Group = Group.PropWash;
            m_units = new Units[2] { new UnitDimensionless(), new UnitDimensionless() };
            m_3D = View3DType.BottomTrack;
            ViewOpt = VIEW_2DH | VIEW_3D;
        }

        /// <summary>
        /// Indexes ships with output meshes, not active ships, so the same class option can differ
        /// from the ship-track list.
        /// </summary>
        public ShipInfo GetShip(int clsOpt)
        {
            var ships = m_model.PropWash.GetShipsWithOutputMesh();
            int i = 0;
            foreach (ShipInfo sh in ships)
            {
                // A negative or too large clsOpt never passes this check, so the loop ends and
                // null is returned; with three ships, clsOpt 2 returns the third one.
                if (Utilities.IsBetween(clsOpt, 0, ships.Count - 1))
                    if (i == clsOpt)
                    {
                        return sh;
                    }
                i++;
            }
            return null;
        }
        public override void BuildLayer2DH(ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts)
        {
            if (m_model.PropWash == null) return;
            if (layer == null)
            {
                layer = new PropWashMeshLayer(0, m_model , lyrOpts.ClassOption );
            }
            else
                if (layer.ClassOption != lyrOpts.ClassOption) layer.Times = null;
            layer.Parameter = this;
            layer.Group = Group;
            layer.FixedLayer = false ;
            layer.ClassOption = lyrOpts.ClassOption;
            layer.Time = time;
            layer.TimeIdx = timeIdx;
            layer.LayerOption = lyrOpts.LayerOption;

            var meshes = m_model.PropWash.GetShipsWithOutputMesh();
        
           // The class count follows the number of ships with output meshes; it is 1 only when
           // that list is null.
           m_NC = meshes != null ? meshes.Count : 1;

            // Null when the class option matches no ship with a mesh, which sends the build to the
            // else branch.
            ShipInfo ship = GetShip(lyrOpts.ClassOption);
            if (m_model.PropWash.Ships != null && ship != null)
            {    
                ((PropWashMeshLayer)layer).GetTimes(lyrOpts.ClassOption, true);
                // An index of -1, set when the time lies outside the layer's times or there are no
                // times, skips the read and passes null data to the layer.
                if (layer.Times != null && layer.Times.Length > 0)
                    if (time < layer.Times[0] || time > layer.Times[layer.Times.Length - 1]) timeIdx = -1;
                if (layer.Times == null || (layer.Times != null && layer.Times.Length < 1)) timeIdx = -1;
                float[,,] sh = null;
                if (timeIdx >= 0)
                {
                    sh = GetSnapShot(ship, timeIdx, lyrOpts.LayerOption);
                    if (sh == null)
                    {
                        timeIdx = 0;
                        // Retries the first record if the requested step is not yet complete in
                        // the file.
                        sh = GetSnapShot(ship, timeIdx, lyrOpts.LayerOption);
                    }
                }
                PropWashMeshLayer meshLayer = (PropWashMeshLayer)layer;
               
                // m_x0 and m_y0 come from the header just read; with null data they keep their
                // last values.
                meshLayer.UpdateData(sh, m_x0, m_y0);
                meshLayer.LayerUnits = meshLayer.GetParUnits()  ;
                // The displayed name joins the name for the selected data block with the ship's
                // string form.
                String name = meshLayer.GetParName() + " " + ship.ToString() ;
                if (!meshLayer.IsUserChanged) meshLayer.Name = name;
                // Units follow the selected layer option so the legend matches the block read.
                m_units =  PropWashMeshLayer.GetUnits( lyrOpts.LayerOption ) ;
            }
            else
            {
                // With no ship, the layer is cleared by passing null data; the cast below expects
                // a PropWashMeshLayer.
                if (!layer.IsUserChanged) layer.Name = Name; 
                ((PropWashMeshLayer)layer).UpdateData(null, m_x0, m_y0);
            }
        }

        public float[,,] GetSnapShot(ShipInfo ship, int timeIdx, int lyrOpt)
        {
            float[,,] data = null;
            string meshfile;
            long nbytes;
            byte[] buf;

            // Any read error yields null or partly filled data instead of an exception.
            try
            {

                // Each ship's mesh file sits in the propwash folder under the model work path.
                meshfile = Path.Combine(m_model.WorkPath, "propwash", ship.MeshFileName());
               
                if (File.Exists(meshfile))
                {
                    FileInfo fi = new FileInfo(meshfile);
                    nbytes = fi.Length;
                    if (nbytes > 0)
                    {

                        // FileShare.ReadWrite lets the file be opened while another process still
                        // has it open for writing.
                        var m_fs = new FileStream(meshfile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

                        try{
                        int nx, ny;
                        long dataoffset, qsiz;
                        int nrc;
                        BinaryReader binreader = new BinaryReader(m_fs);

                        // The first three header ints are the record type, the byte offset of
                        // record 0 and the size of one record.
                        int rtype = binreader.ReadInt32();
                        dataoffset = binreader.ReadInt32();
                        qsiz = binreader.ReadInt32();

                        // nx, ny and the origin are the fourteenth to seventeenth header ints,
                        // starting at byte 52.
                        m_fs.Position = 4 * 13;
                        nx = binreader.ReadInt32();
                        ny = binreader.ReadInt32();
                        m_x0 = binreader.ReadInt32();
                        m_y0 = binreader.ReadInt32();

                        // Records have a fixed size; for example, dataoffset 64, qsiz 2000 and
                        // timeIdx 3 give a record start of 6064. The product is a long because
                        // qsiz is a long.
                        long loc = dataoffset + timeIdx * qsiz;
                        // Size in bytes of one grid block of 4-byte floats; for example, nx 10 and
                        // ny 20 give 800.
                        int bytes = nx * ny * 4;

                        // A record that does not end inside the file leaves data null, which makes
                        // BuildLayer2DH retry step 0.
                        if (loc + qsiz <= nbytes)
                        {
                            nrc = 3;
                            data = new float[nrc, nx, ny];
                            // The 40 bytes at the start of each record come before the first grid
                            // block.
                            loc += 40;
                            m_fs.Position = loc;
                            buf = binreader.ReadBytes(bytes);
                            // Values are stored with j varying fastest, so bpos steps through the
                            // buffer in i-major order.
                            int bpos = 0;
                            for (int i = 0; i < nx; i++)
                            {
                                for (int j = 0; j < ny; j++)
                                {
                                    data[0, i, j] = BitConverter.ToSingle(buf, bpos);
                                    bpos += 4;
                                }
                            }

                            //positions

                            buf = binreader.ReadBytes(bytes);
                            // The second block is read straight after the first, because the
                            // reader is already positioned at its start.
                            bpos = 0;
                            for (int i = 0; i < nx; i++)
                            {
                                for (int j = 0; j < ny; j++)
                                {
                                    data[1, i, j] = BitConverter.ToSingle(buf, bpos);
                                    bpos += 4;
                                }
                            }

                            //data
                            loc +=  ( 2 + lyrOpt)* bytes  ;
                            // loc now points past the record header plus (2 + lyrOpt) blocks; with
                            // 800-byte blocks and lyrOpt 2, the block starts 3200 bytes after the
                            // header.
                            m_fs.Position = loc ;
                            buf = binreader.ReadBytes(bytes);
                            bpos = 0;
                            for (int i = 0; i < nx; i++)
                            {
                                for (int j = 0; j < ny; j++)
                                {
                                    data[2, i, j] = BitConverter.ToSingle(buf, bpos);
                                    bpos += 4;
                                    // Values for option 3 are scaled by 1000 as they are copied.
                                    if (lyrOpt == 3 ) data[2, i, j] = data[2, i, j] * 1000 ;
                                }
                            }
                        }
                        }
                        finally
                        {
                        // The stream is closed here even when a read throws, before the outer
                        // catch swallows the error.
                        m_fs.Dispose();
                        }
                    }
                }
            }catch
            {
            }
            return data;
        }

        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            // Unlike the ship-track layer, a missing output file maps to index 0 directly.
            if (time >= 0) timeIdx = m_out == null ? 0 : m_out.TimeIndex(time, timeIdx, m_diag);
            // A negative index, such as one that matches no output time, is clamped to step 0.
            if (timeIdx < 0) timeIdx = 0;
            float[] cbel = m_model.Results.GetBottomElevation(time, timeIdx, cellIdx, false);
            // With no elevations there is nothing to draw; otherwise the bottom elevation is
            // returned as the single plan-view row.
            if (cbel == null) return null;
            return new float[][] { cbel };

        }
        public override void BuildLayer3D(View3D viewer, ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            if ((ViewOpt & VIEW_3D) == 0) return;
            // Elevations are taken for every cell, because the 3D view covers the whole grid.
            float[] cbel = m_model.Results.GetBottomElevation(time, timeIdx, null, false);
            if (cbel != null)
            {
                int nc = cbel.Length ;
                float[] cbel2 = new float[nc];
                for (int c = 0; c < cbel.Length; c++)
                    cbel2[c] = cbel == null ? m_model.Grid.Cells[c].BELV : cbel[c];
                if (layer == null)
                {
                    layer = new PropWashMeshLayer(0, m_model, lyrOpts.ClassOption);
                    layer.IsView3D = true;
                }
                ((PropWashMeshLayer)layer).Update3D(viewer, time, timeIdx, cbel2);
                if (!layer.IsUserChanged) layer.Name = Name;
                layer.Parameter = this;
                // Unlike the 2D mesh layer, which sets FixedLayer to false, the 3D layer is marked
                // fixed.
                layer.FixedLayer = true;
                layer.LayerOption = lyrOpts.LayerOption;
                layer.ClassOption = lyrOpts.ClassOption;
                layer.Group = Group;
                layer.Level = lyrOpts.Level;
                layer.TimeIdx = timeIdx;
                layer.Time = time;
            }
        } 
    }
}
