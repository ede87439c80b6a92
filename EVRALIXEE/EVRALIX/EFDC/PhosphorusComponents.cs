/*
 * Holds four phosphorus fractions, RPOP, LPOP, DOP and PO4, which default to 0.1, 0.2, 0.5 and
 * 0.2, so Sum gives about 1.0. Passing true to the constructor, or calling Clear, sets all four to
 * zero.
 */
namespace EVRALIX.EFDC
{
    public class PhosphorusComponents
    {
        public float RPOP;
        public float LPOP;
        public float DOP;
        public float PO4;
        public PhosphorusComponents(bool clear = false)
        {
            RPOP = 0.1f;
            LPOP = 0.2f;
            DOP = 0.5f;
            PO4 = 0.2f;
            if (clear) Clear();
        }
        public void Clear()
        {
            LPOP = 0.0f;
            RPOP = 0.0f;
            DOP = 0.0f;
            PO4 = 0.0f;
        }
        public float Sum()
        {
            return LPOP + RPOP + DOP + PO4;
        }
    }
}
