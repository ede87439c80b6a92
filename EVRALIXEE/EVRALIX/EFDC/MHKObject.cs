using System;
using System.Windows.Forms;
using System.IO;
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// The class read the MHKDevice file created by EFDC
    /// </summary>
    public class MHKDevice
    {
        /// <summary>
        /// The name of the MHK device
        /// </summary>
        public string ID;
        /// <summary>
        /// The width of the MHK tidal turbine array
        /// </summary> 
        public float WIDTHMHK;
        /// <summary>
        /// The width of the support structure
        /// </summary>
        public float WIDTHSUP;
        /// <summary>
        /// Offset for k=1
        /// </summary>
        public float BOFFMHK;
        /// <summary>
        /// Offset for k=1 of the support structure
        /// </summary>
        public float BOFFSUP;
        /// <summary>
        /// Offset for k=KC
        /// </summary>
        public float TOFFMHK;
        /// <summary>
        /// Offset for k=KC of the support structure
        /// </summary>
        public float TOFFSUP;
        /// <summary>
        /// Drag coefficent of the MHK device assuming planar normal to the flow
        /// </summary>
        public float CTMHK;
        /// <summary>
        /// Drag coffient of the support structure specified the bed, cylinder, or sphere
        /// </summary>
        public float CDSUP;
        /// <summary>
        /// Speed when turbine is turned off
        /// </summary>
        public float VMinCut;
        /// <summary>
        /// Speed of shut down the turbine
        /// </summary>
        public float VMaxCut;
        /// <summary>
        /// Density for external force for the MHK and support structure
        /// </summary>
        public float DenMHK;
        /// <summary>
        /// The number of points in the speed-power curve
        /// </summary>
        public int NPWRCRV;
        /// <summary>
        /// The x value of the speed-power curve
        /// </summary>
        public float[] VPWRCRV;
        /// <summary>
        /// The y value of the speed-power curve
        /// </summary>
        public float[] PPWRCRV;

        /// <summary>
        /// Creator
        /// </summary>
        public MHKDevice()
        {
            // These are default coefficients and cut-out speed. Every other setting starts at zero
            // until read from the device file.
            CTMHK = 0.8f;
            CDSUP = 1.2f;
            VMaxCut = 2.7f;
        }
    }
    /// <summary>
    /// Per type for MHK, T_MHK, S, R, Drag, Support
    /// </summary>
    public class MHKCell
    {
        /// <summary>
        /// These are plain backing fields for the public properties and carry no checks, so any
        /// value, including negatives, is accepted.
        /// </summary>
        private int I1;
        private int J1;
        private int L1;
        private double X1;
        private double Y1;
        private double Z1;
        private int Type1;

        /// <summary>
        /// Column ID
        /// </summary>
        public int I
        {
            get { return I1; }
            set { I1 = value; }
        }
        /// <summary>
        /// Row ID
        /// </summary>
        public int J
        {
            get { return J1; }
            set { J1 = value; }
        }
        /// <summary>
        /// Clayer ID
        /// </summary>
        public int L
        {
            get { return L1; }
            set { L1 = value; }
        }
        /// <summary>
        /// UTM X
        /// </summary>
        public double X
        {
            get { return X1; }
            set { X1 = value; }
        }
        /// <summary>
        /// UTM Y
        /// </summary>
        public double Y
        {
            get { return Y1; }
            set { Y1 = value; }
        }
        /// <summary>
        /// Z-Axis
        /// </summary>
        public double Z
        {
            get { return Z1; }
            set { Z1 = value; }
        }
        /// <summary>
        /// Type 
        /// 1: T
        /// 2: MHK
        /// 3: R
        /// 4: S
        /// 5: Support
        /// 6.0: Drag
        /// </summary>
        public int Type
        {
            get { return Type1; }
            set { Type1 = value; }
        }
        /// <summary>
        /// All fields start at zero, so Type is 0 until set, and 0 is outside the listed 1–6 codes.
        /// </summary>
        public MHKCell()
        {

        }
    }
    /// <summary>
    /// This holds the file of a 3D turbine model, its visibility flag and the display settings it
    /// is drawn with.
    /// </summary>
    public class MHKObject
    {
        /// <summary>
        /// File of the 3D object for MHK turbine
        /// </summary>
        public string FileName;
        public bool IsShow = true;
        public Object3D Settings;
        public MHKObject(string fileName, bool isShow = true)
        {
            // Settings always starts as a fresh Object3D with id 0, so FileName and IsShow are the
            // only values taken from the caller.
            Settings = new Object3D(0);
            FileName = fileName;
            IsShow = isShow;
        }
    }
}
