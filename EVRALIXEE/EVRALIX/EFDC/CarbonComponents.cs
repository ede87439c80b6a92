/*
 * Holds three carbon fractions that default to 0.25, 0.5 and 0.25, so Sum gives 1.0. Passing true
 * to the constructor, or calling Clear, sets all three to zero.
 */
namespace EVRALIX.EFDC
{
    public class CarbonComponents
    {
        public float RPOC;
        public float LPOC;
        public float DOC;
        public CarbonComponents(bool clear = false)
        {
            RPOC = 0.25f;
            LPOC = 0.5f;
            DOC = 0.25f;
            if (clear) Clear();
        }
        public void Clear()
        {
            LPOC = 0.0f;
            RPOC = 0.0f;
            DOC = 0.0f;
        }
        public float Sum()
        {
            return LPOC + RPOC + DOC;
        }
    }
}
