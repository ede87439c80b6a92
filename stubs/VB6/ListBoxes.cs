// Stand-in for the VB6 compatibility list boxes (Microsoft.VisualBasic.Compatibility, which Mono lacks
// and no registry serves): DirListBox lists the folders of a path, DriveListBox the drives (mount
// points here), FileListBox the files of a folder that match a pattern.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.VisualBasic.Compatibility.VB6
{
    /// <summary>The folders from the root down to Path, then Path's subfolders; a double click opens one.</summary>
    public class DirListBox : ListBox
    {
        readonly List<string> folders = new List<string>();
        string path;

        public DirListBox()
        {
            Path = Directory.GetCurrentDirectory();
        }

        public string Path
        {
            get { return path; }
            set
            {
                var folder = new DirectoryInfo(value);
                if (!folder.Exists)
                    throw new DirectoryNotFoundException(value);
                var chain = new List<DirectoryInfo>();
                for (var d = folder; d != null; d = d.Parent)
                    chain.Insert(0, d);
                var subfolders = folder.GetDirectories().OrderBy(d => d.Name, StringComparer.OrdinalIgnoreCase).ToList();
                path = folder.FullName;
                BeginUpdate();
                Items.Clear();
                folders.Clear();
                for (int i = 0; i < chain.Count; i++)
                    AddFolder(chain[i], i);
                foreach (var d in subfolders)
                    AddFolder(d, chain.Count);
                SelectedIndex = chain.Count - 1;
                EndUpdate();
            }
        }

        void AddFolder(DirectoryInfo folder, int depth)
        {
            folders.Add(folder.FullName);
            Items.Add(new string(' ', 2 * depth) + folder.Name);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            if (SelectedIndex >= 0)
                Path = folders[SelectedIndex];
            base.OnDoubleClick(e);
        }
    }

    /// <summary>The drives; Drive takes a path's start and selects the drive it lies on.</summary>
    public class DriveListBox : ComboBox
    {
        public DriveListBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            Items.AddRange(Environment.GetLogicalDrives());
            Drive = Directory.GetCurrentDirectory();
        }

        public string Drive
        {
            get { return SelectedItem as string ?? ""; }
            set
            {
                var drives = Items.Cast<string>().ToList();
                string drive = drives.Where(d => value.StartsWith(d, StringComparison.OrdinalIgnoreCase)).OrderByDescending(d => d.Length).FirstOrDefault()
                    ?? drives.FirstOrDefault(d => d.StartsWith(value, StringComparison.OrdinalIgnoreCase));
                if (drive == null)
                    throw new IOException("Device unavailable: " + value);
                SelectedItem = drive;
            }
        }
    }

    /// <summary>The names of the files in Path that match Pattern (patterns separated by ';').</summary>
    public class FileListBox : ListBox
    {
        string path = Directory.GetCurrentDirectory();
        string pattern = "*.*";

        public string Path
        {
            get { return path; }
            set
            {
                path = System.IO.Path.GetFullPath(value);
                Refresh();
            }
        }

        public string Pattern
        {
            get { return pattern; }
            set
            {
                pattern = value;
                Refresh();
            }
        }

        public override void Refresh()
        {
            var names = pattern.Split(';').Select(p => p.Trim() == "*.*" ? "*" : p.Trim())
                .SelectMany(p => Directory.GetFiles(path, p)).Select(System.IO.Path.GetFileName)
                .Distinct().OrderBy(n => n, StringComparer.OrdinalIgnoreCase).ToArray();
            BeginUpdate();
            Items.Clear();
            Items.AddRange(names);
            EndUpdate();
            base.Refresh();
        }
    }
}
