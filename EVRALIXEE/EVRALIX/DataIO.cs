namespace EVRALIX
{
    /// <summary>
    /// Key names and messages of the layer settings that OverlayLayer writes to and reads from its
    /// settings file.
    /// </summary>
    public static class DataIO
    {
        public const string KEY_SHOW = "Show";
        public const string KEY_NAME = "Name";
        public const string KEY_FILE = "File";
        public const string KEY_PROJECT = "Project";
        public const string KEY_COLOR_LINE = "LineColor";
        public const string KEY_WIDTH_LINE = "LineWidth";
        public const string KEY_SHOW_RIVER_MILE = "ShowRiverMile";
        public const string KEY_IS_CLOSED = "IsClosed";
        public const string KEY_SHOW_LEGEND = "ShowLegend";
        public const string KEY_COUNT = "Count";
        public const string KEY_READY_VBO = "ReadyVBO";
        public const string KEY_IS_OBJECT = "IsObject";
        public const string KEY_OBJECT_ID = "Object";
        public const string KEY_OBJECT_NUM = "ObjectCount";
        public const string KEY_SUBOBJ_NUM = "SubObjectCount";
        public const string KEY_RM_ID = "RiverMile";
        public const string KEY_POSITION = "Position";
        public const string KEY_SCALE = "Scale";
        public const string KEY_ROTATE = "Rotation";
        public const string KEY_COLOR = "Color";
        public const string KEY_USE_COLOR = "UseColor";
        public const string KEY_FILEPATH = "FilePath";
        public const string KEY_TIME = "Time";
        public const string KEY_USE_TIME = "UseTime";
        public const string KEY_VISIBLE = "Visible";
        public const string KEY_MISSING_LAYER = "Missing file of layer ";
        public const string TITLE_ERROR = "Error";
    }
}
