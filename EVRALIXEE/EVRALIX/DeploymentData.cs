/*
 * Reads a text file of ensemble records into a list of EnsembleData, projects each ensemble's
 * latitude and longitude into planar X/Y, and draws the track and each ensemble's mean velocity
 * vector with OpenGL. ParseEnsembleFile has to run before the other members are useful. It reads
 * the setup fields from the header line, and those fields fix how many lines each record spans. It
 * also clears and refills Ensembles and picks UTMZone from the first parsed position if none is
 * set. CheckTime and Draw then read Ensembles in file order, and Draw uses the X, Y, MeanEast and
 * MeanNorth values that parsing computed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Drawing;
using OpenTK.Graphics.OpenGL;

namespace EVRALIX
{
    /// <summary>
    /// Holds one file's setup values and its ensembles; the constructor allocates Comments and
    /// Ensembles, and parsing writes into them without allocating them again.
    /// </summary>
    public class DeploymentData
    {
        #region Properties and Variables

        // Properties
        public string Name;
        /// <summary>
        /// Two slots holding the file's first two lines verbatim; because the text is split on '\n'
        /// only, a trailing '\r' from CRLF files stays in each string.
        /// </summary>
        public string[] Comments;
        /// <summary>
        /// Taken from the header, this sets the record length (NumBins + 6 lines) and the size of
        /// every per-bin array; each ensemble reads at most this many bins.
        /// </summary>
        public int NumBins;
        public int PingsPerEns;
        public int Mode;
        public float BinSize;
        public float Blank;
        public float Depth;
        public float TimePerEns;
        /// <summary>
        /// Number of ensemble records, computed from the line count rather than counted while
        /// reading.
        /// </summary>
        public int NumDeploy;
        public string FileName;
        public List<EnsembleData> Ensembles;

        // Other variables
        public Projection Projection;
        /// <summary>
        /// Zero means no zone chosen yet. The first parsed position sets it, and every later
        /// position is projected into that same zone; it is not reset between parses.
        /// </summary>
        public int UTMZone;

        #endregion

        /// <summary>
        /// Returns true when time falls inside the span from the first to the last ensemble,
        /// widened by tolMinute on each side, which relies on Ensembles being in time order. For
        /// example, with first 10:00, last 10:30 and tol 5, the window is 09:55–10:35 inclusive. An
        /// empty list returns false.
        /// </summary>
        public bool CheckTime(DateTime time, float tolMinute)
        {


            if (Ensembles.Count == 0) return false;

            // Start/End time of deployment
            DateTime tstart = Ensembles[0].Time.AddMinutes(-tolMinute);
            DateTime tend = Ensembles[Ensembles.Count - 1].Time.AddMinutes(tolMinute);

            // Returns true if file time is between the start and end time.
            return time >= tstart && time <= tend;
        }

        /// <summary>
        /// Each layer is skipped when its pen has zero width or is Color.Transparent; showTransect
        /// hides only the track line. Color3 takes only the RGB part of the pen colour, so other
        /// alpha values are not applied.
        /// </summary>
        public void Draw(Viewer viewer, Pen transect, Pen vector, float headPosition, float headLength, float headWidth, bool headFill, double scale = 1, bool showTransect = true)
        {

            // Transect
            if (showTransect && transect.Width > 0 && transect.Color != Color.Transparent)
            {
                // Line width is set before Begin, since OpenGL does not accept width changes
                // between Begin and End.
                GL.LineWidth(transect.Width);
                GL.Color3(transect.Color);
                GL.Begin(PrimitiveType.LineStrip);
                // Vertices follow list order, so the strip joins ensembles in file order.
                foreach (var ens in Ensembles)
                    GL.Vertex2(ens.X, ens.Y);
                GL.End();
            }

            // Vector
            if (vector.Width > 0 && vector.Color != Color.Transparent)
            {
                GL.LineWidth(vector.Width);
                GL.Color3(vector.Color);

                foreach (var ens in Ensembles)
                {
                    // Ensembles with no valid bins pass MeanEast and MeanNorth of 0, multiplied by
                    // scale.
                    viewer.DrawVector2D(ens.X, ens.Y, 10, scale * ens.MeanEast, scale * ens.MeanNorth, headPosition, headLength, headWidth, headFill, true);

                }

                    

            }

            
        }

        /// <summary>
        /// The file layout is two comment lines, one setup line, then per ensemble six fixed lines
        /// followed by NumBins bin lines. A missing file or one with fewer than 4 lines returns
        /// without touching the prior data. A line with too few fields is printed to the console
        /// and its values are skipped.
        /// </summary>
        public void ParseEnsembleFile(string fileName)
        {
            // Return if the file does not exist.
            if (!File.Exists(fileName)) return;

            // Variable declarations
            string[] items;
            // Set per ensemble from its units line, so a malformed units line leaves the previous
            // ensemble's scale in effect.
            float scale = 1.0f;
            // Used for every malformed line, not only the header; {0} receives the line position
            // passed at each call.
            const string errMsg = "File must have a header with 7 data values.\nLine {0}:  {1}";

            // Read all text and split by newline.
            string[] lines = File.ReadAllText(fileName).Split('\n');

            // Check for enough lines for a minimal file.  If not return.
            if (lines.Length < 4) return;

            // An existing Projection is kept, so a zone set by an earlier parse still applies.
            Projection = Projection ?? new Projection();

            // Clear any previous data
            Ensembles.Clear();

            // Read header comments
            Comments[0] = lines[0];
            Comments[1] = lines[1];

            // Read setup or header line
            items = Regex.Split(lines[2].Trim(), "\\s+");
            if (items.Length > 6)
            {
                BinSize = Utilities.ParseFlt(items[0], BinSize);
                Blank = Utilities.ParseFlt(items[1], Blank);
                Depth = Utilities.ParseFlt(items[2], Depth);
                NumBins = Utilities.ParseInt(items[3], NumBins);
                PingsPerEns = Utilities.ParseInt(items[4], PingsPerEns);
                TimePerEns = Utilities.ParseFlt(items[5], TimePerEns);
                Mode = Utilities.ParseInt(items[6], Mode);
            }
            else
            {
                // The header is line 3 of the file (lines[2]); nothing is thrown, and parsing goes
                // on with whatever setup is current.
                Console.WriteLine(errMsg, 3, lines[2]);
            }


            // Calculate number of deployments.  Assumes header only after first deployment.
            NumDeploy = (lines.Length - 3) / (NumBins + 6);

            // Loop for each deployment in the file
            for (int d = 0; d < NumDeploy; d++)
            {
                // Create a new deployment
                EnsembleData ens = new EnsembleData();

                // Base record number of the top of the deployment.
                int k = d * (NumBins + 6) + 3;


                // Heading
                items = Regex.Split(lines[k].Trim(), "\\s+");
                // Record d starts at line index 3 + d*(NumBins+6). With NumBins 20, each record
                // spans 26 lines, and a 56-line file yields (56-3)/26 = 2 records; the leftover
                // line is ignored.
                if (items.Length > 12)
                {
                    // Assign the deployment number, pitch, roll, and heading
                    int yr = Utilities.ParseInt(items[0]);
                    // Two-digit years below 70 are moved into the 2000s; a value such as 99 stays
                    // year 99. hsec is hundredths of a second, so 45 becomes 450 ms.
                    if (yr < 70) yr += 2000;
                    int mo = Utilities.ParseInt(items[1]);
                    int day = Utilities.ParseInt(items[2]);
                    int hr = Utilities.ParseInt(items[3]);
                    int min = Utilities.ParseInt(items[4]);
                    int sec = Utilities.ParseInt(items[5]);
                    int hsec = Utilities.ParseInt(items[6]);
                    // Out-of-range fields make the DateTime constructor throw, which ends the
                    // whole parse with that exception.
                    ens.Time = new DateTime(yr, mo, day, hr, min, sec, hsec * 10);
                    ens.EnsNum = Utilities.ParseInt(items[7], ens.EnsNum);
                    ens.NumEns = Utilities.ParseInt(items[8], ens.NumEns);
                    ens.Pitch = Utilities.ParseFlt(items[9], ens.Pitch);
                    ens.Roll = Utilities.ParseFlt(items[10], ens.Roll);
                    ens.Heading = Utilities.ParseFlt(items[11], ens.Heading);
                    ens.Temp = Utilities.ParseFlt(items[12], ens.Temp);
                }
                else
                {
                    Console.WriteLine(errMsg, k, lines[k]);
                }

                // Bottom
                items = Regex.Split(lines[k + 1].Trim(), "\\s+");
                if (items.Length > 11)
                {
                    // Fields 0–3 are per-beam bottom-track velocities, 4–7 are single values, and
                    // 8–11 are per-beam depths.
                    for (int i = 0; i < 4; i++)
                    {
                        ens.BTVel[i] = Utilities.ParseFlt(items[i], ens.BTVel[i]);
                        ens.BeamDepth[i] = Utilities.ParseFlt(items[i + 8], ens.BeamDepth[i]);
                    }
                    ens.DepthSounder = Utilities.ParseFlt(items[4], ens.DepthSounder);
                    ens.Altitude = Utilities.ParseFlt(items[5], ens.Altitude);
                    ens.DAltitude = Utilities.ParseFlt(items[6], ens.DAltitude);
                    ens.HDOP = Utilities.ParseFlt(items[7], ens.HDOP);
                }
                else
                {
                    Console.WriteLine(errMsg, k + 1, lines[k + 1]);
                }


                // Transect data part 1
                items = Regex.Split(lines[k + 2].Trim(), "\\s+");
                if (items.Length > 4)
                {
                    ens.Length = Utilities.ParseFlt(items[0], ens.Length);
                    ens.Duration = Utilities.ParseFlt(items[1], ens.Duration);
                    ens.DistNorth = Utilities.ParseFlt(items[2], ens.DistNorth);
                    ens.DistEast = Utilities.ParseFlt(items[3], ens.DistEast);
                    ens.Width = Utilities.ParseFlt(items[4], ens.Width);
                }
                else
                {
                    Console.WriteLine(errMsg, k + 2, lines[k + 2]);
                }

                // Transect data part 2
                items = Regex.Split(lines[k + 3].Trim(), "\\s+");
                if (items.Length > 4)
                {
                    ens.Latitude = Utilities.ParseDbl(items[0], ens.Latitude);
                    ens.Longitude = Utilities.ParseDbl(items[1], ens.Longitude);
                    ens.VelEast = Utilities.ParseFlt(items[2], ens.VelEast);
                    ens.VelNorth = Utilities.ParseFlt(items[3], ens.VelNorth);
                    ens.Distance = Utilities.ParseFlt(items[4], ens.Distance);

                    // The zone is taken from the first ensemble whose position line is well
                    // formed.
                    if (UTMZone == 0)
                    {
                        // Determine the zone 
                        UTMZone = Projection.UtmZone(ens.Longitude, ens.Latitude);
                        Projection.Zone = UTMZone;
                    }

                    // Project to zone
                    Projection.Project(ens.Longitude, ens.Latitude, out ens.X, out ens.Y);
                }
                else
                {
                    Console.WriteLine(errMsg, k + 3, lines[k + 3]);
                }

                // Transect data part 3
                items = Regex.Split(lines[k + 4].Trim(), "\\s+");
                if (items.Length > 8)
                {
                    ens.MeasuredQ = Utilities.ParseFlt(items[0], ens.MeasuredQ);
                    ens.TopQ = Utilities.ParseFlt(items[1], ens.TopQ);
                    ens.BottomQ = Utilities.ParseFlt(items[2], ens.BottomQ);
                    // The total is summed from whatever values the three fields hold after
                    // parsing, including ones kept because a field failed to parse.
                    ens.TotalQ = ens.TopQ + ens.MeasuredQ + ens.BottomQ;
                    ens.StartQ = Utilities.ParseFlt(items[3], ens.StartQ);
                    ens.StartDist = Utilities.ParseFlt(items[4], ens.StartDist);
                    ens.EndQ = Utilities.ParseFlt(items[5], ens.EndQ);
                    ens.EndDist = Utilities.ParseFlt(items[6], ens.EndDist);
                    ens.StartDepth = Utilities.ParseFlt(items[7], ens.StartDepth);
                    ens.EndDepth = Utilities.ParseFlt(items[8], ens.EndDepth);
                }
                else
                {
                    Console.WriteLine(errMsg, k + 4, lines[k + 4]);
                }


                items = Regex.Split(lines[k + 5].Trim(), "\\s+");
                if (items.Length > 5)
                {
                    ens.NumBins = Utilities.ParseInt(items[0], ens.NumBins);
                    ens.MeasUnits = items[1];
                    ens.VelRef = items[2];
                    ens.IntUnits = items[3];
                    ens.IntFactor = Utilities.ParseFlt(items[4], ens.IntFactor);
                    ens.AbsorpFactor = Utilities.ParseFlt(items[5], ens.AbsorpFactor);

                    // Check for cm units
                    scale = ens.MeasUnits == "CM" ? 0.01f : 1.0f;

                    // Initiate data arrays for each bin, using the number of bins from the deployment setup
                    ens.Depth = new float[NumBins];
                    ens.Mag = new float[NumBins];
                    ens.Dir = new float[NumBins];
                    ens.East = new float[NumBins];
                    ens.North = new float[NumBins];
                    ens.Up = new float[NumBins];
                    ens.Err = new float[NumBins];
                    ens.Backscatter = new float[NumBins, 4];
                    ens.PctGood = new float[NumBins];
                    ens.Discharge = new float[NumBins];
                }
                else
                {
                    Console.WriteLine(errMsg, k + 5, lines[k + 5]);
                }

                ens.Count = 0;
                ens.MeanEast = 0;
                ens.MeanNorth = 0;

                // Loop through number of bins for the deployment
                // 6 is added as the base of the bins are 6 lines from the base of the deployment
                for (int i = 0; i < Math.Min(ens.NumBins, NumBins); i++)
                {
                    // Bin i sits 6 lines below the record's start.
                    items = Regex.Split(lines[k + i + 6].Trim(), "\\s+");
                    if (items.Length > 12)
                    {
                        ens.Depth[i] = Utilities.ParseFlt(items[0], ens.Depth[i]);
                        ens.Mag[i] = Utilities.ParseFlt(items[1], ens.Mag[i]);
                        ens.Dir[i] = Utilities.ParseFlt(items[2], ens.Dir[i]);
                        ens.East[i] = Utilities.ParseFlt(items[3], ens.East[i]);
                        ens.North[i] = Utilities.ParseFlt(items[4], ens.North[i]);
                        ens.Up[i] = Utilities.ParseFlt(items[5], ens.Up[i]);
                        ens.Err[i] = Utilities.ParseFlt(items[6], ens.Err[i]);
                        for (int j = 0; j < 4; j++)
                            ens.Backscatter[i, j] = Utilities.ParseFlt(items[j + 7], ens.Backscatter[i, j]);
                        ens.PctGood[i] = Utilities.ParseFlt(items[11], ens.PctGood[i]);
                        ens.Discharge[i] = Utilities.ParseFlt(items[12], ens.Discharge[i]);

                        // Ensure all depths are meters
                        ens.Depth[i] *= scale;

                        // Scale all measured values if they are not flags
                        if (ens.East[i] != -32768 && ens.North[i] != -32768)
                        {
                            // -32768 in east or north marks an invalid bin. Such bins are left
                            // unscaled and kept out of the mean. For example, east values 10,
                            // -32768 and 30 in CM give Count 2 and MeanEast (0.1+0.3)/2 = 0.2.
                            ens.Mag[i] *= scale;
                            ens.East[i] *= scale;
                            ens.North[i] *= scale;
                            ens.Up[i] *= scale;
                            ens.Err[i] *= scale;
                            ens.Count++;
                            ens.MeanEast += ens.East[i];
                            ens.MeanNorth += ens.North[i];
                        }
                    }
                    else
                    {
                        Console.WriteLine(errMsg, k + i + 6, lines[k + i + 6]);
                    }
                }

                // Division happens only when at least one bin was valid; otherwise both means stay
                // 0.
                if (ens.Count > 0)
                {
                    ens.MeanEast /= ens.Count;
                    ens.MeanNorth /= ens.Count;
                }

                // Add the deployment to the list
                Ensembles.Add(ens);
            }

            // Save file name and extract deployment name
            FileName = fileName;
            // Name is the file name with its extension, and ToString returns it.
            Name = Path.GetFileName(fileName);

        }

        public override string ToString()
        {
            return Name;
        }



        /// <summary>
        /// Constructor
        /// </summary>
        public DeploymentData()
        {
            // Initialize 
            Comments = new string[2];
            // Parsing clears this list instead of replacing it, so other holders of the reference
            // see the newly parsed ensembles.
            Ensembles = new List<EnsembleData>();

        }
    }

}
