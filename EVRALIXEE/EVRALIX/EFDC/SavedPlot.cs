/*
 * Describes one saved plot: a name, a data-file reference, a plot type, a time value and a used
 * flag, plus image, export and prefix strings. A plot is built by id or copied from another one.
 * ReadSavePlot fills it from an INI section whose name is the given section name joined to the
 * index by an underscore, so "Plots" with index 3 reads section "Plots_3".
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace EVRALIX.EFDC
{
    public class SavedPlot
    {

        protected Model m_model = null;

        private int m_ID = 0;
        private string m_Name;
        private bool m_used = false;
        private string m_FileData;

        public string FileImage;
        public string FileExport;
        public string Prefix;

        private Double m_time = 0.0f;

        public SavedPlotType Type;

        /// <summary>
        /// Leaves Name and FileData null and ID at 0. A call to new SavedPlot() with no argument
        /// binds here, not to the optional-parameter constructor below.
        /// </summary>
        public SavedPlot()
        {
            FileImage = "";
            FileExport = "";
            Prefix = "";
        }

        public SavedPlot(int id = 0)
        {
            FileImage = "";
            FileExport = "";
            Prefix = "";

            ID = id;
            // Display names are one-based, so id 0 gives "Saved Plot 1".
            Name = "Saved Plot " + (id + 1).ToString();
        }

        /// <summary>
        /// Copies every property except Prefix, which stays empty.
        /// </summary>
        public SavedPlot(SavedPlot plot)
        {
            FileImage = "";
            FileExport = "";
            Prefix = "";

            ID = plot.ID;
            Name = plot.Name;
            FileData = plot.FileData;
            IsUsed = plot.IsUsed;
            Time = plot.Time;
            FileImage = plot.FileImage;
            FileExport = plot.FileExport;
            Type = plot.Type;
        }

        public void ReadSavePlot(Model model, IniFile fi, string Section, int index)
        {
            string value;
            Dictionary<string, string> ssL = new Dictionary<string, string>();
            ssL = fi.ReadSection(Section + "_" + index.ToString());
            // If the section is empty or missing, nothing changes, including ID.
            if (ssL.Count > 0)
            {
                ID = index;
                ssL.TryGetValue("Name", out value);
                if (value != null) Name = value;
                ssL.TryGetValue("FileData", out value);
                if (value != null) FileData = value;
                ssL.TryGetValue("Type", out value);
                // Each key overrides the current value only when it is present. Time and IsUsed
                // pass their current values to the parse helpers, while Type passes 0.
                if (value != null) Type = (SavedPlotType)Utilities.ParseInt(ssL["Type"], 0, "");
                ssL.TryGetValue("Time", out value);
                if (value != null) Time = Utilities.ParseDbl(ssL["Time"], Time, "");
                ssL.TryGetValue("IsUsed", out value);
                if (value != null) IsUsed = Utilities.ParseBool(ssL["IsUsed"], IsUsed, "");
            }
            ssL = null;
            fi = null;
        }
        public override String ToString()
        {
            return Name;
        }

        #region "Properties"

        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public bool IsUsed
        {
            get { return m_used; }
            set { m_used = value; }
        }

        public string FileData
        {
            get { return m_FileData; }
            set { m_FileData = value; }
        }

        public Double Time
        {
            get { return m_time; }
            set { m_time = value; }
        }

        #endregion
    }
}
