/*
 * Loads model restart data from text files into a Model, and writes a per-cell wet/dry restart
 * file. GetLastDate takes the second field of a restart file's first non-comment line.
 * ReadMainRestart parses a header that sets RSTDate and RSTVer, and then the section switches. It
 * then reads a fixed sequence of lines for each grid cell, storing depths, bed elevation and the
 * salinity, temperature, dye, toxic and sediment initial conditions. ReadTempRestart reads bed
 * temperatures only for restart versions below 720, so it depends on ReadMainRestart having set
 * RSTVer first. CreateRSTWD writes one line for each existing cell, flagging it dry or wet by
 * comparing water depth with HOFF.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
    public class Restart
    {
        /// <summary>The main and temperature restart files the load reads.</summary>
        public string outMainFile = Constants.FILE_NIKIM, outTempFile = "TEMP.RST";
        /// <summary>
        /// When ISRESTI is 0, ReadMainRestart takes cell depth and bed elevation straight from the
        /// file. Otherwise it keeps the grid's BELV and shifts the depths by the elevation
        /// difference. A missing main file resets it to 0.
        /// </summary>
        public int ISRESTI;
        public int ISRESTO;
        public int ISRESTR;
        public int ISGREGOR;
        public int ISLOG;
        public int ISDIVEX;
        public int ISNEGH;
        public int ISMMC;
        public int ISBAL;
        public int ICONTINUE;
        public int ISHOW;
        public int ISRESTIOPT;
        /// <summary>
        /// ISCI supplies the nine section switches for files older than version 720, which have no
        /// switch line of their own.
        /// </summary>
        public int[] ISCI;
        public int[] ISCO;
        public double HREST;
        public string RSTFile;

        /// <summary>
        /// RSTDate comes from the header's second field and keeps its previous value if that field
        /// does not parse. RSTVer is reset to 0 on each read and gates the version-dependent
        /// layouts at 720 and 1000.
        /// </summary>
        public double RSTDate;
        public double RSTVer;

        public Restart()
        {
            ISRESTO = 1;
            ISHOW = 1;

            // Both arrays hold nine entries, matching the nine section switches ReadMainRestart
            // copies into its IO array.
            ISCI = new int[9];
            ISCO = new int[9];
            HREST = 24;
        }

        public double GetLastDate(string fileName)
        {
            string line = "";

            // A missing file yields 0.0 rather than an exception.
            if (!File.Exists(fileName))
            {
                Console.WriteLine("The " + fileName + " RST file not found!");
                return 0.0;
            }

            try
            {
                using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (StreamReader streamReader = new StreamReader(fileStream))
                {
                    // skip comments
                    do
                    {
                        // Blank lines and lines starting with a character in Utilities.Comments
                        // are skipped. If the stream ends first, the last line read is used as it
                        // is. On an empty file ReadLine returns null, Trim throws, and the catch
                        // leaves line as "".
                        line = streamReader.ReadLine().Trim();
                    } while (!streamReader.EndOfStream && (String.IsNullOrEmpty(line) || Utilities.Comments.Contains(line[0])));
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }

            string[] field = Regex.Split(line, @"\" + Settings.FieldSeparator);

            // For a first data line whose second field is "45.5", this returns 45.5. A line with
            // only one field, including the "" left after an error, gives 0.0.
            if (field.Length >= 2) return Utilities.ParseDbl(field[1], 0.0);
            return 0.0;
        }

        /// <summary>
        /// Create NDRYST restart file for wetting and drying assessment 
        /// </summary>
        /// <param name="model"></param>
        /// <param name="fileName">RSTWD file name</param>
        /// <param name="time">simulation time</param>
        /// <param name="timeIdx">time step number at time</param>
        public void CreateRSTWD(Model model, string fileName, double time, int timeIdx)
        {
            // The composite format "{0,N}" right-aligns each value in a column N characters wide.
            // With ValueLength 8, column 12 is written as six spaces followed by "12".
            string separator = "{0," + Settings.ValueLength + "}";

            int LC = model.Grid.LC;

            // wd is indexed from 0 by n, while the matching cell is fetched as Cell(n + 1).
            float[] wd = model.Results.GetWaterDepth(time, timeIdx);

            //updated new wetting drying file scheme
            using (StreamWriter w = new StreamWriter(fileName))
            {
                for (int n = 0; n < LC; n++)
                {
                    Cell c = model.Grid.Cell(n + 1);

                    // Missing cells write no line, so the file can hold fewer than LC lines.
                    if (c == null) continue;

                    // Depth equal to HOFF counts as dry. Dry rows carry the fixed values 1,
                    // NDRYSTP + 1, 2, 0 and 0 after the column and row.
                    if (wd[n] <= model.HOFF)
                    {
                        w.Write(n + 2); // export (n+2) because we are calling Grid.cell which is base 0.
                        w.Write(separator, c.Col);
                        w.Write(separator, c.Row);
                        w.Write(separator, 1);
                        w.Write(separator, model.Timing.NDRYSTP + 1);
                        w.Write(separator, 2);
                        w.Write(separator, 0);
                        w.WriteLine(separator, 0);
                    }
                    else
                    {
                        // Both face flags start at 1. JV is cleared when there is no cell at index
                        // n, one below this cell's index, or when the cell is masked on the west.
                        int JV = 1, KV = 1;

                        if (model.Grid.Cell(n) == null) JV = 0;
                        if (c.MaskedWest) JV = 0;

                        if (c.South == null) KV = 0;
                        // The south face flag KV is off when there is no south neighbour or the
                        // south face is masked.
                        if (c.MaskedSouth) KV = 0;

                        w.Write(n + 2);
                        w.Write(separator, c.Col);
                        w.Write(separator, c.Row);

                        // Wet rows write zeros in the three middle columns, where dry rows carry
                        // their fixed values, and end with the JV and KV flags.
                        w.Write(separator, 0);
                        w.Write(separator, 0);
                        w.Write(separator, 0);

                        w.Write(separator, JV);
                        w.WriteLine(separator, KV);
                    }
                }
            }
        }

        /// <summary>
        /// Read the main restart file
        /// </summary>
        public void ReadMainRestart(Model model, string fileName, IODiagnostic diag)
        {
            // A null model returns without setting any diagnostic text.
            if (model == null) return;

            if (!File.Exists(fileName))
            {
                diag.Text = "The " + fileName + " file not found!";

                ISRESTI = 0;
                return;
            }

            string[] field;
            long magic;

            // The IO switches decide which sections follow each cell's hydrodynamic lines. Index 1
            // is salinity, 2 temperature, 3 dye, 4 a skipped pair of lines, 5 toxics, and 6 and 7
            // the two sediment groups.
            int[] IO = new int[9];
            float H1T, H2T, UT, VT, DEPTHT, BELVT;
            // Counts cells with negative depth or free surface, so that the confirmation prompt
            // appears only for the first one.
            int ISTBEDICT = 0;

            // Plane 0 receives each cell's U line and plane 1 its V line, one value per layer.
            float[,,] DynViscosity = null; ArrayResize.Resize3D(ref DynViscosity, 2, model.Grid.KC, model.Grid.LC); // 2 .KCM, LCM       

            try
            {
                using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (StreamReader r = new StreamReader(fileStream))
                {
                    // The header holds the magic number, the date and the version. A header
                    // without a third field leaves RSTVer at 0, which selects the oldest layout.
                    field = Regex.Split(r.ReadLine().Trim(), @"\" + Settings.FieldSeparator);
                    long.TryParse(field[0], out magic);

                    RSTVer = 0;
                    if (field.Length >= 2) RSTDate = Utilities.ParseDbl(field[1], RSTDate);
                    if (field.Length > 2) RSTVer = Utilities.ParseDbl(field[2], RSTVer);

                    // From version 720 on, a second line lists the nine switches. Tokens that fail
                    // to parse stay 0.
                    if (RSTVer >= 720)
                    {
                        field = Regex.Split(r.ReadLine().Trim(), @"\" + Settings.FieldSeparator);
                        for (int ns = 0; ns < 9; ns++) IO[ns] = Utilities.ParseInt(field[ns], IO[ns]);
                    }
                    else
                    {
                        for (int ns = 0; ns < 9; ns++) IO[ns] = ISCI[ns];
                    }

                    // Lines are consumed strictly by position, so every read and skip below must
                    // match the file layout exactly. One missing read shifts all later cells.
                    for (int l = 0; l < model.Grid.LC; l++)
                    {
                        field = Regex.Split(r.ReadLine().Trim(), @"\" + Settings.FieldSeparator);

                        if (ISRESTI == 0)
                        {
                            model.Grid.Cells[l].Depth = Utilities.ParseFlt(field[0], model.Grid.Cells[l].Depth);

                            H1T = Utilities.ParseFlt(field[1], 0);
                            H2T = Utilities.ParseFlt(field[2], 0);
                            UT = Utilities.ParseFlt(field[3], 0);
                            model.Grid.Cells[l].BELV = Utilities.ParseFlt(field[4], model.Grid.Cells[l].BELV);
                        }
                        else
                        {
                            model.Grid.Cells[l].Depth = Utilities.ParseFlt(field[0], model.Grid.Cells[l].Depth);

                            H1T = Utilities.ParseFlt(field[1], 0);
                            H2T = Utilities.ParseFlt(field[2], 0);
                            UT = Utilities.ParseFlt(field[3], 0);
                            BELVT = Utilities.ParseFlt(field[4], 0);

                            // For example, if the file's BELVT is 10.5 and the grid's BELV is
                            // 10.0, a depth of 2.0 becomes 2.5 and H1T rises by 0.5 as well.
                            if (BELVT != model.Grid.Cells[l].BELV)
                            {
                                model.Grid.Cells[l].Depth = model.Grid.Cells[l].Depth + BELVT - model.Grid.Cells[l].BELV;
                                H1T = H1T + BELVT - model.Grid.Cells[l].BELV;
                                H2T = H2T + BELVT - model.Grid.Cells[l].BELV;
                                UT = UT + BELVT - model.Grid.Cells[l].BELV;
                            }
                        }

                        // The non-short-circuit | evaluates both comparisons. Answering No returns
                        // at once, and the cells already processed keep their new values.
                        if (model.Grid.Cells[l].Depth < 0 | H1T < 0)
                        {
                            ISTBEDICT++;

                            if (ISTBEDICT == 1 && MessageBox.Show("Negative depth or free surface elevation at cell " + Convert.ToString(l) + " of the initial wetting and drying restart file! Continue?", "", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                                return;

                            // A negative value is reset to 90% of HDRY only when ISDRY is
                            // non-zero. Near-zero values in the next branch are reset whatever
                            // ISDRY is; with HDRY 0.05 both branches give 0.045.
                            if (model.HydroModule.ISDRY != 0)
                            {
                                model.Grid.Cells[l].Depth = model.HydroModule.HDRY * 0.9F;
                                H1T = model.HydroModule.HDRY * 0.9F;
                            }
                        }
                        else if (model.Grid.Cells[l].Depth < 0.0001 | H1T < 0.0001)
                        {
                            model.Grid.Cells[l].Depth = model.HydroModule.HDRY * 0.9F;
                            H1T = model.HydroModule.HDRY * 0.9F;
                        }

                        // This second cell line is consumed here so that the following reads stay
                        // aligned.
                        field = Regex.Split(r.ReadLine().Trim(), @"\" + Settings.FieldSeparator);

                        H2T = Utilities.ParseFlt(field[0], 0);
                        UT = Utilities.ParseFlt(field[1], 0);
                        VT = Utilities.ParseFlt(field[2], 0);
                        DEPTHT = Utilities.ParseFlt(field[3], 0);

                        // Files with a version above 1000 carry one extra line per cell at this
                        // point, which has to be read to keep alignment.
                        if (RSTVer > 1000)
                        {
                            field = Regex.Split(r.ReadLine().Trim(), @"\" + Settings.FieldSeparator);

                            Utilities.ParseInt(field[0], 0);
                            Utilities.ParseInt(field[1], 0);
                            Utilities.ParseInt(field[2], 0);
                            Utilities.ParseFlt(field[3], 0);
                            Utilities.ParseFlt(field[4], 0);
                        }

                        field = Regex.Split(r.ReadLine().Trim(), @"\" + Settings.FieldSeparator); // U velocity
                        for (int k = 0; k < model.Grid.KC; k++) DynViscosity[0, k, l] = Utilities.ParseFlt(field[k], DynViscosity[0, k, l]);

                        // Each velocity line is followed by one further line that is skipped.
                        r.ReadLine();

                        field = Regex.Split(r.ReadLine().Trim(), @"\" + Settings.FieldSeparator); // V velocity
                        for (int k = 0; k < model.Grid.KC; k++) DynViscosity[1, k, l] = Utilities.ParseFlt(field[k], DynViscosity[1, k, l]);

                        // Six more lines are skipped, plus a seventh for version 720 or later when
                        // ISICE exceeds 2.
                        r.ReadLine();
                        r.ReadLine();
                        r.ReadLine();
                        r.ReadLine();
                        r.ReadLine();
                        r.ReadLine();
                        if (RSTVer >= 720 && model.ISICE > 2) r.ReadLine();

                        // Salinity is read only when the switch equals 1 exactly, unlike the other
                        // sections, which need only a positive switch.
                        if (IO[1] == 1)
                        {
                            field = Regex.Split(r.ReadLine().Trim(), @"\" + Settings.FieldSeparator); // Salinity
                            for (int k = 0; k < model.Grid.KC; k++) model.SaltModule.IC[0][l][k] = Utilities.ParseFlt(field[k], model.SaltModule.IC[0][l][k]);

                            r.ReadLine();
                        }

                        if (IO[2] > 0) // Temperature
                        {
                            // In files of version 720 or later, the temperature line starts with
                            // the bed temperature, so the water layers are shifted one field
                            // right. Bed temperature is stored only if TBed exists; older files
                            // get it from ReadTempRestart instead.
                            if (RSTVer >= 720)
                            {
                                field = Regex.Split(r.ReadLine().Trim(), @"\" + Settings.FieldSeparator);

                                if (model.AtmModule.TBed != null) model.AtmModule.TBed[0][l] = Utilities.ParseFlt(field[0], model.AtmModule.TBed[0][l]);
                                for (int k = 0; k < model.Grid.KC; k++) model.TempModule.IC[0][l][k] = Utilities.ParseFlt(field[k + 1], model.TempModule.IC[0][l][k]);
                            }
                            else
                            {
                                field = Regex.Split(r.ReadLine().Trim(), @"\" + Settings.FieldSeparator);

                                for (int k = 0; k < model.Grid.KC; k++) model.TempModule.IC[0][l][k] = Utilities.ParseFlt(field[k], model.TempModule.IC[0][l][k]);
                            }

                            r.ReadLine();
                        }

                        if (IO[3] > 0) // Dye
                        {
                            // Each dye class takes a value line with one value per layer, followed
                            // by one skipped line.
                            for (int m = 0; m < model.NDYE; m++)
                            {
                                field = Regex.Split(r.ReadLine().Trim(), @"\" + Settings.FieldSeparator);
                                for (int k = 0; k < model.Grid.KC; k++) model.DyeModule.IC[m][l][k] = Utilities.ParseFlt(field[k], model.DyeModule.IC[m][l][k]);

                                r.ReadLine();
                            }
                        }

                        if (IO[4] > 0)
                        {
                            r.ReadLine();
                            r.ReadLine();
                        }

                        if (IO[5] > 0) // Toxics
                        {
                            // Each toxic class takes a bed line with KB values, a water line with
                            // KC values, and two skipped lines.
                            for (int m = 0; m < model.NTOX; m++)
                            {
                                field = Regex.Split(r.ReadLine().Trim(), @"\" + Settings.FieldSeparator);
                                for (int nb = 0; nb < model.KB; nb++) model.ToxicModule.BedToxicIC[m][l][nb] = Utilities.ParseFlt(field[nb], model.ToxicModule.BedToxicIC[m][l][nb]);

                                field = Regex.Split(r.ReadLine().Trim(), @"\" + Settings.FieldSeparator);
                                for (int k = 0; k < model.Grid.KC; k++) model.ToxicModule.IC[m][l][k] = Utilities.ParseFlt(field[k], model.ToxicModule.IC[m][l][k]);

                                r.ReadLine();
                                r.ReadLine();
                            }
                        }

                        if (IO[6] > 0)
                        {
                            for (int m = 0; m < model.NSED; m++)
                            {
                                field = Regex.Split(r.ReadLine().Trim(), @"\" + Settings.FieldSeparator);
                                for (int nb = 0; nb < model.KB; nb++) model.SedimentModule.MassIC[m][l][nb] = Utilities.ParseFlt(field[nb], model.SedimentModule.MassIC[m][l][nb]);

                                field = Regex.Split(r.ReadLine().Trim(), @"\" + Settings.FieldSeparator);
                                for (int k = 0; k < model.Grid.KC; k++) model.SedimentModule.IC[m][l][k] = Utilities.ParseFlt(field[k], model.SedimentModule.IC[m][l][k]);

                                r.ReadLine();
                                r.ReadLine();
                            }
                        }

                        if (IO[7] > 0)
                        {
                            for (int m = 0; m < model.NSND; m++)
                            {
                                field = Regex.Split(r.ReadLine().Trim(), @"\" + Settings.FieldSeparator);
                                // Sand classes are stored after the NSED cohesive classes. With
                                // NSED 2, sand class 0 lands at index 2.
                                for (int nb = 0; nb < model.KB; nb++) model.SedimentModule.MassIC[model.NSED + m][l][nb] = Utilities.ParseFlt(field[nb], model.SedimentModule.MassIC[model.NSED + m][l][nb]);

                                field = Regex.Split(r.ReadLine().Trim(), @"\" + Settings.FieldSeparator);
                                for (int k = 0; k < model.Grid.KC; k++) model.SedimentModule.IC[model.NSED + m][l][k] = Utilities.ParseFlt(field[k], model.SedimentModule.IC[model.NSED + m][l][k]);

                                r.ReadLine();
                                r.ReadLine();
                            }
                        }

                        // Bed thickness and void ratio are shared by both sediment groups, so they
                        // appear once per cell when either group is on.
                        if (IO[6] > 0 || IO[7] > 0)
                        {
                            field = Regex.Split(r.ReadLine().Trim(), @"\" + Settings.FieldSeparator);
                            for (int nb = 0; nb < model.KB; nb++) model.SedimentModule.ThicknessIC[l][nb] = Utilities.ParseFlt(field[nb], model.SedimentModule.ThicknessIC[l][nb]);

                            r.ReadLine();

                            field = Regex.Split(r.ReadLine().Trim(), @"\" + Settings.FieldSeparator);
                            for (int nb = 0; nb < model.KB; nb++) model.SedimentModule.VoidRatioIC[l][nb] = Utilities.ParseFlt(field[nb], model.SedimentModule.VoidRatioIC[l][nb]);

                            r.ReadLine();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a line with too few fields or a null line at the end of
                // the file, stops the read here. Values already stored stay in the model.
                diag.Text = "The " + fileName + " RST file is invalid!\r\n" + ex.Message;
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }

        public void ReadTempRestart(Model model, string fileName, IODiagnostic diag)
        {
            if (model == null) return;

            // Files of version 720 or later carry bed temperature inside the main restart, so this
            // read applies only to older files, and only when temperature is on.
            if (!model.IsTemperatureOn || this.RSTVer >= 720) return;

            if (!File.Exists(fileName))
            {
                diag.Text = "The " + fileName + " file not found!";
                return;
            }

            string s = "";

            try
            {
                using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (StreamReader r = new StreamReader(fileStream))
                {
                    // Each cell takes three lines. The first two are discarded, and the whole
                    // third line is parsed as that cell's bed temperature.
                    for (int l = 0; l < model.Grid.LC; l++)
                    {
                        s = r.ReadLine();
                        s = r.ReadLine();
                        s = r.ReadLine();
                        model.AtmModule.TBed[0][l] = Utilities.ParseFlt(s, model.AtmModule.TBed[0][l]);
                    }
                }
            }
            catch (Exception ex)
            {
                diag.Text = "The " + fileName + " temperature RST file is invalid!\r\n" + ex.Message;
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }
    }
}
