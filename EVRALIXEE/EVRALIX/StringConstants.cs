/*
 * Holds the program's fixed texts as static members: date, time and number formats, the key names
 * of label-style settings, menu and legend captions, the model's data file names, and file dialog
 * filters. Each filter follows the Windows Forms rule of "description|patterns" pairs, with the
 * patterns of one entry split by semicolons. Several filters are built by joining smaller ones
 * with "|", which keeps that pairing intact. The string fields of StringConstants and FileNames
 * are static but neither const nor readonly, so any code may reassign them at run time. The
 * FilterString members and the compass letters are compile-time constants.
 */
using System.Drawing;
 
namespace EVRALIX
{
    public partial class StringConstants
    {
        /// <summary>
        /// Ends in a colon and a space so that a message can follow directly.
        /// </summary>
        public static string ErrorPrefix = @"EVRALIX.net Plotter Error: ";
        /// <summary>
        /// These are .NET custom date and time formats: MM is the month and mm the minutes, and HH
        /// is a 24-hour clock, so 2:05 in the afternoon prints as 14:05.
        /// </summary>
        public static string FormatDate = @"MM/dd/yyyy";
        public static string FormatTime = @"HH:mm";
        public static string FormatDateTime = @"MM/dd/yyyy HH:mm";
        /// <summary>A time in days (Julian days from the model's base date).</summary>
        public static string FormatJulianDay = @"0.0000";
        /// <summary>A date and time to the second, as the SWAN control file writes them.</summary>
        public static string CodeFormatDateSeconds = @"yyyyMMdd.HHmmss";
        public static string FormatMillions = @"#,##0,million";
        public static string FontName = @"Verdana";

        // Key names of a label style in a settings file: prefix + Dot + key, then Assign.
        public static string Dot = @".";
        /// <summary>
        /// A composite format whose {0} takes the value, so the key Align with value 1 ends as
        /// "Align=1" after the prefix and Dot.
        /// </summary>
        public static string Assign = @"={0}";
        public static string Align = @"Align";
        public static string Font = @"Font";
        public static string TextColor = @"TextColor";
        public static string FillColor = @"FillColor";
        public static string TextOutline = @"TextOutline";
        public static string BoxOutline = @"BoxOutline";
        public static string IsBgFilled = @"IsBgFilled";
        public static string IsOutlined = @"IsOutlined";
        public static string IsBoxVisible = @"IsBoxVisible";
        /// <summary>
        /// These keys are distinct from the plain Align key, so a settings file can hold all three.
        /// </summary>
        public static string HAlign = @"HAlign";
        public static string VAlign = @"VAlign";

        // Compass letters of the north arrow symbols.
        public const char N = 'N';
        /// <summary>
        /// Unlike the string fields, these are const, so they can serve as case labels in a switch
        /// on a char.
        /// </summary>
        public const char E = 'E';
        public const char W = 'W';
        public const char S = 'S';

        // Layer context menu items.
        public static string PropertyMenu = @"Layer &Properties...";
        /// <summary>
        /// In Windows Forms menu texts, &amp; underlines the next letter as the access key; a
        /// literal ampersand would need &amp;&amp;.
        /// </summary>
        public static string ZoomExtentMenu = @"Zoom To Layer &Extent";
        public static string ExportMenu = @"E&xport Data ...";
        public static string RemoveLayerMenu = @"&Remove Layer";

