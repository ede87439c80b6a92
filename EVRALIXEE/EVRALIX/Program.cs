using System;
using System.Windows.Forms;

namespace EVRALIX {
	static class Program {
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() {
			// Only sets up visual styles and text rendering; no form is ever run.
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
		}
	}
}
