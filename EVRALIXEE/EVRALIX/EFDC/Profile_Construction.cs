/*
 * Holds one profile point: the cell index L, the grid indices, the x and y coordinates, rm and
 * yVal. AssignProfCons copies every field from the first argument into the second, so both objects
 * must already exist and be non-null.
 */
namespace EVRALIX.EFDC
{
    public class Profile_Construction
    {
        public int L;
        public int i, j, k;
        public double x, y;
        public float rm, yVal;

        public static void AssignProfCons(Profile_Construction tProfConsIn, Profile_Construction tProfConsOut)
        {
            tProfConsOut.L = tProfConsIn.L;
            tProfConsOut.i = tProfConsIn.i;
            tProfConsOut.j = tProfConsIn.j;
            tProfConsOut.k = tProfConsIn.k;
            tProfConsOut.x = tProfConsIn.x;
            tProfConsOut.y = tProfConsIn.y;
            tProfConsOut.rm = tProfConsIn.rm;
            tProfConsOut.yVal = tProfConsIn.yVal;
        }
    }
}
