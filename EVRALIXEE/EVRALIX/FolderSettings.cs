using System.Collections.Generic;
using System.IO;

namespace EVRALIX {
	/// <summary>
	/// This class handles working folder settings.
	/// </summary>
	public class FolderSettings {
		#region Public static fields
		public static string WorkingFolder = "";
        public static Dictionary<string, string> WorkingFolderByGroup = new Dictionary<string, string>();
        public static string ModelFolder = "";
        public static string OnlineData = "Data\\Online";
        #endregion

        #region Public static methods
        /// <summary>
        /// Gets working folder
        /// </summary>
        /// <param name="defaultPath"></param>
        /// <returns></returns>
		public static string GetWorkingFolder(string defaultPath = "") {
			// A non-empty WorkingFolder always wins over the caller's default; an empty string
			// counts as unset.
			if (!string.IsNullOrEmpty(WorkingFolder)) {
				return WorkingFolder;
            }
            else if (!string.IsNullOrEmpty(defaultPath)) {
				return defaultPath;
			}
			// A null ModelFolder gives an empty string, and an empty one gives "Data" relative to
			// the current directory.
			return ModelFolder == null 
                ? string.Empty
                : Path.Combine(ModelFolder, "Data");
		}

		/// <summary>
		/// Sets working folder
		/// </summary>
		/// <param name="defaultPath"></param>
		public static void SetWorkingFolder(string defaultPath) {
			WorkingFolder = defaultPath;
		}

		/// <summary>
		/// Gets working folder by group
		/// </summary>
		/// <param name="ModelMD5Hash"></param>
		/// <param name="grpID"></param>
		/// <param name="defaultPath"></param>
		/// <returns></returns>
		public static string GetWorkingFolderByGroup(string ModelMD5Hash, int grpID, string defaultPath = "") {
			// The key joins hash and group with a backslash, so hash "ab" and group 3 give "ab\3".
			var key = ModelMD5Hash + "\\" + grpID;
            // A stored entry wins over defaultPath, even when the stored value is empty; group 3
            // falls back to the same folder as every other group.
            return WorkingFolderByGroup != null && WorkingFolderByGroup.ContainsKey(key) 
                ? WorkingFolderByGroup[key] 
                : !string.IsNullOrEmpty(defaultPath) 
                ? defaultPath
                : grpID == 3
				? ModelFolder == null ? "" : Path.Combine(ModelFolder, "Data") 
                : ModelFolder == null ? "" : Path.Combine(ModelFolder, "Data");
		}

        /// <summary>
        /// Sets working folder by group
        /// </summary>
        /// <param name="ModelMD5Hash"></param>
        /// <param name="grpID"></param>
        /// <param name="defaultPath"></param>
        public static void SetWorkingFolderByGroup(string ModelMD5Hash, int grpID, string defaultPath) {
            var key = ModelMD5Hash + "\\" + grpID;
            // The null check does not guard the Add, which throws if the dictionary has been set
            // to null.
            if (WorkingFolderByGroup != null && WorkingFolderByGroup.ContainsKey(key))
                WorkingFolderByGroup[key] = defaultPath;
            else {
                WorkingFolderByGroup.Add(key, defaultPath);
            }
        }
        #endregion
    }
}
