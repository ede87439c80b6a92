namespace EVRALIX.EE.Properties
{
	/// <summary>
	/// The model nesting form's texts of the part's missing .resx: each gives its own name, as the
	/// other resource texts do.
	/// </summary>
	internal partial class Resources
	{
		internal static string String_Error_loading_the_parent_model_results
		{
			get { return ResourceManager.GetString("String_Error_loading_the_parent_model_results", resourceCulture); }
		}

		internal static string String_Error_setting_the_parent_model_end_date
		{
			get { return ResourceManager.GetString("String_Error_setting_the_parent_model_end_date", resourceCulture); }
		}

		internal static string String_Error_setting_the_parent_model_start_date
		{
			get { return ResourceManager.GetString("String_Error_setting_the_parent_model_start_date", resourceCulture); }
		}

		internal static string String_Model_Bathymetry
		{
			get { return ResourceManager.GetString("String_Model_Bathymetry", resourceCulture); }
		}

		internal static string String_Please_select_at_least_one_constituent_for_aggregation
		{
			get { return ResourceManager.GetString("String_Please_select_at_least_one_constituent_for_aggregation", resourceCulture); }
		}

		internal static string String_Please_specify_another_child_model
		{
			get { return ResourceManager.GetString("String_Please_specify_another_child_model", resourceCulture); }
		}

		internal static string String_Please_specify_the_child_model
		{
			get { return ResourceManager.GetString("String_Please_specify_the_child_model", resourceCulture); }
		}

		internal static string String_Please_specify_the_parent_model
		{
			get { return ResourceManager.GetString("String_Please_specify_the_parent_model", resourceCulture); }
		}

		internal static string String_Please_specify_the_parent_model_time_step
		{
			get { return ResourceManager.GetString("String_Please_specify_the_parent_model_time_step", resourceCulture); }
		}

		internal static string String_Process_completed_duration__0_
		{
			get { return ResourceManager.GetString("String_Process_completed_duration__0_", resourceCulture); }
		}

		internal static string String_String_Model_nested__0__of_1_
		{
			get { return ResourceManager.GetString("String_String_Model_nested__0__of_1_", resourceCulture); }
		}
	}
}