        // Texts of the model's result layers (part 006): context menus, legend and export.
        public static string MENU_CHANGE_DATA = @"Layer &Properties...";
        /// <summary>
        /// This has the same value as ZoomExtentMenu, just as MENU_DELETE repeats RemoveLayerMenu,
        /// but the fields are separate and editing one leaves the other unchanged.
        /// </summary>
        public static string MENU_SET_VIEW_EXTENT = @"Zoom To Layer &Extent";
        public static string MENU_MODIDY_DATA = @"&Modify Data...";
        public static string MENU_EXPORT_EFDC = @"E&xport to Model Files...";
        public static string MENU_SAVE_LABEL_SETTING = @"&Save Label Settings...";
        public static string MENU_LOAD_LABEL_SETTING = @"&Load Label Settings...";
        /// <summary>
        /// A menu item whose text is a single hyphen is drawn as a separator line by Windows Forms
        /// menus.
        /// </summary>
        public static string MENU_LABEL_SEPERATOR = @"-";
        public static string MENU_DELETE = @"&Remove Layer";
        /// <summary>
        /// These captions carry no &amp; and so no access key.
        /// </summary>
        public static string Properties = @"Properties...";
        public static string ModifyData = @"Modify Data...";
        public static string ViewExtentsTemp = @"View Extents";
        public static string Remove = @"Remove";
        public static string None = @"None";
        public static string Error = @"Error";
        public static string LayerName = @"Layer Name";
        public static string Time = @"Time";
        /// <summary>
        /// Always prints two decimals and at least one integer digit: 3.14159 gives "3.14" and 0.5
        /// gives "0.50".
        /// </summary>
        public static string DecimalTwo = @"0.00";
        public static string ColumntoLastOpenBoundary = @"Column Time to Last Open Boundary";
        /// <summary>
        /// The leading dot is part of the value, matching the form Path.GetExtension returns.
        /// </summary>
        public static string ShapeFileExtension = @".shp";
        public static string ExportXYZ = @"Export XYZ";
        /// <summary>
        /// This holds two filter entries, so the pipe count is odd (three); an uneven pairing would
        /// make a dialog's Filter setter throw.
        /// </summary>
        public static string TextFilesFilter = @"Text files (*.txt)|*.txt|All files (*.*)|*.*";
        /// <summary>Header of an XYZ export: the value's name and units; then one "x y value" line a point.</summary>
        public static string XYZHeaderJDFmt = @"X, Y, {0} ({1})";
        /// <summary>
        /// Fields here are separated by single spaces, while the header separates its names with
        /// commas.
        /// </summary>
        public static string XYZFMT = @"{0} {1} {2}";
        /// <summary>
        /// These names are listed in the same order as the units below; for example, the header
        /// format with Speed and m/s yields "X, Y, Speed (m/s)".
        /// </summary>
        public static string PropWashMeshDepth = @"Depth";
        public static string PropWashMeshSpeed = @"Speed";
        public static string PropWashMeshPressure = @"Pressure";
        public static string PropWashMeshBottom = @"Bottom Erosion Flux";
        public static string UnitLengthMeter = @"m";
        public static string UnitSpeedMeterPerSecond = @"m/s";
        public static string UnitPressure = @"Pa";
        public static string UnitFlux = @"g/m2/s";
    }

    public class FileNames
    {
        /// <summary>
        /// Bare file names with no folder, so a caller must join them to a directory.
        /// </summary>
        public static string Bathymetry = @"geo_depth.dep";
        public static string TideHarmonics = @"harconst.dat";
        public static string Salinity = @"cb3d_wqsalt.dat";
        public static string Temperatue = @"cb3d_wqtemp.dat";
        public static string WaterLevel = @"cb3d_wqwlels.dat";
        public static string Velocity = @"cb3d_wqmvels.dat";
        public static string Pressure = @"cb3d_wqprspd.dat";
        public static string Wind = @"cb3d_wqwinds.dat";
        /// <summary>The series files of the groundwater module and of salinity, temperature and dye (006 GroundwaterData.cs).</summary>
        public static string GroundwaterFileName = @"GWSER.INP", SalinityFileName = @"SSER.INP", TempFileName = @"TSER.INP", DyeFileName = @"DSER.INP";
    }

