/*
 * Holds the settings of one simulated toxicant, extending WaterColumnClass with scalar rate and
 * deposition values, fifteen float kinetic parameters and several per-class arrays. The
 * constructor creates the two-element arrays and the six-entry ITOXKIN. The arrays indexed by
 * sediment and sand class start null until ResizeArrays sizes them or UpdateClass takes them from
 * another instance. UpdateClass copies a whole toxicant from a source object and calls
 * Update_KineticClasses, which can also be called alone to bring over only ITOXKIN and the kinetic
 * floats.
 */
namespace EVRALIX.EFDC
{
    public class ToxicClass : WaterColumnClass
    {
        public int NTOXN;  // NUMBER OF TOXICANTS TO BE SIMULATED
        public int ITXBDUT;
        public double TOXINTW;//BOUNDARY INITIAL CONDITIONS
        public double TOXINTB;
        public double RKTOXW; //WATER COLUMN REACTION CONSTANT
        public double TKTOXW;
        public double RKTOXB; //SEDIMENT BED REACTION CONSTANT
        public double TRTOXB;
        public string COMMENTS;
        public int[] ITOXKIN;

        #region TAC MODIFIABLE PARAMETERS 
        public float TOX_BLK_KW;
        public float TOX_BLK_KB;
        public float TOX_BLK_MXD;
        public float TOX_BIO_KW;
        public float TOX_BIO_KB;
        public float TOX_BIO_Q10W;
        public float TOX_BIO_Q10B;
        public float TOX_BIO_TW;
        public float TOX_BIO_TB;
        public float TOX_BIO_MXD;
        public float TOX_ATM;
        public float TOX_MW;
        public float TOX_HE;
        public float TOX_KV_TCOEFF;
        public float TOX_VOL_ADJ;
        #endregion
        public int ISTOC;  // !export of toxic mass in the sedim
        public double VOLTOX;  //!volatilization rate (m/s) if ISTOC > 7
        public double RMOLTX;  //!molecular weight of the toxicant
        public double RKTOXP;
        public double SKTOXP;
        public double DIFTOX;
        public double DIFTOXS;
        public double PDIFTOX;
        public double DPDIFTOX;

        public int[] NSEDN;	//TOXIC SEDIMENT GRADATION CLASS NUMBER FOR SAND/GRAVEL
        /// <summary>
        /// Together with NSEDN, the arrays from ITXPARW through CONPARB, and FPOCWC and FPOCSB, are
        /// the ones ResizeArrays sizes to one entry per sediment plus sand class; TOXCOMM is not
        /// among them.
        /// </summary>
        public int[] ITXPARW;
        public double[] TOXPARW;
        public double[] CONPARW;
        public int[] ITXPARB;
        public double[] TOXPARB;
        public double[] CONPARB;
        public string[] TOXCOMM;
        public int[] NOC;
        public int[] ITXPARWC;
        public double[] TOXPARWC;
        public double[] CONPARWC;
        public int[] ITXPARBC;
        public double[] TOXPARBC;
        public double[] CONPARBC;
        public double[] CARBON;
        public double[] FPOCWC;
        public double[] FPOCSB;
        public int ITXDRY;
        public int ITXWET; // !wash-off (=on) or build-up (=off) for wet deposition
        public double TXDRY;
        public double TXWET;

        /// <summary>
        /// Sets ITXBDUT to 1 and builds Name from id, so id 3 gives "Toxic 3". The other scalars
        /// and every sediment-indexed array are left at their defaults (zero or null) until they
        /// are set elsewhere.
        /// </summary>
        public ToxicClass(int id) : base(id)
        {
            ITXBDUT = 1;
            ITOXKIN = new int[6];
            NOC = new int[2];
            ITXPARWC = new int[2];
            TOXPARWC = new double[2];
            CONPARWC = new double[2];
            ITXPARBC = new int[2];
            TOXPARBC = new double[2];
            CONPARBC = new double[2];
            CARBON = new double[2];
            Name = string.Format("Toxic {0}", id);
        }

        /// <summary>
        /// Takes ITOXKIN through DeepClone and assigns the fifteen TAC float parameters one by one.
        /// Every other field, including Name and ID, is left as it is.
        /// </summary>
        public void Update_KineticClasses(ToxicClass in_cls)
        {
            ITOXKIN = DeepCopyByExpressionTrees.DeepClone(in_cls.ITOXKIN);
            TOX_MW = in_cls.TOX_MW;
            TOX_HE = in_cls.TOX_HE;
            TOX_VOL_ADJ = in_cls.TOX_VOL_ADJ;
            TOX_KV_TCOEFF = in_cls.TOX_KV_TCOEFF;
            TOX_ATM = in_cls.TOX_ATM;
            TOX_BLK_KW = in_cls.TOX_BLK_KW;
            TOX_BLK_KB = in_cls.TOX_BLK_KB;
            TOX_BLK_MXD = in_cls.TOX_BLK_MXD;
            TOX_BIO_MXD = in_cls.TOX_BIO_MXD;
            TOX_BIO_KB = in_cls.TOX_BIO_KB;
            TOX_BIO_KW = in_cls.TOX_BIO_KW;
            TOX_BIO_Q10B = in_cls.TOX_BIO_Q10B;
            TOX_BIO_Q10W = in_cls.TOX_BIO_Q10W;
            TOX_BIO_TB = in_cls.TOX_BIO_TB;
            TOX_BIO_TW = in_cls.TOX_BIO_TW;
        }

