// Stand-in for the ShapeLib P/Invoke wrapper class (not served by any registry): the calls the program
// makes, on Debian's shapelib (package libshp2), which reads and writes the .shp/.shx/.dbf files.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace EVRALIX
{
    public class ShapeLib
    {
        const string Library = "libshp.so.2";

        public enum ShapeType
        {
            PolyLine = 3,
            Arc = 3,
            Polygon = 5
        }

        public enum DBFFieldType
        {
            FTInteger = 1,
            FTDouble = 2
        }

        [DllImport(Library)]
        public static extern IntPtr SHPCreate(string pszShapeFile, ShapeType shpType);

        [DllImport(Library)]
        public static extern void SHPClose(IntPtr hSHP);

        [DllImport(Library)]
        public static extern IntPtr SHPCreateSimpleObject(ShapeType shpType, int nVertices, double[] adfX, double[] adfY, double[] adfZ);

        [DllImport(Library)]
        public static extern void SHPDestroyObject(IntPtr psObject);

        [DllImport(Library, EntryPoint = "SHPWriteObject")]
        static extern int WriteObject(IntPtr hSHP, int iShape, IntPtr psObject);

        [DllImport(Library)]
        static extern void SHPGetInfo(IntPtr hSHP, out int pnEntities, out int pnShapeType, double[] adfMinBound, double[] adfMaxBound);

        /// <summary>Writes shape iShape; a number past the last shape appends (shapelib wants -1 for that).</summary>
        public static int SHPWriteObject(IntPtr hSHP, int iShape, IntPtr psObject)
        {
            SHPGetInfo(hSHP, out int count, out int type, new double[4], new double[4]);
            return WriteObject(hSHP, iShape >= count ? -1 : iShape, psObject);
        }

        [DllImport(Library)]
        public static extern IntPtr DBFCreate(string pszDBFFile);

        [DllImport(Library)]
        public static extern IntPtr DBFOpen(string pszDBFFile, string pszAccess);

        [DllImport(Library)]
        public static extern void DBFClose(IntPtr hDBF);

        [DllImport(Library)]
        public static extern int DBFAddField(IntPtr hDBF, string pszFieldName, DBFFieldType eType, int nWidth, int nDecimals);

        [DllImport(Library)]
        public static extern int DBFGetFieldCount(IntPtr hDBF);

        [DllImport(Library)]
        public static extern int DBFGetRecordCount(IntPtr hDBF);

        [DllImport(Library)]
        public static extern DBFFieldType DBFGetFieldInfo(IntPtr hDBF, int iField, StringBuilder szFieldName, ref int pnWidth, ref int pnDecimals);

        [DllImport(Library)]
        public static extern IntPtr DBFReadStringAttribute(IntPtr hDBF, int iShape, int iField);

        [DllImport(Library)]
        public static extern int DBFWriteIntegerAttribute(IntPtr hDBF, int iShape, int iField, int nFieldValue);

        [DllImport(Library)]
        public static extern int DBFWriteDoubleAttribute(IntPtr hDBF, int iShape, int iField, double dFieldValue);
    }
}
