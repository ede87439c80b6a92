namespace EVRALIX.EE.Properties
{
	/// <summary>
	/// The texts the views' forms read from the part's missing .resx (each gives its own name as
	/// the placeholder), and the stand-in of the hidden-string call Resources.Add(key, salt) that
	/// frmView2D makes: it returns "str" and the key, never the text, and decodes nothing.
	/// </summary>
	internal partial class Resources
	{
		internal static string Add(int key, long salt)
		{
			return "str" + key.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}

		internal static string S3028 { get { return ResourceManager.GetString("S3028", resourceCulture); } }
		internal static string S4354 { get { return ResourceManager.GetString("S4354", resourceCulture); } }
		internal static string S4355 { get { return ResourceManager.GetString("S4355", resourceCulture); } }
		internal static string S4994 { get { return ResourceManager.GetString("S4994", resourceCulture); } }
		internal static string S5063 { get { return ResourceManager.GetString("S5063", resourceCulture); } }
		internal static string S5350 { get { return ResourceManager.GetString("S5350", resourceCulture); } }
	}
}
