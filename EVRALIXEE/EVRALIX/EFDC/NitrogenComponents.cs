/*
 * Holds four nitrogen fractions, RPON, LPON, DON and NH4, which default to 0.15, 0.25, 0.3 and
 * 0.3, so Sum gives about 1.0. Passing true to the constructor, or calling Clear, sets all four to
 * zero.
 */
namespace EVRALIX.EFDC
{
    public class NitrogenComponents
    {
        public float RPON;
        public float LPON;
        public float DON;
        public float NH4;
        public NitrogenComponents(bool clear = false)
        {
            RPON = 0.15f;
            LPON = 0.25f;
            DON = 0.3f;
            NH4 = 0.3f;
            if (clear) Clear();
        }
        public void Clear()
        {
            LPON = 0.0f;
            RPON = 0.0f;
            DON = 0.0f;
            NH4 = 0.0f;
        }
        public float Sum()
        {
            return LPON + RPON + DON + NH4;
        }
    }
}
