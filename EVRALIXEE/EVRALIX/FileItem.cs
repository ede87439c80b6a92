namespace EVRALIX
{
    /// <summary>
    /// A data file picked for an interpolation: its full path, extension (which selects the
    /// reader) and size in bytes (which scales the progress bar).
    /// </summary>
    public class FileItem
    {
        public string Path;
        public string Ext;
        public long Size;

        public FileItem(string fileName)
        {
            Path = System.IO.Path.GetFullPath(fileName);
            Ext = System.IO.Path.GetExtension(fileName);
            System.IO.FileInfo info = new System.IO.FileInfo(Path);
            Size = info.Exists ? info.Length : 0;
        }

        public override string ToString()
        {
            return Path;
        }
    }
}