    /// <summary>
    /// These are const, so the joined filters below are assembled at compile time.
    /// </summary>
    public class FilterString
    {
        public const string AllFiles = @"All Files (*.*)|*.*";
        public const string EmfImages = @"Window Metafiles (*.emf)|*.emf";
        /// <summary>
        /// This has the same value as EmfImages.
        /// </summary>
        public const string VectorImages = @"Window Metafiles (*.emf)|*.emf";
        public const string RaterImages = @"Raster Images|*.jpg;*.gif;*.png;*.bmp";
        public const string PngImages = @"PNG Images (*.png)|*.png";
        public const string JpgImages = @"JPEG Images (*.jpg)|*.jpg;*.jpeg";
        public const string GifImages = @"GIF Images (*.gif)|*.gif";
        public const string TiffImages = @"TIFF Images (*.tif)|*.tif;*.tiff";
        public const string BmpImages = @"Bitmap Images (*.bmp)|*.bmp";
        /// <summary>
        /// Holds five entries in the order PNG, JPEG, TIFF, GIF, BMP; since FilterIndex is
        /// one-based, index 1 selects PNG.
        /// </summary>
        public const string BitmapImages = PngImages + @"|" + JpgImages + @"|" + TiffImages + @"|" + GifImages + @"|" + BmpImages;
        /// <summary>
        /// Holds six entries, with the EMF entry first and then the same five raster entries as
        /// BitmapImages.
        /// </summary>
        public const string ImageFiles = VectorImages + @"|" + PngImages + @"|" + JpgImages + @"|" + TiffImages + @"|" + GifImages + @"|" + BmpImages;
        
        /// <summary>
        /// "?" matches any single character, so *.t?fw covers tif-style world-file suffixes and
        /// the three-letter tfw and jgw suffixes are listed separately.
        /// </summary>
        public const string WorldFiles = @"World Files|*.jgw;*.jgw?;*.jpgw;*.tfw;*.t?fw;*.pgw;*.bpw;*.igw;*.j2w;*.sdw";
        public const string GeoRefFiles = @"Georeferenced Files|*.geo";
        /// <summary>
        /// A single entry that merges the .geo pattern with the world-file patterns, so all of them
        /// list together.
        /// </summary>
        public const string GeoFiles = @"Georeferenced Images|*.geo;*.jgw;*.jgw?;*.jpgw;*.tfw;*.t?fw;*.pgw;*.bpw;*.igw;*.j2w;*.sdw";
        public const string DemFiles = @"DEM Data|*.txt;*.asc;*.grd;*.tb2";
        public const string ColorRamp = @"Color Ramp File|*.clr";
        /// <summary>
        /// Two entries; the second, All files, matches every name.
        /// </summary>
        public const string PolyFiles = @"Polygon/Polyline Files (*.p2d;*.plt;*.dat;*.dx;*.dlg;*.ldb;*.shp;*.tab;*.mif;*.kml;*.kmz;*.bln)|*.p2d;*.plt;*.dat;*.dx;*.dlg;*.ldb;*.shp;*.tab;*.mif;*.kml;*.kmz;*.bln|All files|*.*";

        public const string VectorData = @"Overlay Files|*.p2d;*.ldb;*.bln;*.xyz;*.dat;*.txt;*.shp;*.mif;*.kml;*.kmz";
        public const string GISFiles = @"GIS Data |*.shp;*.mif;*.kml;*.kmz";
        public const string ShapeFiles = @"Shapefile (*.shp)|*.shp";
        public const string KmlFiles = "KML files (*.kml;*.kmz)|*.kml;*.kmz";
        public const string MifFiles = @"Mapinfo (*.mif)|*.mif";

        public const string LdbFiles = @"Land Boundary (*.ldb)|*.ldb";
        public const string XyzFiles = @"Point Scatter (XYZ) Data (*.xyz, *.p2d, *.txt, *.dat)|*.xyz;*.p2d;*.txt;*.dat";
        public const string P2DFiles = @"P2D Files (*.p2d)|*.p2d";
        public const string DatFiles = @"Data Files (*.dat)|*.dat";
        public const string TxtFiles = @"Text Files (*.txt)|*.txt";

        public const string JsonFiles = @"JSON files (*.json, *.jnp)|*.json;*.jnp";

