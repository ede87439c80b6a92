namespace EVRALIX.EE.Properties
{
	/// <summary>
	/// The texts of the part's missing .resx that its forms read: each gives its own name as the
	/// placeholder, as every other resource text of the program does.
	/// </summary>
	internal partial class Resources
	{
		internal static string EE_Explorer
		{
			get { return ResourceManager.GetString("EE_Explorer", resourceCulture); }
		}

		internal static string PlotToolBoxToolTip
		{
			get { return ResourceManager.GetString("PlotToolBoxToolTip", resourceCulture); }
		}

		internal static string NavigateProfiles
		{
			get { return ResourceManager.GetString("NavigateProfiles", resourceCulture); }
		}

		internal static string EFDC_EVRALIX___STL_Report
		{
			get { return ResourceManager.GetString("EFDC_EVRALIX___STL_Report", resourceCulture); }
		}

		internal static string Text_Files___txt___txt_
		{
			get { return ResourceManager.GetString("Text_Files___txt___txt_", resourceCulture); }
		}

		internal static string Save_File_Error
		{
			get { return ResourceManager.GetString("Save_File_Error", resourceCulture); }
		}

		/// <summary>The message keys of the main window's profile and slice plots.</summary>
		internal static class Messages
		{
			public const string LProfiles = "LProfiles";
			public const string VLProfiles = "VLProfiles";
			public const string NoProfiles = "NoProfiles";
			public const string NoCells = "NoCells";
			public const string NoTSPlot = "NoTSPlot";
			public const string NoVSlices = "NoVSlices";
			public const string Nh = "Nh";
		}

		/// <summary>Looks a message up by its key.</summary>
		internal static class RessouceManager
		{
			public static string GetResString(string key)
			{
				return ResourceManager.GetString(key, resourceCulture);
			}
		}
	}

	/// <summary>
	/// The part's .resx is missing (its images and texts are not in this code base), so nothing is
	/// embedded under the resource name: every image is a blank placeholder and every text gives its
	/// own key.
	/// </summary>
	internal class BlankResourceManager : global::System.Resources.ResourceManager
	{
		public BlankResourceManager(string baseName, global::System.Reflection.Assembly assembly) : base(baseName, assembly)
		{
		}

		public override object GetObject(string name, global::System.Globalization.CultureInfo culture)
		{
			return new global::System.Drawing.Bitmap(16, 16);
		}

		public override string GetString(string name, global::System.Globalization.CultureInfo culture)
		{
			return name;
		}
	}
}
