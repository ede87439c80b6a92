/*
 * Carries one ensemble's values between other parts of the program as public fields with no logic
 * of their own: time and counters, averaged attitude and bottom-track values, position and
 * travelled distance, discharge parts, per-bin profile arrays and unit settings.
 */
using System;

namespace EVRALIX
{
    public class EnsembleData
    {
        public DateTime Time;
        public int EnsNum;
        public int NumEns;

        //earth coordinate data
        //Ensemble averaged data
        public float Pitch;
        public float Roll;
        public float Heading;
        public float Temp;
        public float[] BTVel;
        public float DepthSounder;

        //N/A for TRDI
        public float Altitude;
        public float DAltitude;
        public float HDOP;
        //End of Ensemble Averaged Data

        public float[] BeamDepth;
        public float Length;
        public float Duration;
        //N/A for TRDI
        public float DistNorth;
        public float DistEast;
        //end N/A

        public float Width;
        public double Latitude;
        public double Longitude;
        public float VelEast;
        public float VelNorth;
        public float Distance;

        //discharge data
        public float MeasuredQ;
        public float TopQ;
        public float BottomQ;
        public float TotalQ;
        public float StartQ;
        public float StartDist;
        public float EndQ;
        public float EndDist;

        public float StartDepth;  //ASL DepthStart
        public float EndDepth;    //ASL DepthEnd        

        public float[] Depth;     //ASL DepthArray
        public float[] Mag;
        public float[] Dir;
        public float[] East;
        public float[] North;
        public float[] Up;
        public float[] Err;

        public float[,] Backscatter;    //Beam indexed multi-dimensional array
        public float[] PctGood;
        public float[] Discharge;

        public int NumBins;
        public string MeasUnits;
        public string VelRef;
        public string IntUnits;
        public float IntFactor;
        public float AbsorpFactor;
        public double X;
        public double Y;

        public int Count;
        public float MeanEast;
        public float MeanNorth;

        /// <summary>
        /// Only BTVel and BeamDepth are allocated, with four elements each. Depth, the velocity and
        /// discharge arrays, PctGood and Backscatter stay null, and numbers and strings keep their
        /// defaults, until a caller fills them. Readers must therefore check those arrays for null
        /// before indexing them.
        /// </summary>
        public EnsembleData()
        {
            BTVel = new float[4];
            BeamDepth = new float[4];
        }
    };
}
