/*
 * Picks a random named system color by reading the public static properties of Color once through
 * reflection.
 */
using System;
using System.Drawing;
using System.Reflection;

namespace EVRALIX
{
    public class RandomColor
    {
        private Type colorType;
        private PropertyInfo[] props;
        private Random random;

        public RandomColor()
        {
            colorType = typeof(Color);
            random = new Random();
            props = colorType.GetProperties(BindingFlags.Static | BindingFlags.Public);
        }
        public Color NextColor()
        {
            // Each property name is turned back into a Color by name.
            return Color.FromName(props[random.Next(0, props.Length)].Name);
        }
    }
}