        /// <summary>
        /// These entries repeat the values of P2DFiles, LdbFiles, XyzFiles, DatFiles and TxtFiles
        /// written out rather than built from those constants, so editing one of them does not
        /// change this filter.
        /// </summary>
        public const string VectorFiles = @"P2D Files (*.p2d)|*.p2d|Land Boundary (*.ldb)|*.ldb|Point Scatter (XYZ) Data (*.xyz, *.p2d, *.txt, *.dat)|*.xyz;*.p2d;*.txt;*.dat|Data Files (*.dat)|*.dat|Text Files (*.txt)|*.txt";

        public const string CvlGrid = @"CVLGrid (*.cvl)|*.cvl";
        public const string RgfGrid = @"Delft3D RGF Grid (*.grd)|*.grd";
        /// <summary>
        /// Two entries, the CVL grid first.
        /// </summary>
        public const string GridFiles = CvlGrid + @"|" + RgfGrid;
        public const string Grid95 = @"Node Files|*.grd;*.dat;*.txt";
        /// <summary>
        /// The pattern *.* lists every file regardless of name.
        /// </summary>
        public const string Corners4 = @"Corners Files|*.*";

        /// <summary>
        /// fort.* matches any name beginning with "fort." whatever follows.
        /// </summary>
        public const string CH3D = @"CH3D Files|fort.*;*.grd;*.inp";
        public const string DXDY = @"DXDY Files|*.out;*.inp;*.txt";
        public const string LXLY = @"LXLY Files|*.out;*.inp;*.txt";
        public const string ECOMSED = @"ECOMSED Grid Files|*.*";

        public const string SEAGRID = @"SEAGRID Generated Files (*.dat,*.txt,*.grd)|*.dat;*.txt;*.grd";

        public const string MarkerFiles = @"Marker Files (*.mrk)|*.mrk";
        public const string EFDCInput = @"EFDC Input (*.inp)|*.inp";
        /// <summary>
        /// The first entry's pattern is an exact file name, so only a file called efdc.inp is
        /// listed under it.
        /// </summary>
        public const string EFDCModel = @"EFDC Model (efdc.inp)|efdc.inp|EFDC Input (*.inp)|*.inp|All Files (*.*)|*.*";
        /// <summary>
        /// harconst.* covers the FileNames.TideHarmonics name harconst.dat along with any other
        /// extension.
        /// </summary>
        public const string HarConst = @"Harmonic Data|harconst.*|All files|*.*";

        public const string DataWQ = @"Data Files (*.dat, *.out, *.txt, *.csv, *.wq)|*.dat;*.out;*.txt;*.csv;*.wq|All files|*.*";
        public const string ADCP = @"ADCP Data|*.adcp;*.plt;*.txt";
        public const string Layout2D = @"2D Layout (*.v2d)|*.v2d|All Files (*.*)|*.*";
        public const string LayerFiles = @"Layer Files (*.lay)|*.lay";
        public const string DSMFiles = @"DSM Files (*.dat,*.dsm)|*.dat;*.dsm";
        public const string KMLFiles = @"KML Files (*.kml)|*.kml";
        public const string TINFiles = @"TIN Files (*.tin)|*.tin";
        public const string TecplotFiles = @"Tecplot Files|*.plt";
        public const string AVIFiles = @"AVI Files (*.avi)|*.avi";
        public const string MPEGFiles = @"MPEG Files (*.mpeg)|*.mpeg;*.mpe";
        /// <summary>
        /// Two entries, AVI first.
        /// </summary>
        public const string MovieFiles = AVIFiles + @"|" + MPEGFiles;
        public const string SettingFiles = @"Setting Files (*.ini)|*.ini";
        public const string LabelFiles = @"Label Files|*.lbl;*.dat;*.txt";

        /// <summary>
        /// The same description appears with different extensions, so the two filters are told
        /// apart only by their patterns.
        /// </summary>
        public const string HabitatHCL = @"Habitat Criteria|*.hcl|All Files (*.*)|*.*";
        public const string HabitatHSC = @"Habitat Criteria|*.hsc|All Files (*.*)|*.*";

        /// <summary>
        /// One entry listing five 3D object extensions.
        /// </summary>
        public const string Object3D = @"3D Overlay Objects|*.dae;*.obj;*.stl;*.ply;*.3mf";
    }
}
