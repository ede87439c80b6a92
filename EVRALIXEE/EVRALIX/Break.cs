/*
 * Builds lists of class breaks, each a threshold value with a display label. RegularScale spaces
 * breaks evenly between two bounds. DouglasScale and BeaufortScale pass fixed ascending threshold
 * tables to PredefinedScale, which keeps only the thresholds inside the requested range. Range
 * labels read "low - high" and the last break reads "≥ low". Percent, Count and Color are left for
 * callers to set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace EVRALIX
{
    public class Break
    {
        private float _value;
        private float _percent;
        private int _count;
        private Color _color;
        private string _label;

        public float Value { get => _value; set => _value = value; }
        public float Percent { get => _percent; set => _percent = value; }
        public int Count { get => _count; set => _count = value; }
        public Color Color { get => _color; set => _color = value; }
        public string Label { get => _label; set => _label = value; }

        public Break(float value, string label = "")
        {
            Value = value;
            // An empty or null label falls back to the value's own text, so a break made here
            // always carries a label.
            Label = string.IsNullOrEmpty(label) ? value.ToString() : label;
        }

        public static List<Break> RegularScale(float minVal, float maxVal, int count = 0)
        {
            // At least two breaks are made, so count - 1 below is never zero. With min 0, max 10
            // and count 3 the step is 5, giving "0 - 5", "5 - 10" and "≥ 10".
            if (count < 2) count = 2;
            float step = (maxVal - minVal) / (count - 1);
            List<Break> breaks = new List<Break>();
            for (int i = 0; i < count; i++)
            {
                float val = minVal + i * step;
                string lbl = i == count - 1 ? $"≥ {Math.Round(val, 2)}" : $"{Math.Round(val, 2)} - {Math.Round(val + step, 2)}";
                breaks.Add(new Break(val, lbl));
            }
            return breaks;
        }

        public static List<Break> PredefinedScale(float[] values, float minVal, float maxVal, int count = 0)
        {
            List<Break> breaks = new List<Break>();
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] >= minVal && values[i] <= maxVal)
                {
                    // The upper end of a range label is the next table entry, even when that entry
                    // lies above maxVal. A value equal to maxVal, or the last entry, gets an
                    // open-ended label. The count argument is not used.
                    string lbl = i == values.Length - 1 || values[i] == maxVal ? $"≥ {values[i]}" : $"{values[i]} - {values[i + 1]}";
                    breaks.Add(new Break(values[i], lbl));
                }
            }
            return breaks;
        }

        public static List<Break> DouglasScale(float minVal, float maxVal, int count = 0)
        {
            float[] scaleRanges = { 0.1f, 0.5f, 1.25f, 2.5f, 4f, 6f, 9f, 14f };
            return PredefinedScale(scaleRanges, minVal, maxVal, count);
        }

        public static List<Break> BeaufortScale(float minVal, float maxVal, int count = 0)
        {
            if (maxVal <= minVal)
            {
                float midVal = (minVal + maxVal) / 2;
                // For an empty or reversed range, two breaks sit at half the midpoint below and
                // above it. With min and max both 4 they are 2 and 6, labelled "2 - 6" and "≥ 6".
                float eps = midVal / 2;
                float[] ranges = { midVal - eps, midVal + eps };
                return new List<Break>
                {
                    new Break(ranges[0], $"{ranges[0]} - {ranges[1]}"),
                    new Break(ranges[1], $"≥ {ranges[1]}")
                };
            }
            else
            {
                float[] windRanges = { 0.5f, 1.5f, 3.3f, 5.5f, 8f, 10.8f, 13.9f, 17.2f, 20.8f, 24.5f, 28.5f, 32.7f };
                return PredefinedScale(windRanges, minVal, maxVal, count);
            }
        }

        public override string ToString()
        {
            if (!string.IsNullOrEmpty(Label)) return Label;
            return Value.ToString();
        }
    }
}
