using System;
using System.Runtime.InteropServices;

namespace EVRALIX
{
    /// <summary>The system's enhanced metafile calls: saving a metafile handle to a file and freeing it.</summary>
    public static class MetaFileImage
    {
        [DllImport("gdi32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr CopyEnhMetaFile(IntPtr hemfSrc, string fileName);

        [DllImport("gdi32.dll")]
        public static extern bool DeleteEnhMetaFile(IntPtr hemf);
    }
}
