/*
 * Records usage sessions of the program in a local SQLite database and later uploads them to a
 * server. Init sets the reporting flag and prepares a database copy for the product version.
 * InsertSession opens a session row and keeps its id in shared static state. InsertParameters,
 * InsertLog and InsertCode attach rows to that id until UpdateSession stamps the end time and
 * clears it. SyncData2Server walks every stored session, sends it with its parameters and log rows
 * through ServerLogs, and deletes what the server accepted. While a sync runs, the shared flag
 * makes the write helper return 0 without touching the database.
 */
using System;
using System.IO;
using System.Data.SQLite;
using System.Linq;
using System.Xml;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net.NetworkInformation;
using System.Web;

namespace EVRALIX
{
    public partial class TrackLogs
    {
        public static int Interval = 120;

        /// <summary>
        /// Written into the PRODTYPE column of each new session row.
        /// </summary>
        protected static string m_producttype = "DYE";

        /// <summary>
        /// Set by ConstructDataSource; every connection, including the sync's, opens with this
        /// string, so Init must run before any database call.
        /// </summary>
        protected static string m_connectionstring;

        /// <summary>
        /// Id of the current session row; 0 means no open session, and the parameter, log and code
        /// inserts do nothing while it is 0.
        /// </summary>
        protected static int m_sessionId = 0;

        /// <summary>
        /// True only while SyncData2Server runs; ExecuteSQLCommand checks it and skips its write.
        /// </summary>
        protected static bool m_syncingdata = false;

        /// <summary>
        /// Checked first by every public write and by the sync; ConstructDataSource switches it off
        /// when no working database file exists.
        /// </summary>
        protected static bool m_reportusage = false;

        public static int SessionId
        {
            get
            {
                return m_sessionId;
            }
        }

        public static void Init(string prodName, string prodVersion, bool reportUsage)
        {
            m_reportusage = reportUsage;
            // Name and version are joined into one folder name, so "Tool" and "2.1" give "Tool2.1"
            // and each version gets its own database copy.
            ConstructDataSource(prodName + prodVersion);
        }

        public static void InsertSession(string email, string model_name, int cellcounts, int rows, int cols, int kc, int IGRIDV, int isEVRALIXModel, int GVC, int ISEDINT)
        {
            if (!m_reportusage)
                return;
            m_sessionId = 0;
            // Email and model name are bound as @p0 and @p1, while the numbers, the two equal
            // timestamps and the product type are formatted into the text. Asking for the id
            // returns the new row id, or 0 on any failure, which leaves the session closed.
            m_sessionId = ExecuteSQLCommand(string.Format("INSERT INTO TB_LOGS_SESSIONS (EMAIL, MODEL_NAME, CELLCOUNTS, ROWS, COLS, KC, IGRIDV, ISDSIMODEL, GVC, ISEDINT, BEGINTIME, ENDTIME, PRODTYPE, SYNC) VALUES (@p0, @p1, {2}, {3}, {4}, {5},{6},{7},{8},{9}, '{10}', '{11}', '{12}', {13})",
                email, model_name, cellcounts, rows, cols, kc, IGRIDV, isEVRALIXModel, GVC, ISEDINT, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), m_producttype, 0), true, email, model_name);
        }

