using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX
{
    public class BedSediment
    {
        /// <summary>
        /// Opens the core editor and, on OK, refreshes the label text and position, then redraws.
        /// Returns whether the user confirmed, which CreateBedCore uses to decide whether to keep
        /// the new core.
        /// </summary>
        public static bool EditBedCore(Form parent, EE_BedCoreViewLayer layer, BedCore core)
        {
            frmSedBedCores frm= new frmSedBedCores(core);
            Utilities.SetControlCenter(parent, frm);

            if (frm.ShowDialog(parent) == DialogResult.OK)
            {
                // This always writes to the last label in the layer. That label belongs to the
                // core only when the core was the most recently added one, as it is when called
                // from CreateBedCore.
                int n = layer.Objects.Count;
                layer.Labels[n - 1].Text = frm.Core.ToString();
                layer.Labels[n - 1].Position = new Point3D(core.X, core.Y, core.Z);
                layer.ReDraw();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Places a deep copy of the core at pt with the next ID. A null core is ignored. The copy
        /// keeps the source Z.
        /// </summary>
        public static void CopyBedCore(EE_BedCoreViewLayer layer, BedCore core, Point3D pt)
        {
            if (core == null) return;
            // IDs are one-based and follow the highest existing ID. For example, with cores up to
            // ID 4 the copy gets ID 5.
            var id = layer.Objects.OfType<BedCore>().Select(o => o.ID).DefaultIfEmpty(0).Max() + 1;

            var copy = Utilities.DeepClone(core);

            // Appends a single trailing underscore, so "A" and "A_" both become "A_".
            copy.Name= core.Name + (core.Name.EndsWith("_") ? "" : "_");
            copy.ID = id;
            copy.X = pt.X;
            copy.Y = pt.Y;
            layer.Objects.Add(copy);

            var lab = new TextLabel(copy.ToString(), copy.X, copy.Y, copy.Z, id);
            // Takes its label styling from the last label before this one. The
            // layer must therefore already hold at least one label.
            lab.UpdateProperties(layer.Labels[layer.Labels.Count - 1]);
            layer.Labels.Add(lab);
            layer.ReDraw();
        }

        public static void MoveBedCore(EE_BedCoreViewLayer layer, BedCore core, Point3D pt)
        {
            if (core == null) return;
            core.X = pt.X;
            core.Y = pt.Y;
            // First throws if no label carries the core's ID, so every core must have a matching
            // label.
            var lab=layer.Labels.First(item => item.ID == core.ID);
            lab.Position = new Point3D(core.X, core.Y, core.Z);
            layer.ReDraw();
        }

        /// <summary>
        /// Adds the core and its label before opening the editor, because EditBedCore updates the
        /// last label. If the user cancels, both are removed again.
        /// </summary>
        public static void CreateBedCore(Form Parent, EE_BedCoreViewLayer layer, Point3D pt, float level=0)
        {
            var id = layer.Objects.OfType<BedCore>().Select(o => o.ID).DefaultIfEmpty(0).Max() + 1;
            var item = new BedCore(id);
            item.X = pt.X;
            item.Y = pt.Y;
            item.Z = level;

            layer.Objects.Add(item);
            var lab = new TextLabel(item.ToString(), item.X, item.Y, item.Z, id);
            layer.Labels.Add(lab);
            if (!EditBedCore(Parent, layer, item))
            {
                layer.Objects.Remove(item);
                layer.Labels.Remove(lab);
            }
            layer.ReDraw();
        }

        public static void DeleteBedCore(EE_BedCoreViewLayer layer, BedCore core)
        {
            if (layer!=null && core != null)
            {
                // The label is matched by ID rather than by position, so deleting a core does not
                // depend on the label order.
                layer.Objects.Remove(core);
                var tl = layer.Labels.ToList().Find(item => item.ID == core.ID);
                if (tl!=null) layer.Labels.Remove(tl);
                layer.ReDraw();
            }
        }
        
        /// <summary>
        /// Expects two lines to skip, then a line whose last token is the core count and whose
        /// other tokens form the layer name. A missing line or bad count ends in the catch block
        /// and returns null.
        /// </summary>
        public static EE_BedCoreViewLayer ReadSedimentBedCores_bak(string fileName)
        {
            if (!File.Exists(fileName))
            {
                Console.WriteLine("Error: Invalid EFDC sediment bed core file : " + fileName);
                return null;
            }
            try
            {
                using (StreamReader SR = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    String line;

                    for (int j = 0; j < 2; j++)
                    {
                        line = SR.ReadLine();
                    }
                    var tmp = Regex.Split(SR.ReadLine().Trim(), @"\s+");
                    var nBedCores = Utilities.ParseInt(tmp[tmp.Length - 1]);
                    var layer = new EE_BedCoreViewLayer(null, 0);
                    layer.Size = 5f;
                    layer.IsSmooth = true;
                    layer.ColorRamp = null;
                    layer.Name = String.Join(" ", tmp.Take(tmp.Length - 1));
                    for (int k = 0; k < nBedCores; k++)
                    {
                        var core = new BedCore(k + 1);
                        core.ReadFromFile(SR, null);
                        layer.Objects.Add(core);
                    }
                    return layer;
                }
            }
            catch (Exception ex)
            {                
                CommonLib.ShowReadWriteFileError(fileName, ex);
                return null;
            }
        }

        /// <summary>
        /// Builds a plain-text summary. A null layer gives an empty string.
        /// </summary>
        public static string BedCoresInfo(EE_BedCoreViewLayer cores) 
        {
            var msg = "";
            if (cores == null) return msg;

            msg = String.Format("Opened EFDC sediment bed cores file: {0}\r\n", cores.FileName);
            msg += String.Format("Name: {0} \r\nNumber of Bed Cores: {1}\r\n\r\n", cores.Name, cores.Objects.Count);
            for (int i = 0; i < cores.Objects.Count; i++)
            {
                // An entry may itself be a list of cores. Those cores are numbered within their
                // own group starting at 1, not across the whole layer.
                if (cores.Objects[i] is List<BedCore>)
                {
                    var gcore = (List<BedCore>)cores.Objects[i];

                    for (int j = 0; j < gcore.Count; j++)
                    {
                        var core = gcore[j];
                        msg += String.Format("Core {0}: X = {1}, Y = {2}, Z = {3}, Count = {4}, Name = {5}\r\n", j + 1, core.X, core.Y, core.Z, core.Count, core.Name);
                        for (int k = 0; k < core.Count; k++)
                        {
                            msg += String.Format("    Layer {0}: Porosity = {1}, SpecGrav= {2}, Count = {3}\r\n", k + 1, core.Layers[k].Porosity, core.Layers[k].SpecGrav, core.Layers[k].Count);
                        }
                    }
                }
                else
                {
                    var core = (BedCore)cores.Objects[i];
                    msg += String.Format("Core {0}: X = {1}, Y = {2}, Z = {3}, Count = {4}, Name = {5}\r\n", i + 1, core.X, core.Y, core.Z, core.Count, core.Name);
                    for (int k = 0; k < core.Count; k++)
                    {
                        msg += String.Format("    Layer {0}: Porosity= {1}, SpecGrav = {2},Count = {3}\r\n", k + 1, core.Layers[k].Porosity, core.Layers[k].SpecGrav, core.Layers[k].Count);
                    }

                }
            }
            return msg;
        }

        //Read EE_BedMap dsm
        public static void ReadDSM(string strFileName,out List<Polyline3D> Polylines, out List<List<BedSample>> Layers)
        {
            Polylines = null;
            Layers = null;
            if (!File.Exists(strFileName))
            {
                Console.WriteLine("Error: Invalid EFDC EEBedMap file : " + strFileName);
                return;
            }

            string sline = "";
            int nBaseCols = 4;
            int ptCnt;
            double x = 0, y = 0, z = 0.0;
            string[] tokens;
            float[] Dia = null;
            bool reuse = false;
            Polylines = new List<Polyline3D> { };
            Layers = new List<List<BedSample>> { };
            try
            {
                using (StreamReader meshReader = new StreamReader(new FileStream(strFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                while (reuse || (sline = meshReader.ReadLine()) != null)
                {
                    reuse = false;
                    if (sline.Length > 3 && sline.Substring(0, 4).ToUpper() == "BED:")
                    {
                        Polyline3D polyline = new Polyline3D();
                        while ((sline = meshReader.ReadLine()) != null)
                        {
                            if (sline.Substring(0,3).ToUpper() == "END") break;
                            tokens = Regex.Split(sline.Trim(), @"\s+");
                            if (tokens.Count() > 1 && double.TryParse(tokens[0], out x) && double.TryParse(tokens[1], out y))
                            {
                                // Z is optional. When it is missing, the previous vertex's z is
                                // reused, or 0 for the first vertex read.
                                if (tokens.Count() > 2) double.TryParse(tokens[2], out z);
                                polyline.Add(x, y, z);
                            }
                            else
                            {
                                Console.WriteLine("Error: Invalid EEFDC bed vertex in polygon: ");
                                meshReader.Close();
                                return;
                            }
                        }
                        Polylines.Add(polyline);

                        var layers = new List<BedSample> { }; //list of bed layers

                        sline = meshReader.ReadLine();
                        tokens = Regex.Split(sline.Trim(), @"\s+");
                        // Without SED_TOP no entry is added to Layers for this polygon.
                        if (tokens[0].ToUpper() != "SED_TOP")
                        { reuse = true; continue; }

                        sline = meshReader.ReadLine();
                        tokens = Regex.Split(sline.Trim(), @"\s+");
                        // The first four columns are level, thickness, bulk density and porosity,
                        // and the rest are grain sizes. For example, 7 tokens give ptCnt = 3.
                        ptCnt = tokens.Length - nBaseCols;

                        var z0 = 0.0f;
                        var i = 0;
                        // A non-numeric first token marks a header row that holds the diameters. A
                        // leading Z or D label column shifts the diameter columns one place to the
                        // right.
                        if (!float.TryParse(tokens[0], out z0))//read header data
                        {
                            if (sline.Substring(0, 1).ToUpper() == "Z" || sline.Substring(0, 1) == "D") 
                                i = 1;
                            Dia = new float[ptCnt - i];
                            for (int j = 0; j < ptCnt - i; j++)
                                Dia[j] = TalkPoint(tokens[j + nBaseCols + i]);
                            ptCnt -= i;
                        }
                        else
                        {
                            if (Dia == null || Dia.Length != ptCnt) Dia = new float[ptCnt - i];
                            reuse = true;
                        }

                        //Read bed layers
                        while (reuse || (sline = meshReader.ReadLine()) != null)
                        {
                            reuse = false;
                            // A line shorter than three characters or a line reading END closes
                            // the layer block.
                            if (sline.Length < 3) break;// empty line
                            if (sline.ToUpper() == "END") break;

                            tokens = Regex.Split(sline.Trim(), @"\s+");
                            if (double.TryParse(tokens[0], out x))
                            {
                                var o = new BedSample(layers.Count+1);
                                o.Level = Utilities.ParseFlt(tokens[0], o.Level);
                                o.Thickness = Utilities.ParseFlt(tokens[1], o.Thickness);
                                o.BulkDen = Utilities.ParseFlt(tokens[2], o.BulkDen);
                                o.Porosity = Utilities.ParseFlt(tokens[3], o.Porosity);
                                for (int j = 0; j < ptCnt; j++)
                                {
                                    var p= new SamplePoint();
                                    p.Diameter = Dia[j];
                                    p.Passing = Utilities.ParseFlt(tokens[j + nBaseCols], p.Passing);
                                    o.Data.Add(p);
                                }

                                // Sorting by diameter after the passing values are attached keeps
                                // each diameter paired with its own value.
                                o.Data = o.Data.OrderBy(o1 => o1.Diameter).ToList();

                                layers.Add(o);
                            }
                            else
                            {
                                Console.WriteLine("Error: Invalid EE_BedMap bed box: ");
                                meshReader.Close();
                                return;
                            }
                        }
                        Layers.Add(layers);
                    }
                }
                }
            }
            catch (Exception e)
            {
                CommonLib.ShowReadWriteFileError(strFileName, e);
            }
        }

        /// <summary>
        /// Parses a header token as a number followed by PSI or MICRONS. MICRONS values are
        /// multiplied by 1000 and PSI values are left unscaled. For example, "63MICRONS" gives
        /// 63000 and "2PSI" gives 2. A number that will not parse gives 0.
        /// </summary>
        private static float TalkPoint(string a0)
        {
            float fac = 1f;
            float pt=0f;

            var a = a0.ToUpper();
            int k=a.IndexOf("PSI");
            if(k == -1)
            {
                 k = a.IndexOf("MICRONS");
                 if(k!=-1)
                 fac = 1000f;
                 else k = a.Length;
            }
            if(float.TryParse(a.Substring(0,k).Trim(),out pt))
            {
                return pt *fac;
            }
            return 0;

        }

        /// <summary>
        /// OverridePor is passed to every core's reader. Each line after the two header lines, up
        /// to END, ends with a count of the cores that follow it.
        /// </summary>
        public static EE_BedCoreViewLayer ReadSedimentBedCores(string strFileName, float OverridePor = 0f)
             {
             if (!File.Exists(strFileName))
                 {
                 Console.WriteLine("Error: Invalid EFDC sediment bed core file : " + strFileName);
                 return null;
                 }

             string sline = "";
             try
                 {
                 using (StreamReader SR = new StreamReader(new FileStream(strFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                     {
                     //read the the first 2 lines
                     sline = SR.ReadLine();
                     sline = SR.ReadLine();
                     // If the second line starts with BEDGU, the whole file is read a second time
                     // for the BED_SEDIMENT_CORE_DATA block. The resulting grain-size samples are
                     // handed to each core. Otherwise null is passed.
                     var mBeddata = sline != null && sline.ToUpper().StartsWith("BEDGU") ? ReadCoreEx(strFileName) : null;

                     var layer = new EE_BedCoreViewLayer(null, 0);
                     layer.Size = 5f;
                     layer.IsSmooth = true;
                     layer.Name = "Bed_Cores";
                     layer.FileName = strFileName;
                     while ((sline = SR.ReadLine()) != null)
                         {
                         if (sline.ToUpper() == "END") break;
                         var tmp = Regex.Split(sline.Trim(), @"\s+");
                         int nBedCores = 0;
                         // A last token that does not parse gives 0 cores for that line.
                         int.TryParse(tmp[tmp.Length - 1], out nBedCores);

                         for (int k = 0; k < nBedCores; k++)
                             {
                                 var core = new BedCore(layer.Objects.Count + 1);
                                 core.ReadFromFile(SR, mBeddata, OverridePor);
                                 layer.Objects.Add(core);
                             }
                         }
                     // Labels are built only after all cores are read, so their IDs line up with
                     // the one-based core numbering.
                     layer.UpdateLables();
                     return layer;
                     }
                 }
             catch (Exception e)
                 {
                 CommonLib.ShowReadWriteFileError(strFileName, e);
                 return null;
                 }
             }
             /// <summary>
             /// Each sample starts with a line whose first token is the level count N. It is
             /// followed by N diameters and then N passing values, and either list may wrap over
             /// several lines. Returns null if no sample is found or if reading fails before any is
             /// added.
             /// </summary>
             private static List<BedSample> ReadCoreEx(string a)
                {
                String sline=""; ;
                string[] tokens;
                int n=0;
                var cores= new List<BedSample>{};
                try
                {
                    using (var SR = new StreamReader(new FileStream(a, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                    {
                        while ((sline = SR.ReadLine()) != null)
                        {
                            if (sline.ToUpper() == "BED_SEDIMENT_CORE_DATA")
                            {
                            while ((sline = SR.ReadLine()) != null)
                                    {
                                    if (sline.ToUpper() == "END") break;

                                    n++;
                                    var ms=new BedSample(n);
                                    tokens = Regex.Split(sline.Trim(), "\\s+");
                                    var nKLevs = Utilities.ParseInt(tokens[0]);

                                    var ktmp=0; //count number of diameter lines
                                        while(ktmp < nKLevs)
                                        {
                                        sline = SR.ReadLine();
                                        tokens = Regex.Split(sline.Trim(), @"\s+");
                                        // ktmp counts across lines, so a line with extra tokens
                                        // stops at N and the next line is not consumed early.
                                        for (int i = 0; i < tokens.Length && ktmp < nKLevs; i++,ktmp++)
                                        {
                                            var p=new SamplePoint();
                                            p.Diameter = Utilities.ParseFlt(tokens[i], p.Diameter);
                                            ms.Data.Add(p);
                                        }
                                    }

                                    ktmp=0;//count number of passing lines
                                        while(ktmp < nKLevs)
                                        {
                                        sline = SR.ReadLine();
                                        tokens = Regex.Split(sline.Trim(), @"\s+");
                                        for (int i = 0; i < tokens.Length && ktmp < nKLevs; i++,ktmp++)
                                        {
                                            // Passing values fill the points in the order their
                                            // diameters were read. The sort below runs only after
                                            // both lists are complete.
                                            var p = ms.Data[ktmp];
                                            p.Passing = Utilities.ParseFlt(tokens[i], p.Passing);
                                        }
                                    }
                                    ms.Data=ms.Data.OrderBy(x=>x.Diameter).ToList();
                                    cores.Add(ms);
                                    }
                            }
                        }
                    }
                }
                catch(Exception e)
                {
                    CommonLib.ShowReadWriteFileError(a, e);
                }
                if(cores.Count()==0) return null;
                return cores;
                }

        /// <summary>
        /// Writes the layer name, a separator, then "Number of BedCores" followed by the count on
        /// its own line. Each core has an "X Y Z count name" line, and each of its layers has a
        /// "thickness porosity specgrav count" line followed by one line of diameters and one line
        /// of passing values. Every object must be a BedCore, otherwise the cast fails and the
        /// error is reported.
        /// </summary>
        public static void SaveSedimentBedCores(ScatterLayer layer, string strFileName)
        {
            if (layer == null) return;
            try
            {
                using (StreamWriter stm = new StreamWriter(strFileName))
                {
                    //write project name
                    stm.WriteLine(layer.Name);
                    stm.WriteLine("------------------------------------");
                    stm.WriteLine("Number of BedCores\r\n{0}", layer.Objects.Count);

                    for (int i = 0; i < layer.Objects.Count; i++)
                    {
                        var core = (BedCore)layer.Objects[i];
                        stm.WriteLine("{0} {1} {2} {3} {4}", core.X, core.Y, core.Z, core.Count, core.Name);
                        for (int j = 0; j < core.Count; j++)
                        {
                            var rData = core.Layers[j];
                            stm.WriteLine("{0} {1} {2} {3}", rData.Thickness, rData.Porosity, rData.SpecGrav, rData.Count);
                            for (int k = 0; k < rData.Count; k++)
                                stm.Write("{0} ", rData.Data[k].Diameter);
                            stm.WriteLine();
                            for (int k = 0; k < rData.Count; k++)
                                stm.Write("{0} ", rData.Data[k].Passing);
                            stm.WriteLine();
                        }
                    }
                }
            }

            catch (Exception e)
            {
                CommonLib.ShowReadWriteFileError(strFileName, e);
                return;
            }
        }

        /// <summary>
        /// Menu handler. The menu item's Tag must hold the layer to save. The working folder
        /// changes only after a file has been chosen.
        /// </summary>
        public static void SaveSedimentBedCores(object sender, EventArgs e)
        {
            if (sender is MenuItem)
            {
                try
                {
                    var a = new SaveFileDialog();
                    a.Filter = "Bed Sediment Core Data Files(*.DAT) | *.DAT";
                    a.InitialDirectory = FolderSettings.GetWorkingFolder("");
                    if (a.ShowDialog() == DialogResult.OK)
                    {
                        SaveSedimentBedCores((ScatterLayer)((MenuItem)sender).Tag, a.FileName);
                        FolderSettings.SetWorkingFolder(Path.GetDirectoryName(a.FileName));
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Save Sediment Bed Cores", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return;
        }
    }

}
