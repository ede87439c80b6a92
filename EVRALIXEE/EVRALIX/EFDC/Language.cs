namespace EVRALIX.EFDC
{
    /// <summary>
    /// The program's interface texts by key (menu items, messages and captions). The text table
    /// is missing from the project, so, as with the other missing string resources, each text is
    /// its own key.
    /// </summary>
    public static class Language
    {
        public static string GetMsg(string key)
        {
            return key;
        }

        public static class Msg
        {
            public static readonly string cap_delete = "cap_delete";
            public static readonly string cap_spread = "cap_spread";
            public static readonly string msg_bc_del = "msg_bc_del";
            public static readonly string msg_bc_line_del = "msg_bc_line_del";
            public static readonly string msg_set_spread = "msg_set_spread";
            public static readonly string msg_set_spread_success = "msg_set_spread_success";
        }

        public static class Menu
        {
            public static readonly string mnu_bc_flow = "mnu_bc_flow";
            public static readonly string mnu_bc_jet = "mnu_bc_jet";
            public static readonly string mnu_bc_level = "mnu_bc_level";
            public static readonly string mnu_bc_name = "mnu_bc_name";
            public static readonly string mnu_bc_struct = "mnu_bc_struct";
            public static readonly string mnu_bc_wr = "mnu_bc_wr";
            public static readonly string mnu_spreadcheck = "mnu_spreadcheck";
        }
    }
}
