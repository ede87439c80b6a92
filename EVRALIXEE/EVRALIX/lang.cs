using System.Globalization;

namespace EVRALIX
{
    /// <summary>
    /// The program's interface texts: by number (get_lang_msg) and by name. The text table is
    /// missing from the project, so a numbered text stands as "str" and its number (as the other
    /// hidden-string stand-ins) and a named text as its own name (as the missing string resources).
    /// </summary>
    public static class lang
    {
        public static string get_lang_msg(int id)
        {
            return "str" + id.ToString(CultureInfo.InvariantCulture);
        }

        public static readonly string Calculate = "Calculate";
        public static readonly string Cancel = "Cancel";
        public static readonly string Chart_DateAxis = "Chart_DateAxis";
        public static readonly string frmFluxBalance_Count = "frmFluxBalance_Count";
        public static readonly string frmMassBalance_Text_CLAY = "frmMassBalance_Text_CLAY";
        public static readonly string frmMassBalance_Text_DYE = "frmMassBalance_Text_DYE";
        public static readonly string frmMassBalance_Text_FlowVolume = "frmMassBalance_Text_FlowVolume";
        public static readonly string frmMassBalance_Text_Salinity = "frmMassBalance_Text_Salinity";
        public static readonly string frmMassBalance_Text_SandSilt = "frmMassBalance_Text_SandSilt";
        public static readonly string frmMassBalance_Text_Temperature = "frmMassBalance_Text_Temperature";
        public static readonly string frmMassBalance_Text_Toxics = "frmMassBalance_Text_Toxics";
        public static readonly string frmMassBalance_Text_WaterQuality = "frmMassBalance_Text_WaterQuality";
        public static readonly string frmMassBalance_Title_Balance = "frmMassBalance_Title_Balance";
        public static readonly string TimeBalance_Count = "TimeBalance_Count";
        public static readonly string TimeBalance_Info_Cancel = "TimeBalance_Info_Cancel";
        public static readonly string TimeBalance_Info_Error = "TimeBalance_Info_Error";
        public static readonly string TimeBalance_Info_Finish = "TimeBalance_Info_Finish";
        public static readonly string tsC_Hydrodynamic_TimeBegin = "tsC_Hydrodynamic_TimeBegin";
        public static readonly string tsC_Hydrodynamic_TimeEnd = "tsC_Hydrodynamic_TimeEnd";
    }
}
