/*
 * Holds the ships, tracks, mesh settings and parameters for a propeller-wash run, and moves them
 * between disk and the model. LoadFromFile picks the import by file extension. ImportCSV builds
 * ships and tracks from AIS-style rows. ImportJSON joins a track file with a ships file, and
 * ApplyShipDefaults then fills each -999 field and derives headings and speeds from track
 * positions. SaveToFiles writes the ships file, the track file and a combined mesh/params file in
 * the shapes ImportJSON reads back. GetShip, GetShipsWithOutputMesh and GetMeshTimes let callers
 * pick a ship by index and read the time axis from its binary mesh output.
 */
using EVRALIX.EFDC.Parameter;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
    public class PropWashModel
    {
        /// <summary>The propwash file the model reads.</summary>
        public string FileName = "PROPWASH.INP";
        /// <summary>
        /// Supplies the base date, UTM zone, work path, result times and parameter registry; every
        /// method but the constructor dereferences it.
        /// </summary>
        protected Model m_model;
        
        /// <summary>
        /// Replaced wholesale when the mesh file holds a "Mesh" entry; otherwise keeps the instance
        /// made in the constructor.
        /// </summary>
        public PropWashMesh mesh; //output mesh being written
        public PropWashParameters parms; //inputs for this run

        /// <summary>
        /// After a JSON import only ships matched in the ships file are here; a CSV import holds
        /// one entry per distinct MMSI.
        /// </summary>
        public List<ShipInfo> Ships;

        /// <summary>
        /// Replaced by the deserialized track file on JSON import; UpdateShips rebuilds its
        /// all_ship_tracks list from Ships.
        /// </summary>
        public ShipTrackFile Data;
        public DateTime BaseDate;

        /// <summary>
        /// Starts at 10 and is overwritten from the model's UTMZ when a model is supplied.
        /// </summary>
        public int UtmZone = 10;
        
        /// <summary>
        /// Set by LoadFromFile: false after a CSV load, true after a .json or .prop load; any other
        /// extension leaves it unchanged.
        /// </summary>
        public bool isJson = true;

        public double[] MeshTimes;

        public PropWashModel(Model model)
        {
            // Kept only when no model is given; in that case mesh, parms, Ships and Data all stay
            // null.
            BaseDate = DateTime.Now;
            this.m_model = model;
            if (m_model != null)
            {
                BaseDate = m_model.Timing.DateBase;
                this.UtmZone = m_model.UTMZ;
                mesh = new PropWashMesh(); //to store the outputs
                parms = new PropWashParameters();
                Ships = new List<ShipInfo>();
                // The track file is built from the base date and zone, so both must be set before
                // this line.
                Data = new ShipTrackFile(BaseDate, UtmZone);
            }    
        }

        /// <summary>
        /// Switches the ship-track and mesh output parameters to match the model's propwash flag;
        /// when ActivateQuantity returns false the matching parameter object is registered instead.
        /// </summary>
        public void ActiveParameters()
        {
            bool isPWActive = m_model.IsPropWashOn;

            if (!m_model.Parameters.ActivateQuantity(Parameters.Ship_Track, isPWActive))
            {
                m_model.Parameters.AddParameter(Parameters.Ship_Track, new PropWash_ShipTrack(m_model));
            }

            if (!m_model.Parameters.ActivateQuantity(Parameters.PropWashMesh, isPWActive))
            {
                m_model.Parameters.AddParameter(Parameters.PropWashMesh, new PropWash_Mesh(m_model));
            }
        }

        /// <summary>
        /// Replaces Ships and rebuilds Data.all_ship_tracks with one entry per ship, in the same
        /// order, carrying the ship's MMSI, the ship itself and its tracks.
        /// </summary>
        public void UpdateShips(List<ShipInfo> ships)
        {
            Ships = ships;
            //Also update the ships with tracks
            Data.all_ship_tracks.Clear();
            foreach (var ship in ships)
            {
                var shipd = new ShipTrackData();
                shipd.mmsi = ship.mmsi;
                shipd.Ship = ship;
                shipd.ship_tracks = ship.Tracks;
                Data.all_ship_tracks.Add(shipd);
            }
        }

        /// <summary>
        /// Returns the ship at zero-based position clsOpt among active ships, or among ships with a
        /// mesh file when isMesh is set; both lists are sorted by ToString so an index keeps
        /// pointing at the same ship. With three records, clsOpt 3 or -1 fails the range check and
        /// null is returned.
        /// </summary>
        public ShipInfo GetShip(int clsOpt, bool isMesh = false)
        {
            List<ShipInfo> records = null;
            if (!isMesh)
            {
                // Reads the list through the model's PropWash property rather than this instance's
                // Ships field.
                records = m_model.PropWash.Ships.Where(s => s.active_flag > 0).OrderBy(s => s.ToString()).ToList();
            }
            else
            {
                records = GetShipsWithOutputMesh();
            }
            
            int i = 0;
            foreach (var rec in records)
            {
                if (Utilities.IsBetween((double)clsOpt, 0, records.Count - 1) && i == clsOpt)
                {
                    return rec;
                }
                i++;
            }
            return null;
        }

        /// <summary>
        /// True as soon as any point on any track has o above zero; a ship with no tracks or no
        /// points gives false.
        /// </summary>
        private bool IsShipMeshOut(ShipInfo a)
        {
            foreach (var track in a.Tracks)
            {
                foreach (var p in track.track)
                {
                    if (p.o > 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Keeps active ships that have mesh output on or a positive output frequency, but only
        /// when their mesh file exists in the work path's propwash folder; sorting by ToString
        /// matches GetShip's order.
        /// </summary>
        public List<ShipInfo> GetShipsWithOutputMesh()
        {
            List<ShipInfo> records = new List<ShipInfo>();
            foreach (var rec in Ships)
            {
                if (rec.active_flag > 0)
                {
                    if (rec.isMeshOut || rec.freq_out > 0)
                    {
                        //make sure the file is present
                        if (File.Exists(Path.Combine(m_model.WorkPath, Constants.PropWash, rec.MeshFileName())))
                        {
                            records.Add(rec);
                        }
                    }
                }
            }
            records = records.OrderBy(s => s.ToString()).ToList();
            return records;
        }

        /// <summary>
        /// Get the time dimension for the mesh data. We need to open the file to get this as it may not
        /// match the EFDC time dimension
        /// </summary>
        /// <param name="ship"></param>
        /// <param name="MeshTimes"></param>
        /// <returns></returns>
        public double[] GetMeshTimes(ShipInfo ship, double[] MeshTimes = null, bool reload = false)
        {
            // reload drops any supplied times so the file is read again.
            if (reload) { MeshTimes = null; }
            // With no ship, the supplied times are returned, or the model's result times if none
            // were given.
            if (ship == null)
            {
                if (MeshTimes == null)
                {
                    return m_model.Results.Times;
                }
                else
                {
                    return MeshTimes;
                }
            }
            string fileName = Path.Combine(m_model.WorkPath, Constants.PropWash, ship.MeshFileName());
            // Non-null MeshTimes without reload skip the file and are returned unchanged.
            if (MeshTimes == null && File.Exists(fileName))
            {
                FileInfo f = new FileInfo(fileName);
                long fileSize = f.Length;
                if (fileSize > 0)
                {
                    using (FileStream fStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        BinaryReader br = new BinaryReader(fStream);
                        // The header holds three ints: the first is read but not used, the second
                        // is the byte offset where time records begin, and the third is the byte
                        // size of each record.
                        int tid = br.ReadInt32();
                        int numt = br.ReadInt32();
                        int sizet = br.ReadInt32();
                        int startOfT = numt;

                        // Each record begins with its time as a double. A 1012-byte file with
                        // offset 12 and record size 100 gives count 10, with times read at bytes
                        // 12, 112 and so on up to 912.
                        int count = (int)((fileSize - numt) / sizet);
                        if (count > 0)
                        {
                            MeshTimes = new double[count];
                            long pos = startOfT;
                            for (int i = 0; i < count; i++)
                            {
                                fStream.Position = pos;
                                MeshTimes[i] = br.ReadDouble();
                                // A time lower than the one before ends the series, and the array
                                // is cut to the times already read, so only the rising prefix is
                                // returned.
                                if (i > 0 && MeshTimes[i] < MeshTimes[i - 1])
                                {
                                    Array.Resize(ref MeshTimes, i);
                                    break;
                                }
                                pos = pos + sizet;
                            }
                        }
                    }
                }

            }
            // With no file or an empty one, the model's result times are the fallback, which may
            // still be null.
            if (MeshTimes == null)
            {
                if (m_model.Results.Times != null && m_model.Results.Times != null)
                {
                    MeshTimes = m_model.Results.Times;
                }
            }
            return MeshTimes;
        }

        /// <summary>
        /// Builds Ships from a comma-separated file whose first line is a header. Columns are
        /// matched by upper-cased header prefix, so LONGITUDE matches LON. A missing file leaves
        /// Ships untouched, while a file with no lines leaves it empty.
        /// </summary>
        public void ImportCSV(string layerName, string fileName)
        {
            if (!File.Exists(fileName))
            {
                return;
            }

            Ships = new List<ShipInfo>();

            StreamReader inp;
            inp = new StreamReader(fileName);
            try
            {
                long fileSize = inp.BaseStream.Length;
                long position = 0;

                string line = inp.ReadLine();
                if (line == null)
                {
                    return;
                }
                position += line.Length;

                // Only the headers are upper-cased; cell values keep their case, and rows are
                // split on every comma.
                var headers = line.ToUpper().Split(',');
                string[] items;

                // Speed scale starts at 1 and becomes the knots-to-m/s factor when the header says
                // knots; a km/h header sets it to the km/h-to-m/s factor instead.
                float speed = 1f;
                // Feet-to-metres factor, applied to the LENGTH_F column.
                float dist = 0.3048f;
                // With a "SPEED (KNOTS)" header a cell of 10 is stored as about 5.144 m/s, with
                // "SPEED (KM/H)" a cell of 36 becomes 10 m/s, and any other SPEED header keeps
                // values as read.
                for (int i = 0; i < headers.Length; i++)
                {
                    if (headers[i].StartsWith("SPEED"))
                    {
                        if (headers[i].Contains("(KNOTS)"))
                        {
                            speed = 0.5144445f;
                        }
                        if (headers[i].Contains("(KM/H)"))
                        {
                            speed = 1f / 3.6f;
                        }
                    }
                }

                // Every data row yields one track point, added to the track chosen in the MMSI
                // column.
                while (!inp.EndOfStream)
                {
                    line = inp.ReadLine();
                    position += line.Length;

                    items = line.Split(',');

                    // rec is set only in the MMSI branch, so for IMO, NAME and TYPE to reach a
                    // ship the MMSI column must come before them in the header.
                    ShipInfo rec = null;
                    var track = new ShipTrack();
                    ShipTrackPoint tp = new ShipTrackPoint();
                    for (var i = 0; i < headers.Length; i++)
                    {
                        // A row shorter than the header stops at its last cell, and the remaining
                        // fields keep the point's defaults.
                        if (i >= items.Length) break;

                        if (headers[i].StartsWith("MMSI"))
                        {
                            long mmsi = 0;
                            // An MMSI that fails to parse becomes 0, so all such rows gather under
                            // a single ship with MMSI 0.
                            long.TryParse(items[i], out mmsi);
                            foreach (var sh in Ships)
                            {
                                if (sh.mmsi == mmsi)
                                {
                                    rec = sh;
                                    break;
                                }
                            }
                            if (rec == null)
                            {
                                //create a new one
                                rec = new ShipInfo();
                                rec.mmsi = mmsi;
                                // A new ship gets this row's track; rows for an MMSI already
                                // seen add their points to that ship's last track.
                                rec.Tracks.Add(track);
                                Ships.Add(rec);
                            }
                            else if (rec.Tracks.Count > 0)
                            {
                                track = rec.Tracks[rec.Tracks.Count - 1];
                            }
                            else
                            {
                                rec.Tracks.Add(track);
                            }
                        }
                        else
                        if (headers[i].StartsWith("IMO"))
                        {
                            // Across rows of one ship the longest IMO seen is kept; NAME and TYPE
                            // below follow the same rule.
                            if (string.IsNullOrEmpty(rec.IMO) || rec.IMO.Length < items[i].Length)
                            {
                                rec.IMO = items[i];
                            }
                        }
                        else
                        if (headers[i].StartsWith("NAME"))
                        {
                            if (string.IsNullOrEmpty(rec.name) || rec.name.Length < items[i].Length)
                            {
                                rec.name = items[i];
                            }
                        }
                        else
                        if (headers[i].StartsWith("TYPE"))
                        {
                            if (string.IsNullOrEmpty(rec.type) || rec.type.Length < items[i].Length)
                            {
                                rec.type = items[i];
                            }
                        }
                        else
                        if (headers[i].StartsWith("TRACK_NO"))
                        {
                            int no = 0;
                            if (int.TryParse(items[i], out no))
                            {
                                tp.n = no;
                            }
                        }
                        else
                        if (headers[i].StartsWith("SPEED"))
                        {
                            // The speed column is stored scaled by the factor taken from its
                            // header.
                            float len = 0;
                            if (float.TryParse(items[i], out len))
                            {
                                tp.s = speed * len;
                            }
                        }
                        else
                        if (headers[i].StartsWith("LON"))
                        {
                            float lng = 0;
                            if (float.TryParse(items[i], out lng))
                            {
                                tp.Lng = lng;
                            }
                        }
                        else
                        if (headers[i].StartsWith("LAT"))
                        {
                            float lat = 0;
                            if (float.TryParse(items[i], out lat))
                            {
                                tp.Lat = lat;
                            }
                        }
                        else
                        if (headers[i].StartsWith("COURSE_OVER_GROUND"))
                        {
                            float val = 0;
                            if (float.TryParse(items[i], out val))
                            {
                                tp.c = val;
                            }
                        }
                        else
                        if (headers[i].StartsWith("HEADING"))
                        {
                            float val = 0;
                            if (float.TryParse(items[i], out val))
                            {
                                tp.h = val;
                            }
                        }
                        else
                        if (headers[i].StartsWith("UTC"))
                        {
                            DateTime utc;
                            // The text is parsed with the current culture; a value that fails to
                            // parse leaves the point's UTC at its default.
                            if (DateTime.TryParse(items[i], out utc))
                            {
                                tp.UTC = utc;
                            }
                            //Parse UTC from (yyyy-mm-dd hh:mm:ss or yyyy/mm/dd hh:mm:ss)
                        }
                        else
                        if (headers[i].StartsWith("GT"))
                        {
                            float val = 0;
                            if (float.TryParse(items[i], out val))
                            {
                                tp.GT = val;
                            }
                        }
                        else
                        if (headers[i].StartsWith("LENGTH_M") || headers[i].StartsWith("LENGTH_F"))
                        {
                            float len = 0;
                            if (float.TryParse(items[i], out len))
                            {
                                // LENGTH_F values become metres, so 100 ft is stored as 30.48;
                                // LENGTH_M values are stored as read.
                                tp.d = (headers[i].StartsWith("LENGTH_F") ? dist : 1f) * len;
                            }
                        }

                    }
                    // The point is added even when every cell failed to parse.
                    track.track.Add(tp);
                }
            }
            finally
            {
                // The reader is disposed on every exit, including the early return for a file with
                // no lines.
                if (inp != null)
                {
                    inp.Dispose();
                }
            }
        }

        /// <summary>
        /// Import JSON with an option to include out mesh locations
        /// </summary>
        /// <param name="layerName"></param>
        /// <param name="fileName"></param>
        public void ImportJSON(string layerName, string fileName)
        {
            // The given file is read as the track file. Ship details come from the default ships
            // file in the same folder with the same extension, and mesh settings from the default
            // mesh file there.
            if (!File.Exists(fileName))
            {
                MessageBox.Show("File: " + fileName, "No such file", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            List<ShipInfo> prevShips = null;
            /**********************************
             * Ship Tracks
             * ***********************************/
            string data = File.ReadAllText(fileName);
            string ships_fileName = Path.Combine(Path.GetDirectoryName(fileName), Constants.Default_Ships_Filename);
            try
            {
                // Any exception in this block is shown in a message box, and the mesh step below
                // still runs.
                ShipTrackFile obj = JsonConvert.DeserializeObject<ShipTrackFile>(data);
                if (obj != null)
                {
                    //do this to check for which ships have extra mesh info
                    fileName = Path.ChangeExtension(ships_fileName, Path.GetExtension(fileName));
                    if (File.Exists(fileName))
                    {
                        data = File.ReadAllText(fileName);
                        var objJ = JObject.Parse(data);
                        if (objJ.ContainsKey("Ships"))
                        {
                            data = objJ["Ships"].ToString();
                            prevShips = JsonConvert.DeserializeObject<List<ShipInfo>>(data);
                        }
                    }
                    else
                    {
                        // Without a ships file the import goes on, but prevShips stays null, so no
                        // track finds a ship and Ships ends up empty.
                        MessageBox.Show("Could not find: " + fileName, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }


                    //also update ships
                    Ships = new List<ShipInfo>();
                    // A track whose MMSI has no match in the ships file stays in Data but gets no
                    // Ship and no entry in Ships. A matched ship takes over the track's list of
                    // tracks and gets its defaults before being linked back to the track.
                    foreach (var track in obj.all_ship_tracks)
                    {
                        var prevShip = prevShips == null ? null : prevShips.Where(sh => sh.mmsi == track.mmsi).FirstOrDefault();

                        if (prevShip != null)
                        {
                            //also assign the tracks
                            prevShip.Tracks = track.ship_tracks;
                            ApplyShipDefaults(ref prevShip);
                            Ships.Add(prevShip);
                            track.Ship = prevShip;
                        }
                    }
                    Data = obj;
                }
                else
                {
                    MessageBox.Show("Could not import from file: " + fileName, "Ship Tracks", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }


            /**********************************
            * Mesh Params
            * ***********************************/
            fileName = Path.Combine(Path.GetDirectoryName(fileName), Constants.Default_Mesh_Filename);
            // The mesh file is optional; its Mesh and Params keys replace mesh and parms only when
            // present.
            if (File.Exists(fileName))
            {
                data = File.ReadAllText(fileName);
                var obj = JObject.Parse(data);
                if (obj.ContainsKey("Mesh"))
                {
                    mesh = JsonConvert.DeserializeObject<PropWashMesh>(obj["Mesh"].ToString());
                }
                if (obj.ContainsKey("Params"))
                {
                    parms = JsonConvert.DeserializeObject<PropWashParameters>(obj["Params"].ToString());
                }
            }

        }

        /// <summary>
        /// Each field still at -999 gets a default, and some defaults build on others. An unset
        /// length becomes 30, so an unset ais_to_stern becomes 15. A prop_diam of 4 gives a hub
        /// diameter of 0.4, and the hub is left as is while prop_diam is unset.
        /// </summary>
        private void ApplyShipDefaults(ref ShipInfo rec)
        {
            if (rec.length == -999f)
            {
                rec.length = 30;
            }

            if (rec.ais_to_stern == -999f)
            {
                rec.ais_to_stern = rec.length / 2;
            }

            if (rec.dist_from_stern == -999f)
            {
                rec.dist_from_stern = 0;
            }

            if (rec.prop_offset == -999f)
            {
                rec.prop_offset = (float)0.0;
            }

            //defaults for minimum and maximum draft
            if (rec.min_draft == -999)
            {
                rec.min_draft = (float)0.0;
            }
            if (rec.max_draft == -999)
            {
                rec.max_draft = (float)100.0;
            }

            //default 1 prop (not used though)
            if (rec.num_props == -999)
            {
                rec.num_props = 1;
            }

            //if the hub is not specified, default to a ratio of the propeller diameter
            if (rec.prop_hub_diam == -999 && rec.prop_diam != -999)
            {
                rec.prop_hub_diam = 0.1f * rec.prop_diam;
            }

            //default to 1 rev per second  (not used though)
            if (rec.max_rps == -999)
            {
                rec.max_rps = (float)1.0;
            }
            //default to be able to produce a velocity of 2m/s max at the prop outlet  (not used though)
            if (rec.ducted == -999)
            {
                // ducted defaults to 1 when max_power is above 1000, otherwise to 0.
                if (rec.max_power > 1000)
                {
                    rec.ducted = (float)1.0;
                }
                else
                {
                    rec.ducted = (float)0.0;
                }
            }

            // Only ships with more than one prop get a spacing default, twice prop_diam; this is
            // computed even if prop_diam is still -999.
            if (rec.num_props > 1 && rec.dist_between_props == -999)
            {
                rec.dist_between_props = (float)(2.0 * rec.prop_diam);
            }

            // isMeshOut is worked out again on every call, so any loaded value is replaced.
            rec.isMeshOut = IsShipMeshOut(rec) || rec.freq_out>0; //override output mesh if freq is given

            for (int i = 0; i < rec.Tracks.Count; ++i)
            {
                var track = rec.Tracks[i];
                // The first point is never computed; it copies values from point 1.
                for (int j = 1; j < track.track.Count; ++j)
                {
                    // A missing heading is the bearing from the previous point in x/y, in degrees
                    // with 0 along +y and 90 along +x. For example dx 1, dy 0 gives 90 and dx 0,
                    // dy -1 gives 180. It stays -999 if either point is invalid.
                    if (track.track[j].h == -999)
                    {
                        var a = track.track[j - 1];
                        var b = track.track[j];
                        if (!a.IsInvalid() && !b.IsInvalid())
                        {
                            double dx = b.x - a.x;
                            double dy = b.y - a.y;
                            var heading = 180.0 / Math.PI * Math.Atan2(dx, dy);
                            track.track[j].h = (float)heading;
                        }
                    }
                    // Point 0 copies from point 1 only once point 1 has been handled, so a track
                    // with a single point is left as it is.
                    if (j == 1 && track.track[0].h == -999)
                    {
                        track.track[0].h = track.track[j].h;
                    }

                    // Course over ground falls back to the heading, which may itself still be
                    // -999.
                    if (track.track[j].c == -999) //course over ground
                    {
                        track.track[j].c = track.track[j].h;
                    }
                    if (j == 1 && track.track[0].c == -999) //course over ground
                    {
                        track.track[0].c = track.track[j].c;
                    }
 
                    if (track.track[j].s == -999)
                    {
                        var a = track.track[j - 1];
                        var b = track.track[j];
                        if (!a.IsInvalid() && !b.IsInvalid())
                        {
                            // t is in days, so deltaT is in seconds. For example dx 60 and dy 80
                            // over 0.001 days gives 100 m over 86.4 s, about 1.16 m/s. The 1E-6
                            // avoids dividing by zero when two times are equal, and the result is
                            // capped at 20.
                            var deltaT = (b.t - a.t) * 86400;
                            double dx = b.x - a.x;
                            double dy = b.y - a.y;
                            var spd = Math.Sqrt(dx * dx + dy * dy);
                            track.track[j].s = (float)(spd / (deltaT + 1E-6));
                            track.track[j].s = Math.Min(track.track[j].s, 20);
                        }
                    }
                    if (j == 1 && track.track[0].s == -999)
                    {
                        track.track[0].s = track.track[j].s;
                    }
                }
            }
        }

        /// <summary>
        /// Dispatches on the lower-cased extension; any other extension loads nothing.
        /// </summary>
        public void LoadFromFile(string fileName, object options = null)
        {
            string filenameWithoutPath = Path.GetFileNameWithoutExtension(fileName);

            string ext = Path.GetExtension(fileName).ToLower();
            if (ext == ".csv")
            {
                isJson = false;
                ImportCSV(filenameWithoutPath, fileName);
                return;
            }
            if (ext == ".json" || ext==".prop")
            {
                isJson = true;
                ImportJSON(filenameWithoutPath, fileName);
                return;
            }
        }

        /// <summary>
        /// Writes three files into workPath: the ships wrapped as {"Ships": [...]}, the track file
        /// as serialized, and mesh with parms joined as {"Mesh":..., "Params":...}. These are the
        /// shapes ImportJSON looks for.
        /// </summary>
        public void SaveToFiles(string workPath)
        {
            string fileName = Path.Combine(workPath, Constants.Default_Ships_Filename);
            var strTracks = JsonConvert.SerializeObject(Ships, Formatting.Indented);
            File.WriteAllText(fileName, "{\"Ships\":" + strTracks + "}");

            fileName = Path.Combine(workPath, Constants.Default_Tracks_Filename);
            strTracks = JsonConvert.SerializeObject(Data, Formatting.Indented);
            File.WriteAllText(fileName, strTracks);

            var strMesh = JsonConvert.SerializeObject(mesh, Formatting.Indented);
            var strParms = JsonConvert.SerializeObject(parms, Formatting.Indented);
            fileName = Path.Combine(workPath, Constants.Default_Mesh_Filename);
            //combine into one
            strTracks = "{\"Mesh\":" + strMesh + ",\"Params\":" + strParms + "}";
            File.WriteAllText(fileName, strTracks);
        }
    }
}
