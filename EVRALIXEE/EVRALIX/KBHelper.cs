/*
 * Maps knowledge-base article IDs to online and offline links. Initialize must run before either
 * lookup, since until then the dictionary is null and a lookup throws; calling it again rebuilds
 * the table. Unknown IDs give an empty string.
 */
using System.Collections.Generic;

namespace EVRALIX
{
    public class KBHelpItem
    {
        string _ID;
        string _KBOnlineURL;
        string _KBOfflineURL;
        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        public string KBOnlineURL
        {
            get { return _KBOnlineURL; }
            set { _KBOnlineURL = value; }
        }

        public string KBOfflineURL
        {
            get { return _KBOfflineURL; }
            set { _KBOfflineURL = value; }
        }
        /// <summary>
        /// ID is left unset here; the dictionary key carries the ID instead.
        /// </summary>
        public KBHelpItem(string KBOnlineURLVal, string KBOfflineURLVal)
        {
            _KBOnlineURL = KBOnlineURLVal;
            _KBOfflineURL = KBOfflineURLVal;
        }
    }

    public class KBHelper
    {
        private static Dictionary<string, KBHelpItem> _kbDictionary;
        public static void Initialize()
        {
            _kbDictionary = new Dictionary<string, KBHelpItem>();
            _kbDictionary.Add("KB1424425023", new KBHelpItem("https://kb.example/portal/en/kb/articles/weighing-method-overview-weighing-methods-dashboard", ""));
        }
        public static string KBOnlineURL(string ID)
        {
            // A null ID makes ContainsKey throw ArgumentNullException.
            if (_kbDictionary.ContainsKey(ID))
            {
                return _kbDictionary[ID].KBOnlineURL;
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the offline link for a known ID and an empty string otherwise.
        /// </summary>
        public static string KBOfflineURL(string ID)
        {
            if (_kbDictionary.ContainsKey(ID))
            {
                return _kbDictionary[ID].KBOfflineURL;
            }
            return string.Empty;
        }
    }
}
