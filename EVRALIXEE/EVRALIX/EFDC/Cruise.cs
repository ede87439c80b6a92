/*
 * Reads ship-track observation profiles from a file into crData and compares them with model
 * results. Profiles come either from a delimited format, where a profile is a run of rows at one
 * location, or from a fixed-column format keyed by station IDs that GetStation must have loaded
 * into crStation first. LoadObservationData fills crData, so it must run before LoadTSResult or
 * LoadVPResult, which read crData. LoadTSResult gives one model value per profile at the profile's
 * cell and mean depth. LoadVPResult builds quadrilateral panels along the track that pair
 * interpolated observations with model layer values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
    public class Cruise
    {
        /// <summary>
        /// Stations from GetStation in file order; each station's Idx equals its position in this
        /// list, so crStation[idx] can be reached from an Idx.
        /// </summary>
        protected List<CruiseStation> crStation = new List<CruiseStation>();
        /// <summary>
        /// Profiles: each has one time and location plus parallel Z and Data lists with one entry
        /// per depth.
        /// </summary>
        protected List<CruiseData> crData = new List<CruiseData>();
        protected Model m_model = null;
        /// <summary>
        /// With value 1, LoadObservationData also builds the Data series; other values leave Data
        /// null.
        /// </summary>
        protected int m_typePlot = 1;

        public int TypePlot { set => m_typePlot = value; }
        public TimeSeriesData Data;
        public TimeSeriesData Result;
        /// <summary>
        /// ClsID, SubOpt and DOCutoff are only passed through to EFDC_Layers.GetDataTS in
        /// LoadTSResult.
        /// </summary>
        public int ClsID = 1;
        public int SubOpt = 0;
        public float DOCutoff = 0;

        public Cruise(Model model, int typePlot)
        {
            m_model = model;
            m_typePlot = typePlot;
        }

        public Cruise(Model model)
        {
            m_model = model;
        }

        /// <summary>
        /// Expects columns time, X, Y, depth, value, and skips blank lines and lines starting with
        /// # or $. Profiles are appended to crData without clearing, so the caller clears first.
        /// Only the first row of a profile sets its time. Example: rows (t,10,20,1,5),
        /// (t,10,20,2,6), (t,11,20,1,7) give two profiles, the first with Z [1,2] and Data [5,6].
        /// Any exception empties crData and reports the file error.
        /// </summary>
        private void LoadDataStandard(string fileName, Parameters parId)
        {
            double oldX = 0;
            double oldY = 0;

            try
            {
                CruiseData p = null;
                using (StreamReader sr = File.OpenText(fileName))
                {
                    string line = string.Empty;
                    while ((line = sr.ReadLine()) != null)
                    {
                        if (line != "" && line.Substring(0, 1) != "#" && line.Substring(0, 1) != "$")
                        {
                            string[] data;
                            string sErrs = "";
                            InputUtilities.ParseDataLine(line, out data, out sErrs);

                            // A new profile starts where X or Y differs from the previous row.
                            // Otherwise the row is added as another depth of the current profile.
                            if (oldX != Utilities.ParseDbl(data[1]) || oldY != Utilities.ParseDbl(data[2]))
                            {
                                p = new CruiseData();
                                p.Time = Utilities.ParseDbl(data[0]);
                                oldX = Utilities.ParseDbl(data[1]);
                                oldY = Utilities.ParseDbl(data[2]);

                                p.X = oldX;
                                p.Y = oldY;
                                p.Z = new List<float>();
                                p.Data = new List<float>();
                                p.Z.Add(Utilities.ParseFlt(data[3]));
                                p.Data.Add(Utilities.ParseFlt(data[4]));

                                crData.Add(p);
                            }
                            else
                            {
                                p.Z.Add(Utilities.ParseFlt(data[3]));
                                p.Data.Add(Utilities.ParseFlt(data[4]));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                crData.Clear();
                CommonLib.ShowReadWriteFileError(fileName, ex);
            }
        }

        /// <summary>
        /// Splits each line at the fixed boundaries in iLen into 18 fields. Field 0 is the station
        /// ID, field 1 the clock time and field 2 the depth. pos picks the value field: 15 for
        /// salinity and 16 for temperature.
        /// </summary>
        private void LoadDataCBP(string fileName, Parameters parId, string Info)
        {
            float currStationID = 0;

            int[] iLen = { 0, 7, 13, 20, 27, 34, 43, 49, 55, 62, 69, 74, 80, 89, 94, 101, 108, 115, 123 };
            string[] sLen = new string[iLen.Length - 1];
            bool bFirst = false;
            float currID = 0;
            currStationID = 0;
            int curIdx = 0;
            int oldIdx = 0;
            double currTime = 0;
            float curZ = 0;
            float curData = 0;
            int pos = 0;
            switch (parId)
            {
                case Parameters.Salinity:
                    pos = 15;
                    break;
                case Parameters.Temperature:
                    pos = 16;
                    break;
            }
            try
            {
                CruiseData p = null;
                crData.Clear();
                // -1 marks that no station has matched yet, so the first match never triggers gap
                // filling.
                oldIdx = -1;
                using (StreamReader sr = File.OpenText(fileName))
                {
                    string line = string.Empty;
                    while ((line = sr.ReadLine()) != null)
                    {
                        // A line counts as data only if its trimmed length exceeds 13 and its
                        // first six characters parse as a number, which also guarantees the
                        // Substring call has enough characters.
                        if (line.Trim().Length > iLen[2] && float.TryParse(line.Substring(iLen[0], 6), out currID))
                        {
                            for (int i = 0; i < iLen.Length - 1; i++)
                            {
                                // A field that lies beyond the end of a short line is not
                                // reassigned and keeps the text from an earlier line.
                                if (line.Length >= iLen[i + 1]) sLen[i] = line.Substring(iLen[i], iLen[i + 1] - iLen[i]).Trim();
                            }
                            if (sLen[pos].Trim() == "") continue; //Omit data not found
                            // A change of station ID starts a new profile. An ID missing from
                            // crStation leaves bFirst false, so the rows that follow it are
                            // ignored until the next station.
                            if (currStationID != currID)
                            {
                                currStationID = Utilities.ParseFlt(sLen[0], currStationID);
                                bFirst = false;
                                CruiseStation currST = (crStation.FirstOrDefault(e => e.ID == currStationID));
                                if (currST != null)
                                {
                                    curIdx = currST.Idx;
                                    // When consecutive matched stations are more than one index
                                    // apart, each station in between gets a one-depth profile. It
                                    // takes the previous station's time and its first-row depth
                                    // and value. Example: oldIdx 2 and curIdx 5 give s = 1 and
                                    // filler profiles for indices 3 and 4.
                                    if (oldIdx != -1 && Math.Abs(curIdx - oldIdx) > 1)
                                    {
                                        int s = (curIdx > oldIdx ? 1 : -1);
                                        int idx = oldIdx + s;
                                        do
                                        {
                                            p = new CruiseData();
                                            p.StationID = crStation[idx].ID;
                                            p.Time = currTime;

                                            p.X = crStation[idx].X;
                                            p.Y = crStation[idx].Y;
                                            p.Z = new List<float>();
                                            p.Data = new List<float>();

                                            p.Z.Add(curZ);
                                            p.Data.Add(curData);
                                            crData.Add(p);
                                            idx += s;
                                        } while (idx != curIdx);
                                    }

                                    bFirst = true;
                                    oldIdx = currST.Idx;
                                    // The date comes from the station's Info text and the clock
                                    // time from field 1.
                                    currTime = JuneDate(Info, sLen[1]);

                                    // An unparsable depth or value reuses the previous one, and
                                    // these first-row values are what later gap fills copy.
                                    curZ = Utilities.ParseFlt(sLen[2], curZ);
                                    curData = Utilities.ParseFlt(sLen[pos], curData);

                                    p = new CruiseData();
                                    p.StationID = currStationID;
                                    p.Time = currTime;

                                    p.X = currST.X;
                                    p.Y = currST.Y;
                                    p.Z = new List<float>();
                                    p.Data = new List<float>();

                                    p.Z.Add(curZ);
                                    p.Data.Add(curData);

                                    crData.Add(p);
                                }
                            }
                            else if (bFirst)
                            {
                                // Further rows of the same station add depths to the current
                                // profile, with the same fallback to the first-row depth and
                                // value.
                                p.Z.Add(Utilities.ParseFlt(sLen[2], curZ));
                                p.Data.Add(Utilities.ParseFlt(sLen[pos], curData));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                crData.Clear();
                CommonLib.ShowReadWriteFileError(fileName, ex);
            }
        }

        /// <summary>
        /// Returns days since the model's DateBase. A 3-character time is read as H then MM, and a
        /// 4-character time as HH then MM. Example: "930" gives (9 + 30/60)/24 ≈ 0.3958 and "1415"
        /// gives 0.59375. Any other length adds 0. An unparsable date falls back to DateBegin.
        /// </summary>
        private double JuneDate(string dateText, string timeText)
        {
            double f = 0;
            if (timeText.Length == 3) f = (Utilities.ParseDbl(timeText.Substring(0, 1), f) + (Utilities.ParseDbl(timeText.Substring(1, 2), f) / 60)) / 24;
            if (timeText.Length == 4) f = (Utilities.ParseDbl(timeText.Substring(0, 2), f) + (Utilities.ParseDbl(timeText.Substring(2, 2), f) / 60)) / 24;

            DateTime d;
            if (DateTime.TryParse(dateText, out d))
            {
                return d.ToOADate() - m_model.Timing.DateBase.ToOADate() + f;
            }
            else
            {
                return m_model.Timing.DateBegin.ToOADate() - m_model.Timing.DateBase.ToOADate() + f;
            }
        }

        /// <summary>
        /// Reads columns X, Y, integer ID and name, skipping comment lines and lines whose first
        /// field is not a number. An unparsable ID becomes 0. Idx counts accepted lines from 0,
        /// which keeps it equal to the list position. On an exception, the stations read so far
        /// stay in the list.
        /// </summary>
        public void GetStation(string fileName)
        {
            float dEN = 0;
            int oldIdx = 0;
            crStation.Clear();
            try
            {
                using (StreamReader sr = File.OpenText(fileName))
                {
                    string line = string.Empty;
                    while ((line = sr.ReadLine()) != null)
                    {
                        if (line != "" && line.Substring(0, 1) != "#" && line.Substring(0, 1) != "$")
                        {
                            string[] data;
                            string sErrs = "";
                            InputUtilities.ParseDataLine(line, out data, out sErrs);
                            if (!float.TryParse(data[0], out dEN)) continue;

                            CruiseStation st = new CruiseStation();
                            st.Idx = oldIdx++;
                            st.X = dEN;
                            st.Y = Utilities.ParseDbl(data[1], st.Y);
                            int m = 0;
                            int.TryParse(data[2], out m);
                            st.ID = m;
                            st.Name = data[3];

                            crStation.Add(st);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex);
            }
        }

        public void LoadObservationData(Station station, IODiagnostic diag = null)
        {
            // A station whose file is missing keeps no profile or series of the station before.
            crData.Clear();
            Data = null;
            if (!File.Exists(station.FileData)) return;

            if (diag != null) diag.Text = @"Loading Station: " + station.Name;
            if (station.isUSGSFormat)
            {
                // The fixed-column format resolves locations through crStation, so nothing is
                // loaded until GetStation has filled it.
                if (crStation.Count > 0)
                    LoadDataCBP(station.FileData, station.Parameter.ID, station.Info);
            }
            else
            {
                LoadDataStandard(station.FileData, station.Parameter.ID);
            }

            // With no profiles, Data stays null.
            if (crData.Count == 0) return;

            if (m_typePlot == 1)
            {
                this.Data = new TimeSeriesData(m_model.Timing.DateBase);
                for (int i = 0; i < crData.Count; i++)
                {
                    // Each profile becomes one point, the average of its values over all depths.
                    Data.AddPoint((float)crData[i].Time, crData[i].Data.Average());
                }
            }
        }

        /// <summary>
        /// For each profile, finds the result interval that holds its time and the grid cell that
        /// holds its location, and records that cell on the profile. It then requests the model
        /// series at the profile's mean depth and adds the first value returned. Profiles outside
        /// the result times or outside the grid are skipped. Without result times, Result is left
        /// as it was.
        /// </summary>
        public void LoadTSResult(Parameters parId, IODiagnostic diag = null)
        {
            if (m_model.Results.Times == null) return;

            Result = new TimeSeriesData();

            if (diag != null) diag.Reset(crData.Count);
            double[] times = m_model.GetTimes(parId);
            for (int i = 0; i < crData.Count; i++)
            {
                if (diag != null && i % 30 == 0) diag.MoveForward(i);

                // Logging is switched off while the loop runs and switched back on after Done.
                if (diag != null) diag.isWriteLog = false;
                var oldIndex = GetIndexResult(m_model, crData[i].Time);
                int startR = oldIndex;
                int endR = oldIndex;
                if (oldIndex == int.MinValue) continue;
                List<Cell> result = GetCell(m_model, crData[i].X, crData[i].Y);
                if (result == null) continue;
                crData[i].Cell = result[0];
                
                float[][][] resultValue = EFDC_Layers.GetDataTS(result, m_model, parId, times, startR, ref endR, 0, crData[i].Z.Average(), null, ClsID, 0, 0, SubOpt, SubOpt, DOCutoff, SubOpt, DOCutoff, diag);
                if (resultValue != null)
                    Result.AddPoint(crData[i].Time, resultValue[0][0][0]);
            }
            if (diag != null)
            {
                diag.Done();
                diag.isWriteLog = true;
            }
        }

        /// <summary>
        /// Gives the foot of the perpendicular from the cell centre onto the line through the two
        /// points. Example: for the line (0,0)-(2,2) the slope is 1 and b is 0, and for the cell at
        /// (2,0) slopeShort is -1 and b1 is 2. That gives minX = 2/2 = 1 and minY = 1, so the foot
        /// is (1,1).
        /// </summary>
        private void Intersect(double x1, double y1, double x2, double y2, double cellX, double cellY, out double minX, out double minY)
        {
            // For a vertical segment, the foot is (x1, cellY).
            if (x1 == x2)
            {
                minX = x1;
                minY = cellY;
                return;
            }
            // For a horizontal segment, it is (cellX, y1).
            if (y1 == y2)
            {
                minX = cellX;
                minY = y1;
                return;
            }
            double slope = (y2 - y1) / (x2 - x1);
            double b = y1 - slope * x1;

            double slopeShort = -1 / slope;
            double b1 = cellY - slopeShort * cellX;

            minX = (b1 - b) / (slope - slopeShort);
            minY = slopeShort * minX + b1;
        }

        /// <summary>
        /// Walks consecutive profile pairs whose later time lies within the result times and whose
        /// connecting segment crosses grid cells. For each crossed cell it builds a column placed
        /// at its distance along the track, holding observed values interpolated from both profiles
        /// and the model's layer values. It then joins neighbouring columns into quadrilaterals.
        /// Both outputs are null when no column is built.
        /// </summary>
        public void LoadVPResult(Parameters parId, out List<Cell> data, out List<Cell> result, IODiagnostic diag = null)
        {
            float startDist = 0;
            float dist = 0;
            float startZ = 0;
            float Z = 0;
            var x1 = 0.0;
            var y1 = 0.0;
            var x2 = 0.0;
            var y2 = 0.0;
            var minX = 0.0;
            var minY = 0.0;
            List<CruiseData> allData = new List<CruiseData>();
            CruiseData p = null;

            if (diag != null)
            {
                diag.Text = @"Computing locations";
                diag.Reset(crData.Count);
            }
            for (int i = 1; i < crData.Count; i++)
            {
                if (diag != null && i % 5 == 0) diag.MoveForward(i);
                var oldIndex = GetIndexResult(m_model, crData[i].Time);
                if (oldIndex == int.MinValue)
                {
                    continue;
                }
                x1 = crData[i - 1].X;
                y1 = crData[i - 1].Y;
                x2 = crData[i].X;
                y2 = crData[i].Y;
                List<Cell> cells = GetCellInLine(x1, y1, x2, y2);
                if (cells == null)
                {
                    continue;
                }

                // Pools both profiles' depths and values into point arrays. tmpX holds each
                // profile's X coordinate, tmpY its depths and tmpZ its values.
                double[] tmpX = new double[crData[i - 1].Z.Count + crData[i].Z.Count];
                double[] tmpY = new double[crData[i - 1].Z.Count + crData[i].Z.Count];
                float[] tmpZ = new float[crData[i - 1].Z.Count + crData[i].Z.Count];

                for (int j = 0; j < crData[i - 1].Z.Count; j++)
                {
                    tmpX[j] = x1;
                    tmpY[j] = crData[i - 1].Z[j];
                    tmpZ[j] = crData[i - 1].Data[j];
                }
                var oldMax = crData[i - 1].Z.Count;
                for (int j = 0; j < crData[i].Z.Count; j++)
                {
                    tmpX[oldMax + j] = x2;
                    tmpY[oldMax + j] = crData[i].Z[j];
                    tmpZ[oldMax + j] = crData[i].Data[j];
                }
                var d = x2 - x1;
                var dY = y2 - y1;
                dist = (float)Math.Sqrt(d * d + dY * dY);

                float offset = 0;
                // Every segment except the last drops its final listed cell.
                int iMax = i == crData.Count - 1 ? cells.Count : cells.Count - 1;
                for (int j = 0; j < iMax; j++)
                {
                    p = new CruiseData();
                    p.Time = crData[i].Time;
                    p.Cell = cells[j];
                    // The first cell of a segment keeps offset 0. The others are placed at the
                    // distance from the segment start to the foot of their centre on the segment.
                    if (j != 0)
                    {
                        Intersect(x1, y1, x2, y2, cells[j].Xc, cells[j].Yc, out minX, out minY);
                        d = minX - x1;
                        dY = minY - y1;
                        offset = (float)Math.Sqrt(d * d + dY * dY);
                    }
                    p.X = startDist + offset;
                    p.Z = new List<float>();
                    p.Data = new List<float>();
                    p.Model = new List<float>();
                    List<Cell> temp = new List<Cell>();
                    temp.Add(cells[j]);
                    // The column starts at the cell's bottom elevation and climbs by DZC[k] times
                    // the cell depth per layer, giving KC+1 levels. Example: BELV -10, Depth 8 and
                    // DZC [0.5, 0.5] give levels -10, -6 and -2.
                    startZ = cells[j].BELV;
                    p.Z.Add(startZ);
                    // A single pooled observation is used as is. Otherwise the value is
                    // interpolated at this along-track position and level, with the pooled mean
                    // passed as the default.
                    Z = tmpZ.Length == 1 ? tmpZ[0] : Interpolation2D.Interpolate_XYZ(p.X, startZ, tmpX, tmpY, tmpZ, tmpZ.Average(), 3, 3);
                    p.Data.Add(Z);
                    float[][][] resultValue = null;
                    EFDC_Layer lyr = new EFDC_Layer(0, m_model);
                    // Model values for this one cell at the later profile's time and result
                    // interval.
                    float[][] temp1 = EFDC_Layers.GetDataVP(temp, out resultValue, m_model, parId, crData[i].Time, oldIndex, oldIndex == 0, ref lyr);
                    p.Model.Add(temp1[0][0]);
                    for (int k = 0; k < m_model.Grid.KC; k++)
                    {
                        startZ = startZ + m_model.Grid.DZC[k] * cells[j].Depth;
                        p.Z.Add(startZ);
                        Z = tmpZ.Length == 1 ? tmpZ[0] : Interpolation2D.Interpolate_XYZ(p.X, startZ, tmpX, tmpY, tmpZ, tmpZ.Average(), 3, 3);
                        p.Data.Add(Z);
                        p.Model.Add(temp1[0][k]);
                    }
                    allData.Add(p);
                }
                // Adding the full segment length makes the next segment's X values continue along
                // the track.
                startDist = startDist + dist;
            }
            data = null;
            result = null; 
            if (allData.Count == 0) return;
            data = new List<Cell>();
            result = new List<Cell>();
            int id = 0;
            if (diag != null)
            {
                diag.Text = @"Creating data and result";
                diag.Reset(allData.Count);
            }
            // For each pair of neighbouring columns and each pair of adjacent levels, builds one
            // quadrilateral. Its corners are the previous column's upper and lower levels, then
            // the current column's lower and upper levels. Data corners carry observed values and
            // result corners carry model values on the same geometry. Example: 3 columns with 3
            // levels each give 2 × 2 = 4 quadrilaterals with ids 1 to 4.
            for (int i = 1; i < allData.Count; i++)
            {
                if (diag != null && i % 5 == 0) diag.MoveForward(i);
                for (int j = 1; j < allData[i].Z.Count; j++)
                {
                    id++;
                    Cell dp = new Cell(null, id, i, j, 0);
                    dp.X[0] = allData[i - 1].X;
                    dp.Y[0] = allData[i - 1].Z[j];
                    dp.Z[0] = allData[i - 1].Data[j];

                    dp.X[1] = allData[i - 1].X;
                    dp.Y[1] = allData[i - 1].Z[j - 1];
                    dp.Z[1] = allData[i - 1].Data[j - 1];

                    dp.X[2] = allData[i].X;
                    dp.Y[2] = allData[i].Z[j - 1];
                    dp.Z[2] = allData[i].Data[j - 1];

                    dp.X[3] = allData[i].X;
                    dp.Y[3] = allData[i].Z[j];
                    dp.Z[3] = allData[i].Data[j];

                    data.Add(dp);

                    Cell rs = new Cell(null, id, i, j, 0);
                    for (int k = 0; k < 4; k++)
                    {
                        rs.X[k] = dp.X[k];
                        rs.Y[k] = dp.Y[k];
                    }

                    rs.Z[0] = allData[i - 1].Model[j];
                    rs.Z[1] = allData[i - 1].Model[j - 1];
                    rs.Z[2] = allData[i].Model[j - 1];
                    rs.Z[3] = allData[i].Model[j];

                    result.Add(rs);
                }
            }
        }

        /// <summary>
        /// Includes a cell when any edge of its polygon meets the segment with both intersection
        /// parameters in [0,1]. The break stops at the first hit so each cell is added once. Cells
        /// come in grid order, and the result is null when none qualify.
        /// </summary>
        private List<Cell> GetCellInLine(double x1, double y1, double x2, double y2)
        {
            Point3D p1 = new Point3D(x1, y1, 0);
            Point3D p2 = new Point3D(x2, y2, 0);
            Point3D iPnt = null;
            double a = 0, b = 0;
            List<Cell> result = null;
            for (int i = 0; i < m_model.Grid.Cells.Count; i++)
            {
                Cell cell = m_model.Grid.Cells[i];
                Polyline3D poly = cell.Polygon();
                for (int j = 0; j < poly.PointCount - 1; j++)
                {
                    Geometry.Intersect(p1, p2, poly.Points[j], poly.Points[j + 1], ref iPnt, ref a, ref b);
                    if (a >= 0 && a <= 1 && b >= 0 && b <= 1)
                    {
                        if (result == null) result = new List<Cell>();
                        result.Add(cell);
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns i where Times[i] ≤ time &lt; Times[i+1], or int.MinValue when no interval holds
        /// the time. Example: for Times [0,1,2], time 1.5 gives 1, while time 2 gives int.MinValue
        /// because the last interval excludes its end.
        /// </summary>
        private int GetIndexResult(Model m_model, double time)
        {
            double[] results = m_model.Results.Times;
            for (int i = 0; i < results.Length - 1; i++)
            {
                if (results[i] <= time && time < results[i + 1]) return i;
            }
            return int.MinValue;
        }

        /// <summary>
        /// Returns the first cell containing the point as a one-element list, or null when the
        /// point lies outside every cell.
        /// </summary>
        private List<Cell> GetCell(Model m_model, double x, double y)
        {
            List<Cell> result = null;
            foreach (var cell in m_model.Grid.Cells)
            {
                if (cell.Contains(x, y))
                {
                    result = new List<Cell>();
                    result.Add(cell);
                    return result;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Holds a model, a time window, a parameter and a class id as plain settable properties.
    /// </summary>
    public class ComputationalOptions
    {
        private Model m_Model;
        private double m_beginTime;
        private double m_endTime;
        private Parameters m_ParId;
        private int m_classID;

        public Model Model { get => m_Model; set => m_Model = value; }
        public double BeginTime { get => m_beginTime; set => m_beginTime = value; }
        public double EndTime { get => m_endTime; set => m_endTime = value; }
        public Parameters ParId { get => m_ParId; set => m_ParId = value; }
        public int ClassId { get => m_classID; set => m_classID = value; }
    }
}
