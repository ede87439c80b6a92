/*
 * Represents one measured vertical profile at a point X, Y as parallel Depth and Value arrays, and
 * resamples it onto a model cell's layers. The instance Interpolate walks the layers from the
 * surface down and fills Layers by calling the static Interpolate at each layer's mid depth, which
 * is piecewise linear interpolation of the profile.
 */
namespace EVRALIX.EE
{
    public class VerticalProfile
    {
        public string Name;
        public float X;
        public float Y;
        public int Count;
        public float[] Depth;
        public float[] Value;
        public float[] Layers;

        public void GetSetting(VerticalProfile prof)
        {
            Name = prof.Name;
            X = prof.X;
            Y = prof.Y;
            Depth = DeepCopyByExpressionTrees.DeepClone(prof.Depth);
            Value = DeepCopyByExpressionTrees.DeepClone(prof.Value);
            Layers = DeepCopyByExpressionTrees.DeepClone(prof.Layers);
        }

        public void Interpolate(EFDC.Grid grid, float depth, int L, int KC, int KL)
        {            
            Layers = new float[KC];
            for (int k = 0; k < KC; k++) Layers[k] = float.NaN;

            float dep, cum_dep;
            cum_dep = 0;

            // Layers from the top, KC-1, down to KL-1 are filled, and layers below KL-1 stay NaN.
            // With KC=3, KL=1 and layers 2 deep each, the mid depths are 1, 3 and 5 for k = 2, 1,
            // 0.
            for (int k = KC - 1; k >= KL - 1; k--)
            {
                dep = grid.DZCK(L, k, depth);
                Layers[k] = Interpolate( Depth, Value, cum_dep + 0.5f * dep );
                cum_dep += dep;
            }
        }

        /// <summary>
        /// x must be at least as long as y; with no points the result is NaN, and with one point it
        /// is y[0]. Past the far end of x the last segment is extended; otherwise the first segment
        /// bracketing xi is used, or segment 0 if none does. For x={0,10}, y={20,10}: xi=4 gives 16
        /// and xi=12 gives 8.
        /// </summary>
        public static float Interpolate(float[] x, float[] y, float xi)
        {
            int n = y.Length;
            if (n < 1 || x.Length < n) return float.NaN;
            if (n == 1) return y[0];

            int jo = 0;
            if ((xi > x[n - 1] && x[n - 1] > x[0]) || (xi < x[n - 1] && x[n - 1] < x[0]))
            {
                jo = n - 2;
            }
            else
            {
             
                for (int j = 0; j < n - 1; j++)
                {
                    if ((xi >= x[j] && xi <= x[j + 1]) || (xi >= x[j + 1] && xi <= x[j]))
                    {
                        jo = j;
                        break;
                    }
                }
            }
            return y[jo] + (y[jo + 1] - y[jo]) / (x[jo + 1] - x[jo]) * (xi - x[jo]);
        }
    }
}
