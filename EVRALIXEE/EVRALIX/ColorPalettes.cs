using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace EVRALIX {
	/// <summary>
	/// This class handles a collection of color ramps
	/// </summary>
	public class ColorPalettes {
		protected List<ColorRamp> m_colorramps;

		/// <summary>
		/// Used to get or set a list of the current color ramps
		/// </summary>
		public List<ColorRamp> ColorRamps {
			get => m_colorramps; 
			set => m_colorramps = value; 
		}

        #region Public constructors
        public ColorPalettes() {
			m_colorramps = new List<ColorRamp>();
			LoadDefault();
		}
        #endregion

        #region Public methods
        /// <summary>
        /// Finds a color ramp with a specific ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ColorRamp FindByID(int id) {
			return m_colorramps.Where(r => r.ID == id).FirstOrDefault();
		}

		/// <summary>
		/// Finds a color ramp with a specific name
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public ColorRamp FindByName(string name) {
			return m_colorramps.Where(r => r.Name == name).FirstOrDefault();
		}

		/// <summary>
		/// Saves the color palette file
		/// </summary>
		/// <param name="filename"></param>
		public void SaveToFile(string filename) {
			try {
				string path = "";
				string keyName = "";

				using (IniFile fIni = new IniFile(filename)) {
					// The ramp count is written first; LoadFromFile reads it to know how many
					// sections to read.
					fIni.WriteInteger(path, "", m_colorramps.Count);

					for (int i = 0; i < m_colorramps.Count; i++) {
						// Sections are numbered from 1, not 0.
						path = string.Format("", (i + 1));
						m_colorramps[i].WriteIniFile(fIni, path, keyName);
					}
				}
			}
			catch (Exception ex) {
				// A failed save is reported to the user, as the XML save does.
				CommonLib.ShowReadWriteFileError(filename, ex, false);
			}
		}

		/// <summary>
		/// Loads the color palettes from a file
		/// </summary>
		/// <param name="filename"></param>
		public void LoadFromFile(string filename) {
			try {
				string path = "";
				string keyName = "";

				using (IniFile fIni = new IniFile(filename)) {
					int colorRampCount = fIni.ReadInteger(path, "", 0);

					// A count below 1 keeps the current ramps rather than emptying the list.
					if (colorRampCount < 1) return;
					var loaded = new List<ColorRamp>();

					for (int i = 0; i < colorRampCount; i++) {
						path = string.Format("", (i + 1));
						ColorRamp currentRamp = new ColorRamp();
						currentRamp.ReadIniFile(fIni, path, keyName);
						// Ramps loaded from ini files get IDs from 9001 up, while defaults and XML
						// loads start at 0, so FindByID results depend on which loader ran last.
						currentRamp.ID = 9001 + i;
						loaded.Add(currentRamp);
					}
					m_colorramps.Clear();
					m_colorramps.AddRange(loaded);
				}
			}
			catch (Exception ex) {
				// A failed load keeps the current ramps and is reported to the user.
				CommonLib.ShowReadWriteFileError(filename, ex, true);
			}
		}

		/// <summary>
		/// Saves as an Xml file
		/// </summary>
		/// <param name="filename"></param>
		public void SaveToFileXml(string filename) {
			try {
				using (var writer = new StreamWriter(filename)) {
					writer.WriteLine("");
					writer.WriteLine("");

					foreach (ColorRamp guy in m_colorramps) {
						guy.WriteXmlFile(writer);
					}

					writer.WriteLine("");
				}
			}
			catch (Exception ex) {
				CommonLib.ShowReadWriteFileError(filename, ex, true);
			}
		}

		/// <summary>
		/// Loads the color palettes from an Xml
		/// </summary>
		/// <param name="filename"></param>
		public void LoadFromFileXml(string filename) {
			// Unlike the other loaders, XML parse and file errors propagate to the caller.
			var doc = new XmlDocument();
			doc.Load(filename);
			var root = doc.DocumentElement;
			int id = 0;

			// The list is cleared before reading, so a file with no matching nodes leaves no
			// ramps.
			m_colorramps.Clear();
			foreach (XmlNode node in root.ChildNodes) {
				if (node.Name == "") {
					var colorramp = new ColorRamp();
					colorramp.ReadXml(node);
					colorramp.ID = id++;
					m_colorramps.Add(colorramp);
				}
			}
		}

		/// <summary>
		/// Loads default color palette
		/// </summary>
		public void LoadDefault() {
			// Every ramp type found by reflection becomes a default, numbered by discovery order.
			var ramps = Utilities.GetEnumerableOfType<ColorRamp>(null).ToList();
			int i = 0;

			m_colorramps.Clear();
			foreach (var r in ramps) {
				r.ID = i++;
				m_colorramps.Add(r);
			}
		}
        #endregion
    }
}
