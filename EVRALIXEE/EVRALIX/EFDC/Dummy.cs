namespace EVRALIX.EFDC
{
    /// <summary>
    /// Output, dump and plot switches of the master input file that the program reads and writes
    /// back unchanged (the model uses them no longer). The per-output arrays hold one entry for each
    /// of the seven plotted quantities.
    /// </summary>
    public class Dummy
    {
        public double[] ANGVPV, DMVSFP, SECID, TIMVSFP;
        public double BELVMIN, CDLAT1, CDLAT2, CDLAT3, CDLON1, CDLON2, CDLON3, DYE3DMA;
        public double DYE3DMI, HBFDCH, SAL3DMA, SAL3DMI, SED3DMA, SED3DMI, SELVMAX, SND3DMA;
        public double SND3DMI, TEDUMP, TEM3DMA, TEM3DMI, TFCAVG, TOX3DMA, TOX3DMI, TSCDA;
        public double TSDUMP, UUU3DMA, UUU3DMI, VVV3DMA, VVV3DMI, WWW3DMA, WWW3DMI;
        public string[] CLSL;
        public int I3DMA, I3DMI, I3DRW, IADJDMP, IS3DDYE, IS3DO, IS3DSAL, IS3DSED;
        public int IS3DSND, IS3DTEM, IS3DTOX, IS3DUUU, IS3DVVV, IS3DWWW, ISADMP, ISBARD;
        public int ISBBDN, ISBLAY, ISBPH, ISBPOR, ISBSED, ISBSND, ISBVDR, ISDMPP;
        public int ISDMPQ, ISDMPT, ISDMPU, ISDMPW, ISDUMP, ISECSPV, ISECVPV, ISFDCH;
        public int ISHTA, ISLSHA, ISLSTR, ISR3DO, ISRBPH, ISRVPH, ISRVPV, ISVPH;
        public int ISVPV, IVPHXY, J3DMA, J3DMI, JS3DDYE, JS3DSAL, JS3DSED, JS3DSND;
        public int JS3DTEM, JS3DTOX, JS3DUUU, JS3DVVV, JS3DWWW, KPC, MLLSHA, MMDVSFP;
        public int MMLVSFP, NFDCHZ, NLCDA, NP3DO, NPBPH, NPVPH, NPVPV, NSDUMP;
        public int NTCLSHA, NWGG;
        public int[] ICCDA, ICDA, IDIRCDA, ILLSHA, ITPCDA, IVSFP, JCCDA, JCDA;
        public int[] JLLSHA, JVSFP, LSHAB, LSHAP, LSHAU, LSHAUE, ND, NIJSPV;
        public int[] NIJVPV, NS, NSD, NSF, NSN, NT, NTX;
        public int[] ISCDA = new int[7], ISHPLTV = new int[7], ISPHXY = new int[7], ISRSPH = new int[7], ISRSPV = new int[7], ISSPH = new int[7], ISSPV = new int[7], NPSPH = new int[7];
        public int[] NPSPV = new int[7];
        public int[][] ISPV, IVPV, JSPV, JVPV;
    }
}
