using System.Collections.Generic;

namespace EVRALIX
{
    /// <summary>
    /// What a pick in a view hit: its kind, its layer, and the chain of objects from the layer down
    /// (e.g. a polyline, then its point), each with its index; then the fraction along a segment
    /// and the picked position, where the layer gives them.
    /// </summary>
    public class SelectedObject
    {
        public ObjectType Type;
        public Layer Layer;
        public List<object> Objects = new List<object>();
        public List<int> Indices = new List<int>();
        public double Fraction = double.NaN;
        public double X = double.NaN;
        public double Y = double.NaN;

        /// <summary>
        /// args: object, index pairs, then optionally the fraction, x and y.
        /// </summary>
        public SelectedObject(ObjectType type, Layer layer, params object[] args)
        {
            Type = type;
            Layer = layer;
            int i = 0;
            while (i + 1 < args.Length && args[i + 1] is int)
            {
                Objects.Add(args[i]);
                Indices.Add((int)args[i + 1]);
                i += 2;
            }
            double[] tail = { double.NaN, double.NaN, double.NaN };
            for (int k = 0; i < args.Length && k < 3; i++, k++) tail[k] = System.Convert.ToDouble(args[i]);
            Fraction = tail[0];
            X = tail[1];
            Y = tail[2];
        }

        /// <summary>
        /// How deep the selection goes: the number of objects in its chain.
        /// </summary>
        public int Level { get { return Objects.Count; } }
    }
}
