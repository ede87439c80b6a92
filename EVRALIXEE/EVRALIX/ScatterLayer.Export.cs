/*
 * Reads scatter points from text files into the layer and writes them back out. ImportP2D and
 * ImportXYZ read a file line by line and skip comment lines. They split each line on whitespace or
 * commas and add the parsed points to m_objects, while growing m_bounds and attaching labels. They
 * then switch to node-gradient shading, fit the color ramp to the Z range and drop the cached
 * display list so the next draw uses the new points. LoadFromFile picks the importer by extension,
 * and ExportClick asks for a target file before calling ExportXYZ.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Globalization;

namespace EVRALIX
{
    public partial class ScatterLayer : Layer
    {       
        /// <summary>
        /// Asks for a file name and exports the scatter points as XYZ text.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void ExportClick(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog();
                dlg.Title = "Export ScatterData XYZ";
                dlg.Filter = "Text (XYZ) (*.xyz) | *.xyz | All Files(*.*) | *.*";                
                dlg.InitialDirectory = FolderSettings.GetWorkingFolder();
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The chosen folder is stored before exporting, so the next dialog opens there
                    // even if the export fails.
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dlg.FileName));
                    ExportXYZ(dlg.FileName);
                }
            }
            catch (Exception ex)
            {
                // Dialog and export errors end here as a message box. ExportXYZ reports its own
                // write errors and does not rethrow them.
                System.Windows.Forms.MessageBox.Show(ex.Message, "ERROR", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);                               
            }
        }

        public void ImportP2D(string caption, string fileName)
        {
            this.Name = caption;
            // A missing file leaves the layer unchanged apart from its new name, with no error
            // shown.
            if (!File.Exists(fileName)) return;            
            string line = "";
            try
            {
                using (System.IO.StreamReader reader = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    while (!reader.EndOfStream)
                    {
                        line = reader.ReadLine();
                        // Lines starting with any of these characters are treated as comments.
                        // That includes any line beginning with a lowercase "c", whatever follows
                        // it.
                        if (string.IsNullOrWhiteSpace(line) ||
                            line.StartsWith("#") ||
                            line.StartsWith(";") ||
                            line.StartsWith("*") ||
                            line.StartsWith("$") ||
                            line.StartsWith("c") 
                            ) continue;

                        // Runs of spaces, tabs and commas all count as one separator, so "1.5,
                        // 2.0,3" gives three tokens.
                        string[] tokens = System.Text.RegularExpressions.Regex.Split(line.Trim(), @"[\s\t,]+");
                        if (tokens.Length >= 3)
                        {
                            double x, y, z;                            
                            // These parses use the current culture, unlike ImportXYZ. A line is
                            // dropped if any of the first three tokens fails to parse.
                            if (double.TryParse(tokens[0], out x) &&
                                double.TryParse(tokens[1], out y) &&
                                double.TryParse(tokens[2], out z))
                            {
                                m_bounds.Add(x, y, z);
                                Point3D pt = new Point3D(x, y, z);
                                if (tokens.Length > 3)
                                {
                                    // Tokens after the third are joined with single spaces, so "1
                                    // 2 3 well A" gets the label "well A". Lines with exactly
                                    // three tokens get no label entry.
                                    string label = string.Join(" ", tokens.Skip(3));
                                    m_label_list.AddLabel(pt, label);
                                }
                                m_objects.Add(pt);
                            }
                        }
                    }
                    this.m_shading = EVRALIX.ShadingStyle.NodeGradient;
                    // m_bounds is not reset here, so the ramp limits also cover any points already
                    // in the layer.
                    this.m_colorramp.SetLimits((float)m_bounds.Min.Z, (float)m_bounds.Max.Z);
                    // Discards the cached OpenGL list so the imported points get drawn.
                    ClearDisplayList();
                }

            }
            catch (Exception e)
            {
                CommonLib.ShowReadWriteFileError(fileName, e, true);
            }
        }

        /// <summary>
        /// Imports a scatter data tab delimited XYZ text file.
        /// </summary>
        /// <param name="caption"></param>
        /// <param name="fileName"></param>
        public void ImportXYZ(string caption, string fileName)
        {
            this.Name = caption;
            if (!File.Exists(fileName)) return;
            string line = "";
            int cnt = 0;
            bool writelabels = true;
            try
            {
                using (System.IO.StreamReader reader = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    while (!reader.EndOfStream)
                    {
                        line = reader.ReadLine();
                        // Blank lines are not skipped here, but they trim to one empty token and
                        // fail the two-token check below.
                        if (line.StartsWith("#") ||
                            line.StartsWith(";") ||
                            line.StartsWith("*") ||
                            line.StartsWith("$") ||
                            line.StartsWith("c")
                            ) continue;

                        string[] tokens = System.Text.RegularExpressions.Regex.Split(line.Trim(), @"[\s\t,]+");
                        // Two values are enough: a missing Z becomes 0.
                        if (tokens.Length >= 2)
                        {
                            double x, y, z;
                            if (double.TryParse(tokens[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x) &&
                                double.TryParse(tokens[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
                            {
                                if (tokens.Length >= 3)
                                {
                                    // If the third token does not parse, TryParse leaves z at 0
                                    // and the point is still kept.
                                    double.TryParse(tokens[2], NumberStyles.Float, CultureInfo.InvariantCulture, out z);
                                }
                                else
                                {
                                    z = 0;
                                }
                                m_bounds.Add(x, y, z);
                                Point3D pt = new Point3D(x, y, z);
                                // The counter advances for every accepted point, even when a later
                                // branch replaces this label. For example, a point on its fifth
                                // accepted line keeps "5" only if it has just two tokens.
                                string label = (++cnt).ToString();
                                if (tokens.Length > 3)
                                {
                                    label = string.Join(" ", tokens.Skip(3));
                                } else if (tokens.Length == 3)
                                {
                                    // With exactly three tokens the label is the Z value,
                                    // formatted in the current culture. For example, "10 20 5.5"
                                    // is labelled "5.5".
                                    label = z.ToString();
                                }
                                m_objects.Add(pt);
                                if (writelabels) m_label_list.AddLabel(pt, label);
                            }
                        }
                    }
                    this.m_shading = EVRALIX.ShadingStyle.NodeGradient;
                    this.m_colorramp.SetLimits((float)m_bounds.Min.Z, (float)m_bounds.Max.Z);
                    ClearDisplayList();
                }

            }
            catch (Exception e)
            {
                CommonLib.ShowReadWriteFileError(fileName, e, true);
            }
        }

        /// <summary>
        /// Exports ascii XYZ
        /// </summary>
        /// <param name="fileName"></param>
        public virtual void ExportXYZ(string fileName)
        {
            try
            {
                // Overwrites an existing file. Only X, Y and Z are written, tab separated in
                // invariant number format, and labels are not exported.
                using (StreamWriter writer = new StreamWriter(fileName))
                {
                    foreach (Point3D point in m_objects)
                    {
                        // Invariant formatting writes "." as the decimal mark, which matches the
                        // invariant parsing in ImportXYZ.
                        writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}\t{1}\t{2}", point.X, point.Y, point.Z));
                    }
                }
            }
            catch (Exception e)
            {
                CommonLib.ShowReadWriteFileError(fileName, e, true);
            }
        }

        public override void LoadFromFile(string fileName, object options = null)
        {
            string label = Path.GetFileNameWithoutExtension(fileName);            
            // The extension is lowercased first, so ".P2D" also counts. Every other extension,
            // including .xyz and .txt, goes to ImportXYZ.
            if (Path.GetExtension(fileName).ToLower() == ".p2d")
            {
                ImportP2D(label, fileName);
            }
            else
            {
                ImportXYZ(label, fileName);
            }
            // A 3D layer rebuilds its view at once, using the viewer kept by Draw3D.
            if (m_isView3D)
            {
                Update3D(m_viewer, 0, 0);
            }
        }
    }
}
