using System.Drawing;

namespace EVRALIX
{
    /// <summary>
    /// Settings for a path flight. The pens and the colors are separate fields and are not kept in
    /// sync here.
    /// </summary>
    public class FlightOptions
    {
        /// <summary>
        /// Number of steps along Path. Smooth counts in the same steps.
        /// </summary>
        public int Steps;					// zero to n
        public float Speed;					// in 1/10 of meter
        public float Height;				// in Meter = m
        public float Pitch;					// in Degree = °
        public float FOV;					// in Degree = °
        public bool ShowPath;
        public Pen PathStyle;
        public Pen SelectedStyle;
        public int Smooth;					// Abstand im 'Steps'
        public string FileName;
        public Polyline3D Path;
        /// <summary>
        /// When set, frames go to FileAVI at frameRate frames per second.
        /// </summary>
        public bool ToFile;
        public string FileAVI;				// Filename of target video file
        public Rect rect;				    // Rectangel
        public int frameRate;				// Framrate in frames per second
        public bool aviCompressed;			// Compression?
        public string txtPointCnt;			// Store the PointCount
        public string txtLength;			// Store the Length

        #region Colors
        /* =================  control color ======================================== */
        public Color PathColor;
        public Color SelectedColor;
        public Color ControlColor;
		#endregion

		#region constructor

		public FlightOptions() // Constructor
        {
            // Path and rect stay null until assigned, and Smooth and ToFile default to 0 and
            // false.
            Steps = 100; Speed = 100;
            Height = 100; Pitch = 30.0f; FOV = 90.0f;
            PathStyle = new Pen(Color.Black);
            SelectedStyle = new Pen(Color.Red);
            FileName = string.Empty; FileAVI = string.Empty;
            frameRate = 12;
            aviCompressed = true;
            txtPointCnt = string.Empty; txtLength = string.Empty;
            PathColor = Color.Black; SelectedColor = Color.Red; ControlColor = Color.Red;
        }
		#endregion
	}
}
