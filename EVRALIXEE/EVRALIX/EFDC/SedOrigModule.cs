using System.Collections.Generic;
using System.Linq;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Holds the original sediment-bed option flags and consolidation parameters; the constructor
    /// sets the non-zero defaults and leaves every other field at zero.
    /// </summary>
    public class SedOrigModule
    {
        protected Model m_model;
        protected SedimentModule m_sed;
        protected SedimentBed m_bed;
        protected SedZLJModule m_bedzlj;
        protected SedOrigModule m_bedorg;
        protected SedimentBedIO m_bedio;
        protected SedimentsWC m_sedwc;
        protected List<SedimentClass> m_class;

        /// <summary>
        /// Sediment settling option, 1 = NO, 2 = Settling
        /// </summary>
        public int ISEDINT;
        
        /// <summary>
        /// Sediment bed calculation option, 0 = Off, 1 = On
        /// </summary>
        public int ISEDBINT;
        
        public int ISMUD;

        /// <summary>
        /// Sediment vertical mixing option, 0 = None, 1 = DiffusiviyT is computed from Hydro
        /// </summary>
        public int ISEDVW;

        public int ISNDVW;

        public int ISDTXBUG;

        public int ISEDWC;

        public int ISBEDSTR;

        public int ISBSDIAM;

        public int ISBSDFUF;

        /// <summary>
        /// Denominator term, TSBY = ( DZB(IL)+COEFTSBL*DZB(IU) )*0.5
        /// </summary>
        public double COEFTSBL;

        public double VISMUDST;

        /// <summary>
        /// Sediment bed armoring option, 0 = None, 1 = Constant, 2 = Percent
        /// </summary>
        public int ISBKERO;

        public double RSKSDD50;

        public int IGRAINSND;

        public int ISEDAL;

        public int ISNDAL;

        public int IALTYP;

        public int IALSTUP;

        /// <summary>
        /// 0 = Iterate updated the water column sediment depth, but not effect the hydro, 
        /// 1 = Iterate, update water column and hydro
        /// </summary>
        public int ISEDEFF;

        public double HBEDAL;

        public double COEHEFF;

        public double COEHEFF2;

        public int IBMECH;

        public double HBEDMAX;

        public double SEDMDMX;

        public double SEDMDMN;

        public double SEDVDRD;

        public double SEDVDRM;

        /// <summary>
        /// The temporal variation in SEDVRDT is also specified through time-dependent-data, but
        /// when no time-dependent data is specified for SEDVRDT, it is then assumed to be constant at value
        /// inputted in the WASP-parameter record.
        /// </summary>
        public double SEDVRDT;

        /// <summary>
        /// 0 = dewatering mult not used ,
        /// 1 = only add mud mass to mud layer, 
        /// 2 = only add mass to mud layer and make sure KL2 >= KBBED
        /// 3 = add sand mass to sand layer ,
        /// 4 = only add mass to sand layer and make sure KU3 <= KTBED
        /// 5 = array dewatering mult. IBMECHK values are dependent on the land layer.
        /// </summary>
        public int IBMECHK;

        public double BMECH1;

        public double BMECH2;

        public double BMECH3;

        public double BMECH4;

        public double BMECH5;

        public double BMECH6;

        public float[] ConsolMap;

        #region Class methods

        /// <summary>
        /// Defaults are assigned before the model's sediment module is read, so they hold even when
        /// the model has no sediment module.
        /// </summary>
        public SedOrigModule(Model model)
        {

            this.ISEDBINT = 1;
            this.COEFTSBL = 4;
            this.VISMUDST = 0.000001;
            this.HBEDAL = 0.02;
            this.IBMECH = 1;
            this.HBEDMAX = 0.5;
            this.SEDMDMX = 50000;
            this.SEDMDMN = 10000;
            this.SEDVDRD = 0.66667;
            this.SEDVDRM = 0.3;
            // A negative value is kept as the default; the summary above describes constant use
            // only when no time-dependent data is given.
            this.SEDVRDT = -1.0;

            m_model = model;
            if (m_model.SedimentModule != null)
            {
                m_sed = m_model.SedimentModule;
                m_class = m_model.SedimentModule.Classes;
                // IBMECH is set to 1 a few lines above, so this branch does not run during
                // construction, and ConsolMap has not been allocated here.
                if (this.IBMECH == 9)
                {
                    for (int i = 0; i < m_model.Grid.LC; i++)
                    {
                        this.ConsolMap[i] = 1.0f;
                    }
                }
            }
        }

        /// <summary>
        /// Passes ConsolMap by reference so the grid can replace the array; 1.0 is the fill value
        /// handed to the grid for cells it adds.
        /// </summary>
        public virtual void UpdateCellIndices()
        {
            m_model.Grid.UpdateCellArray(ref this.ConsolMap, 1.0f);
        }


        /// <summary>
        /// resize variables and all arrays
        /// </summary>
        /// <param name="newLC"></param>
        /// <param name="newKB"></param>
        public void ResizeArrays(int newLC, int newKB, int NSXD)
        {
            ArrayResize.Resize1D(ref this.ConsolMap, newLC);
        }


        #endregion
    }
}
