/*
 * Holds one zone's parameters, keyed by IZ, all as doubles. The class has no constructor and no
 * logic, so every field stays zero until it is assigned.
 */
namespace EVRALIX.EFDC
{
    public class WQ_Zone
    {
        public int IZ;
        public double Hsed;
        public double W2;
        public double Dd;
        public double Dp;
        public double KNH4;
        public double KNO31;
        public double KNO32;
        public double DP1PO4;
        public double SODmult;
        public double FNRP1;
        public double FNRP2;
        public double FNRP3;
        public double FPRP1;
        public double FPRP2;
        public double FPRP3;
        public double FCRP1;
        public double FCRP2;
        public double FCRP3;
    }
}
