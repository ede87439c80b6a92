using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// The input files a load will read, with their sizes and line counts, so the progress bar can be
    /// scaled to the bytes to read and each step can report the lines of one file.
    /// </summary>
    public class FileInventory
    {
        public class Item
        {
            public string Name;
            public string Path;
            public long Size;
            public int LineCount;
        }

        /// <summary>
        /// The listed files. The load reports each step with the line count of the entry at a fixed
        /// position, which the list holds only when the options list every file before it: an
        /// entry past the end reads as an empty one (no lines).
        /// </summary>
        public class ItemList : List<Item>
        {
            public new Item this[int index] => index >= 0 && index < Count ? base[index] : new Item();
        }

        public string WorkPath;
        public ItemList List = new ItemList();

        public FileInventory(string workPath)
        {
            WorkPath = workPath;
        }

        public int Count => List.Count;

        public long TotalFileSize => List.Sum(x => x.Size);

        /// <summary>
        /// Lists the file under WorkPath. Every call adds an entry, so the entries keep the order of
        /// the calls; a missing file stands with size 0 and the call returns false.
        /// </summary>
        public bool Add(string name)
        {
            var item = new Item { Name = name, Path = System.IO.Path.Combine(WorkPath ?? "", name ?? "") };
            List.Add(item);
            if (string.IsNullOrEmpty(name) || !File.Exists(item.Path))
                return false;

            item.Size = new FileInfo(item.Path).Length;
            using (var sr = new StreamReader(new FileStream(item.Path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                while (sr.ReadLine() != null)
                    item.LineCount++;
            }
            return true;
        }

        /// <summary>
        /// Size of the listed file of that name, or 0 when none is listed.
        /// </summary>
        public int GetSize(string name)
        {
            var item = List.FirstOrDefault(x => string.Equals(x.Name, name, System.StringComparison.OrdinalIgnoreCase));
            return item == null ? 0 : (int)item.Size;
        }
    }
}
