namespace EVRALIX.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("EVRALIX.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        // This class stands for the resource classes of parts 002, 005 and 010 (005's and 010's
        // copies stay out of the build). Their .resx files are missing: each string resource
        // gives its own name as a placeholder, and each image is a blank bitmap.
        private static string GetString(string name)
        {
            return name;
        }

        private static global::System.Drawing.Bitmap GetBitmap(string name)
        {
            return new global::System.Drawing.Bitmap(125, 125);
        }

        internal static global::System.Drawing.Bitmap EVRALIX_Logo_125
        {
            get { return GetBitmap("EVRALIX_Logo_125"); }
        }

        internal static global::System.Drawing.Bitmap calculator1
        {
            get { return GetBitmap("calculator1"); }
        }

        internal static string Name
        {
            get { return GetString("Name"); }
        }

        internal static string ID
        {
            get { return GetString("ID"); }
        }

        internal static string Type
        {
            get { return GetString("Type"); }
        }

        internal static string Visible
        {
            get { return GetString("Visible"); }
        }

        internal static string Opacity
        {
            get { return GetString("Opacity"); }
        }

        internal static string color
        {
            get { return GetString("color"); }
        }

        internal static string Missing
        {
            get { return GetString("Missing"); }
        }

        internal static string Under
        {
            get { return GetString("Under"); }
        }

        internal static string Over
        {
            get { return GetString("Over"); }
        }

        internal static string Colors
        {
            get { return GetString("Colors"); }
        }

        internal static string Color_Num
        {
            get { return GetString("Color_Num"); }
        }

        internal static string Reverse
        {
            get { return GetString("Reverse"); }
        }

        internal static string Automatic
        {
            get { return GetString("Automatic"); }
        }

        internal static string Minimum
        {
            get { return GetString("Minimum"); }
        }

        internal static string Maximum
        {
            get { return GetString("Maximum"); }
        }

        internal static string Scale
        {
            get { return GetString("Scale"); }
        }

        internal static string Offset
        {
            get { return GetString("Offset"); }
        }

        internal static string Count
        {
            get { return GetString("Count"); }
        }

        internal static string Blend
        {
            get { return GetString("Blend"); }
        }

        internal static string value
        {
            get { return GetString("value"); }
        }

        internal static string File_Format
        {
            get { return GetString("File_Format"); }
        }

        internal static string Min_1
        {
            get { return GetString("Min_1"); }
        }

        internal static string Color_FormatProvider
        {
            get { return GetString("Color_FormatProvider"); }
        }

        internal static string File_FormatProvider
        {
            get { return GetString("File_FormatProvider"); }
        }

        internal static string message000
        {
            get { return GetString("message000"); }
        }

        internal static string message001
        {
            get { return GetString("message001"); }
        }

        internal static string message002
        {
            get { return GetString("message002"); }
        }

        internal static string message003
        {
            get { return GetString("message003"); }
        }
    }
}
