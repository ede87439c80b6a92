/*
 * Holds light extinction coefficients as public fields. The constructor sets defaults such as 0.45
 * for background and 0.052 for TSS.
 */
namespace EVRALIX.EFDC
{
    public class LightExtinction
    {
        public float background;
        public float TSS;
        public float Chlorophyl_use_Riley;
        public float Chlorophyl_ignor_Riley;
        public float POC;
        public float DOC;
        public LightExtinction()
        {
            background = 0.45f;
            TSS = 0.052f;
            Chlorophyl_use_Riley = 0.031f;
            Chlorophyl_ignor_Riley = 1.0f;
            POC = 1.0f;
        }
    }
}