        public static void UpdateSession(bool isClose = false)
        {
            if (!m_reportusage)
                return;
            if (m_sessionId > 0)
            {
                var str = string.Format("UPDATE TB_LOGS_SESSIONS SET ENDTIME = '{0}' WHERE SESSION_ID = {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), m_sessionId);
                // With isClose the statement has no WHERE clause, so the end time is written to
                // every session row in the table, not only the current one.
                if (isClose)
                {
                    str = string.Format("UPDATE TB_LOGS_SESSIONS SET ENDTIME = '{0}'", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                ExecuteSQLCommand(str);
                // The session is now closed, so parameter, log and code calls are ignored until
                // InsertSession runs again.
                m_sessionId = 0;
            }
        }

        public static void InsertParameters(bool isSal, bool isTemp, bool isDye, bool isSSF, bool isSed, bool isTox, bool isWQ, bool isWave, bool isLPT)
        {
            if (!m_reportusage)
                return;
            if (m_sessionId != 0)
            {
                // Each flag is stored as 1 or 0 in one row tied to the current session.
                ExecuteSQLCommand(string.Format("INSERT INTO TB_LOGS_PARAMETERS (SESSION_ID, ISSAL, ISTEMP, ISDYE, ISSSF, ISSED, ISTOX, ISWQ, ISWAV, ISLPT) VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6},{7},{8}, {9})",
                    m_sessionId, isSal ? 1 : 0, isTemp ? 1 : 0, isDye ? 1 : 0, isSSF ? 1 : 0, isSed ? 1 : 0, isTox ? 1 : 0, isWQ ? 1 : 0, isWave ? 1 : 0, isLPT ? 1 : 0), false);
            }
        }

        public static void InsertLog(string logcontent)
        {
            if (!m_reportusage)
                return;
            if (m_sessionId != 0)
            {
                // The timestamp keeps milliseconds, and the log text is bound as @p0 rather than
                // formatted into the statement.
                ExecuteSQLCommand(string.Format("INSERT INTO TB_LOGS_DETAIL (SESSION_ID, ENDTIME,LOG) VALUES ({0},'{1}',@p0)",
                   m_sessionId, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")), false, logcontent);
            }
        }

        public static void InsertCode(int Code, string Value = "")
        {
            if (!m_reportusage)
                return;
            if (m_sessionId == 0)
                return;
            // The write runs on a pool thread; the session id is taken when InsertCode is
            // called, so the code row lands in the session that was current at that moment.
            var sessionId = m_sessionId;
            Task.Run(() =>
           {
               // A null Value is bound as an empty string.
               TrackLogs.ExecuteSQLCommand(string.Format("INSERT INTO TB_LOGS_CODE_DETAIL (SESSION_ID, ENDTIME,CODE,VALUE) VALUES ({0},'{1}',{2}, @p0)",
              sessionId, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), Code), false, Value ?? "");
           });
        }

        public static void SyncData2Server()
        {
            if (!m_reportusage)
                return;
            // Without a network nothing is sent and the local rows stay for a later call.
            if (!NetworkInterface.GetIsNetworkAvailable())
                return;
            try
            {
                // From here until the finally block, Insert and Update calls return without
                // writing, so rows made during a sync are not stored.
                m_syncingdata = true;
                var server = new ServerLogs();
                var cfg = new XmlDocument();
                using (var conn = new SQLiteConnection(TrackLogs.m_connectionstring))
                {
                    conn.Open();
                    var cmd1 = new SQLiteCommand("SELECT * FROM TB_LOGS_SESSIONS", conn);
                    var reader1 = cmd1.ExecuteReader();
                    while (reader1.Read())
                    {
                        var session_id = reader1["SESSION_ID"].ToString();
                        var email = reader1["EMAIL"].ToString();
                        var model_name = reader1["MODEL_NAME"].ToString();
                        var cellcount = Utilities.ParseInt(reader1["CELLCOUNTS"].ToString(), 0);
                        var rows = Utilities.ParseInt(reader1["ROWS"].ToString(), 0);
                        var cols = Utilities.ParseInt(reader1["COLS"].ToString(), 0);
                        var kc = Utilities.ParseInt(reader1["KC"].ToString(), 0);
                        var iGridV = Utilities.ParseInt(reader1["IGRIDV"].ToString(), 0);
                        var isEDINT = Utilities.ParseInt(reader1["ISEDINT"].ToString(), 0);
                        var isEVRALIXModel = Utilities.ParseInt(reader1["ISDSIMODEL"].ToString(), 0);
                        var gvc = Utilities.ParseInt(reader1["GVC"].ToString(), 0);
                        var proddate = Utilities.ParseTime(reader1["PRODDATE"].ToString(), DateTime.Now, "");
                        var begintime = Utilities.ParseTime(reader1["BEGINTIME"].ToString(), DateTime.Now, "");
                        var prodtype = reader1["PRODTYPE"].ToString();
                        // Track_Session returns the server's id for the session. Only a positive
                        // result lets this session's parameters and logs be sent and its local
                        // rows deleted; otherwise all of them are kept for the next sync.
                        var res = server.Track_Session(email, model_name, cellcount, rows, cols, kc, iGridV, proddate, begintime, isEDINT, prodtype, isEVRALIXModel, gvc);

                        if (res > 0)
                        {
                            var cmd2 = new SQLiteCommand(string.Format("SELECT * FROM TB_LOGS_PARAMETERS WHERE SESSION_ID ={0}", session_id), conn);
                            var reader2 = cmd2.ExecuteReader();
                            while (reader2.Read())
                            {
                                var ISSAL = Utilities.ParseInt(reader2["ISSAL"].ToString(), 0);
                                var ISTEMP = Utilities.ParseInt(reader2["ISTEMP"].ToString(), 0);
                                var ISDYE = Utilities.ParseInt(reader2["ISDYE"].ToString(), 0);
                                var ISSSF = Utilities.ParseInt(reader2["ISSSF"].ToString(), 0);
                                var ISSED = Utilities.ParseInt(reader2["ISSED"].ToString(), 0);
                                var ISTOX = Utilities.ParseInt(reader2["ISTOX"].ToString(), 0);
                                var ISWQ = Utilities.ParseInt(reader2["ISWQ"].ToString(), 0);
                                var ISWAV = Utilities.ParseInt(reader2["ISWAV"].ToString(), 0);
                                var ISLPT = Utilities.ParseInt(reader2["ISLPT"].ToString(), 0);
                                // Parameters are sent under the server id, not the local
                                // SESSION_ID.
                                server.Track_Parameters(res.ToString(), ISSAL, ISTEMP, ISDYE, ISSSF, ISSED, ISTOX, ISWQ, ISWAV, ISLPT);
                            }
                            var clear1 = new SQLiteCommand(string.Format("DELETE FROM TB_LOGS_PARAMETERS WHERE SESSION_ID ={0}", session_id), conn).ExecuteNonQuery();

                            var cmdDetail = new SQLiteCommand(string.Format("SELECT * FROM TB_LOGS_DETAIL WHERE SESSION_ID ={0}", session_id), conn);
                            var readerDetail = cmdDetail.ExecuteReader();
                            var index = 0;
                            var data = new Dictionary<string, string>();
                            var tempTime = DateTime.MinValue;
                            while (readerDetail.Read())
                            {
                                // The stored time uses the 24-hour "HH" pattern, so it parses back
                                // as the time it was written.
                                tempTime = DateTime.Parse(readerDetail["ENDTIME"].ToString());
                                var logContent = readerDetail["LOG"].ToString();
                                var code = readerDetail["CODE"].ToString();
                                index++;
                                // Each row becomes key l1, l2 and so on, with time, log text and
                                // code joined by "^~".
                                data.Add(string.Format("l{0}", index), $"{tempTime.ToString("yyyy-MM-dd hh:mm:ss.fff")}^~{logContent}^~{code}");
                                // Every 100 rows are sent as one batch; ExportLogs resets index to
                                // 0 and empties data through its ref arguments, so the next key is
                                // l1 again.
                                if (index == 100)
                                {
                                    ExportLogs(ref data, server, res, ref index, tempTime);
                                }

                            }

                            // Sends the remainder, so 250 rows give batches of 100, 100 and 50.
                            if (index > 0 && tempTime != DateTime.MinValue)
                            {
                                ExportLogs(ref data, server, res, ref index, tempTime);
                            }

                            // Detail rows, then the session row, are removed only after the
                            // uploads above returned without throwing.
                            var clear2 = new SQLiteCommand(string.Format("DELETE FROM TB_LOGS_DETAIL WHERE SESSION_ID ={0}", session_id), conn).ExecuteNonQuery();
                            var clear3 = new SQLiteCommand(string.Format("DELETE FROM TB_LOGS_SESSIONS WHERE SESSION_ID ={0}", session_id), conn).ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure stops the whole sync; sessions already processed stay deleted and
                // the rest stay stored.
                System.Console.WriteLine("Error:" + e.Message);
            }
            finally
            {
                // Writes resume whether or not the sync failed.
                m_syncingdata = false;
            }
        }

        /// <summary>
        /// Turns one batch of log rows into a URL-encoded form string and posts it as
        /// track_log_detail.
        /// </summary>
        private static void ExportLogs(ref Dictionary<string, string> data, ServerLogs server, int session_id, ref int index, DateTime endtime)
        {
            var cfg = new XmlDocument();
            // The three control fields are added after the log entries; index carries the batch's
            // entry count.
            data.Add("cc", server.AuthentizationCode);
            data.Add("session", session_id.ToString());
            data.Add("index", index.ToString());
            // Each pair is appended as &key=value with only the value encoded, so the result
            // starts with '&'; for example {l1: "a b"} plus the control fields gives
            // "&l1=a+b&cc=...&session=7&index=1".
            var str = data.Aggregate("", (current, next) => string.Format("{0}&{1}={2}", current, next.Key, HttpUtility.UrlEncode(next.Value)));
            server.GetResponse(cfg, str, "track_log_detail");
            index = 0;
            data.Clear();
        }

        private static void ConstructDataSource(string publishVer)
        {
            var basedb = Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data"), "evralix_fortran.db");
            // The working copy lives under the parent of the shared documents folder, in a
            // subfolder per product name and version.
            var workpath = Path.Combine(SharedDocumentsPath(), "BlueKenue_EVRALIX/U", publishVer);
            if (!Directory.Exists(workpath))
                Directory.CreateDirectory(workpath);
            var destinationdb = Path.Combine(workpath, "evralix_fortran.db");
            var info = new FileInfo(destinationdb);
            m_connectionstring = string.Format("Data Source={0};", destinationdb);

            //copy base to work
            if (File.Exists(basedb))
            {
                // The bundled database is copied only when no working copy exists or it is empty,
                // so stored rows survive restarts. Length is read only when the file already
                // existed, because the first test short-circuits.
                if (!File.Exists(destinationdb) || info.Length == 0)
                    File.Copy(basedb, destinationdb, true);
            }

            // Without a working database, reporting is switched off and every later call returns
            // early.
            if (m_reportusage && !File.Exists(destinationdb))
            {
                m_reportusage = false;
            }
        }

        private static int ExecuteSQLCommand(string sqlcmd, bool isRequireId = false, params object[] args)
        {
            try
            {
                // During a sync, writes are skipped and 0 is returned, so InsertSession then
                // stores 0 as its id.
                if (m_syncingdata)
                    return 0;
                using (var conn = new SQLiteConnection(TrackLogs.m_connectionstring))
                {
                    conn.Open();
                    var cmd = new SQLiteCommand(sqlcmd, conn);
                    for (var i = 0; i < args.Length; i++)
                        cmd.Parameters.AddWithValue("@p" + i, args[i]);
                    cmd.ExecuteNonQuery();
                    if (isRequireId)
                    {
                        cmd.Parameters.Clear();
                        // last_insert_rowid is tracked per connection in SQLite, so it must be
                        // read on this same open connection; the value comes back as a long and is
                        // narrowed to int.
                        cmd.CommandText = "select last_insert_rowid()";
                        return (int)(long)cmd.ExecuteScalar();
                    }
                    return 0;
                }
            }
            catch (Exception e)
            {
                // Any database failure is reported and comes back as 0, which InsertSession stores
                // as the session id; the later "!= 0" checks then skip parameters, logs and codes.
                System.Console.WriteLine("Error:" + e.Message);
                return 0;
            }
        }

        private static string SharedDocumentsPath()
        {
            string executing = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
            DirectoryInfo info = new DirectoryInfo(executing);
            // Returns the parent of the common documents folder, not the folder itself.
            return info.Parent.FullName;
        }
    }
}
