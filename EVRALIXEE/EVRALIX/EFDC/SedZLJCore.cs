using System;

namespace EVRALIX.EFDC
{
    public class SedZLJCore
    {
        public string ID; //Object ID
        public double X;  //Location
        public double Y;
        public float Z;//Sediment thickness
        public  float SedDens = 2.65f; //sediment grain density / sediment density 
        public float WaterDens = 1f; //Water density

        //parameters for each layer
        public float[] TauC;//Critical shear stress for mud deposition Not used
        public float[] DryDens;//Dry bulk density
        public float[] WetDens;//Wet bulk density
        public float[] LayerThick;//Layer thickness
        public float[,] MassFrac;// stores mass fraction of each fraction
        //parameters for each layer and shear stress level
        public float[] Tau;// bottom shear stress

        /// <summary>
        /// erosion rate g/m2/d
        /// </summary>
        public float[,] ERate;

        public float[,] PCONTEMP; //Not used

        /// <summary>
        ///erodible mass / area (g m-2)
        /// </summary>
        public float[] EA;

        /// <summary>
        /// erosion rate on horizontal/vertical substrate interfaces (g m-2
        /// </summary>
        public float[] EN;

        /// <summary>
        ///  maximum erosion rate (g/m2/d)
        /// </summary>
        public float[] MaxRate;

        /// <summary>
        /// kb is the layer count, nsed the number of size fractions and nshear the number of shear
        /// stress levels; every per-layer array has kb entries.
        /// </summary>
        public SedZLJCore(int kb, int nsed, int nshear)
        {
            TauC = new float[kb];
            DryDens = new float[kb];
            WetDens = new float[kb];
            LayerThick = new float[kb];
            // Rows are layers and columns are size fractions, so MassFrac[k, i] is the share of
            // fraction i in layer k.
            MassFrac = new float[kb, nsed];
            Tau = new float[nshear];
            // Rows are layers and columns follow Tau, so ERate[k, j] is the rate in layer k at
            // shear stress Tau[j].
            ERate = new float[kb, nshear];
            EA = new float[kb];
            EN = new float[kb];
            MaxRate = new float[kb];
        }
        
        /// <summary>
        /// A change in layer count, size fraction count or shear stress level count triggers a
        /// resize of the arrays to the new counts.
        /// </summary>
        public void ResizeArray(int kb, int nsed, int nshear)
        {
            if(kb!= LayerThick.Length || nsed != MassFrac.GetLength(1) || nshear != Tau.Length)
            {
                ArrayResize.Resize1D(ref TauC, kb);
                ArrayResize.Resize1D(ref DryDens, kb);
                ArrayResize.Resize1D(ref WetDens, kb);
                ArrayResize.Resize1D(ref LayerThick, kb);
                ArrayResize.Resize2D(ref MassFrac, kb, nsed);
                ArrayResize.Resize1D(ref Tau, nshear);
                ArrayResize.Resize2D(ref ERate, kb, nshear);
                ArrayResize.Resize1D(ref EA, kb);
                ArrayResize.Resize1D(ref EN, kb);
                ArrayResize.Resize1D(ref MaxRate, kb);
            }
           
        }

        public override string ToString()
        {
           return ID;
        }

        /// <summary>
        /// Array fields take the source's references, not copies, so after this call both cores
        /// share the same layer arrays and editing one changes the other.
        /// </summary>
        public void UpdateCore(SedZLJCore core)
        {
            ID = core.ID; //Object ID
            X = core.X;  //Location
            Y = core.Y;
            Z = core.Z;//Sediment thickness
            WaterDens = core.WaterDens; //Water density
            SedDens = core.SedDens; //Sediment density

            //parameters for each layer
            TauC= core.TauC;//Critical shear stress for mud deposition Not used
            DryDens = core.DryDens;//Dry bulk density
            WetDens= core.WetDens;//Wet bulk density
            LayerThick= core.LayerThick;//Layer thickness
            MassFrac= core.MassFrac;// stores mass fraction of each fraction
            //parameters for each layer and shear stress level
            Tau= core.Tau;// bottom shear stress

            // erosion rate g/m2/d
            ERate= core.ERate;

            //erodible mass / area (g m-2)
            EA =core.EA;

            // erosion rate on horizontal/vertical substrate interfaces (g m-2
           EN=core.EN;

            //  maximum erosion rate (g/m2/d)
            MaxRate=core.MaxRate;
        }
    }
}