        /// <summary>
        /// Makes this instance match cls. Scalars, including Name, ID and the inherited ICFLAG, are
        /// assigned directly, arrays pass through DeepClone, and Update_KineticClasses brings over
        /// ITOXKIN and the kinetic floats. Because ID is copied as well, this object afterwards
        /// carries the source's ID.
        /// </summary>
        public void UpdateClass(ToxicClass cls)
        {
            Name = cls.Name;
            ID = cls.ID;

            NTOXN = cls.NTOXN;
            ITXPARWC = cls.ITXPARWC;
            ICFLAG = cls.ICFLAG;

            ITXBDUT = cls.ITXBDUT;
            ISTOC = cls.ISTOC;
            TOXINTW = cls.TOXINTW;
            TOXINTB = cls.TOXINTB;
            RKTOXW = cls.RKTOXW;
            TKTOXW = cls.TKTOXW;
            RKTOXB = cls.RKTOXB;
            TRTOXB = cls.TRTOXB;
            COMMENTS = cls.COMMENTS;
            VOLTOX = cls.VOLTOX;
            RMOLTX = cls.RMOLTX;
            RKTOXP = cls.RKTOXP;
            SKTOXP = cls.SKTOXP;
            FPOCWC = DeepCopyByExpressionTrees.DeepClone(cls.FPOCWC);
            FPOCSB = DeepCopyByExpressionTrees.DeepClone(cls.FPOCSB);
            FPOCWC = DeepCopyByExpressionTrees.DeepClone(cls.FPOCWC);

            TOXPARW = DeepCopyByExpressionTrees.DeepClone(cls.TOXPARW);
            ITXPARW = DeepCopyByExpressionTrees.DeepClone(cls.ITXPARW);

            CONPARW = DeepCopyByExpressionTrees.DeepClone(cls.CONPARW);
            TOXPARB = DeepCopyByExpressionTrees.DeepClone(cls.TOXPARB);
            TOXPARWC = DeepCopyByExpressionTrees.DeepClone(cls.TOXPARWC);
            TOXPARBC = DeepCopyByExpressionTrees.DeepClone(cls.TOXPARBC);
            CONPARWC = DeepCopyByExpressionTrees.DeepClone(cls.CONPARWC);
            ITXPARWC = DeepCopyByExpressionTrees.DeepClone(cls.ITXPARWC);
            ITXPARB = DeepCopyByExpressionTrees.DeepClone(cls.ITXPARB);
            CONPARB = DeepCopyByExpressionTrees.DeepClone(cls.CONPARB);
            NSEDN = DeepCopyByExpressionTrees.DeepClone(cls.NSEDN);
            TOXCOMM = DeepCopyByExpressionTrees.DeepClone(cls.TOXCOMM);
            NOC = DeepCopyByExpressionTrees.DeepClone(cls.NOC);
            ITXPARBC = DeepCopyByExpressionTrees.DeepClone(cls.ITXPARBC);
            CONPARBC = DeepCopyByExpressionTrees.DeepClone(cls.CONPARBC);
            CARBON = DeepCopyByExpressionTrees.DeepClone(cls.CARBON);
            // Runs after the array copies; it only touches ITOXKIN and the TAC fields, none of
            // which the lines above assign, so its place in the sequence does not change the
            // result.
            Update_KineticClasses(cls);

            ITXDRY = cls.ITXDRY;  // !wash-off (=on) or build-up (=off) for dry deposition
            TXDRY = cls.TXDRY;
            ITXWET = cls.ITXWET; // !wash-off (=on) or build-up (=off) for wet deposition
            TXWET = cls.TXWET;

            DIFTOXS = cls.DIFTOXS;
            DIFTOX = cls.DIFTOX;
            PDIFTOX = cls.PDIFTOX;
            DPDIFTOX = cls.DPDIFTOX;
        }

        /// <summary>
        /// Sets NSEDN and the eight parameter and carbon-fraction arrays to nSed + nSnd entries,
        /// e.g. 2 sediment and 3 sand classes give 5. The two-element arrays, ITOXKIN and TOXCOMM
        /// are not resized here.
        /// </summary>
        public void ResizeArrays(int nSed, int nSnd)
        {
            ArrayResize.Resize1D(ref NSEDN, nSed + nSnd);
            ArrayResize.Resize1D(ref ITXPARW, nSed + nSnd);
            ArrayResize.Resize1D(ref TOXPARW, nSed + nSnd);
            ArrayResize.Resize1D(ref CONPARW, nSed + nSnd);
            ArrayResize.Resize1D(ref ITXPARB, nSed + nSnd);
            ArrayResize.Resize1D(ref TOXPARB, nSed + nSnd);
            ArrayResize.Resize1D(ref CONPARB, nSed + nSnd);
            ArrayResize.Resize1D(ref FPOCWC, nSed + nSnd);
            ArrayResize.Resize1D(ref FPOCSB, nSed + nSnd);


        }
    }
}
