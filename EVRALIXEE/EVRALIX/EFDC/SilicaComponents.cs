/*
 * Holds two silica fractions, SU and SA, each 0.5 by default, so Sum gives 1.0. Passing true to
 * the constructor, or calling Clear, sets both to zero.
 */
namespace EVRALIX.EFDC
{
    public class SilicaComponents
    {
        public float SU;
        public float SA;
        public SilicaComponents(bool clear = false)
        {
            SU = 0.5f;
            SA = 0.5f;
            if (clear) Clear();
        }
        public void Clear()
        {
            SU = 0.0f;
            SA = 0.0f;
        }
        public float Sum()
        {
            return SU + SA;
        }
    }
}
