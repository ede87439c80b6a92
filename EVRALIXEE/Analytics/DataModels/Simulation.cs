using EVRALIX.EFDC;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;
using MongoDB.Bson.Serialization.Attributes;
using MongoDB.Driver;
using Sentry;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;

namespace Analytics.DataModels
{
    /// <summary>
    /// One simulation run; CpuTime and ElapsedTime are filled in later by OnDeleted, once the
    /// timing file can be read.
    /// </summary>
    [Serializable]
    public class Simulation
    {
        /*-----------------------Mongo Db Fields----------------------*/
        [BsonId]
        public ObjectId Id { get; set; }

        [BsonElement("created")]
        public DateTime CreatedAt { get; set; }

        [BsonElement("cores")]
        public int Cores { get; set; }

        [BsonElement("isMpi")]
        public bool Is_Mpi {get; set;}

        [BsonElement("domainCount")]
        public int DomainCount {get; set;}

        [BsonElement("efdcVersion")]
        public string EfdcVersion {get; set;}

        [BsonElement("cpuTime")]
        public decimal CpuTime { get; set; }

        [BsonElement("elapsedTime")]
        public decimal ElapsedTime { get; set; }
        
        [BsonElement("model")]
        public BsonDocument Model { get; set; }

        /// <summary>
        /// Is the application running in a debugger?
        /// </summary>
        [BsonElement("isDebug")]
        public bool Debug => Debugger.IsAttached;

        [BsonIgnore]
        public bool isInDatabase;

        // The watchers of runs not yet ended: the caller keeps no reference to the simulation.
        private static readonly List<FileSystemWatcher> runningWatchers = new List<FileSystemWatcher>();

        /*------------------------------------------------------------*/

        [BsonIgnore]
        public static bool fileExists
        {
            get { return (new FileInfo(fileName).Exists); }
        }

        [BsonIgnore]
        public static string fileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"EVRALIX\logs\", "simulations.json");

        /// <summary>
        /// This method watches for when the model finishes.
        /// </summary>
        /// <param name="dirPath"></param>
        public void WatchOutput(string dirPath)
        {
            // The watcher is held in runningWatchers until the end of its run, so it is not
            // collected before then. Its Deleted handler refers back to this instance.
            var watcher = new FileSystemWatcher(dirPath);
            lock (runningWatchers) runningWatchers.Add(watcher);
            watcher.NotifyFilter = NotifyFilters.Attributes | NotifyFilters.DirectoryName | NotifyFilters.FileName | NotifyFilters.LastAccess | NotifyFilters.LastWrite | NotifyFilters.Security;
            watcher.Deleted += OnDeleted;
            watcher.EnableRaisingEvents = true;
        }
        /// <summary>
        /// Function is called when the output directory is deleted (aka when the simulation ended).
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDeleted(object sender, FileSystemEventArgs e)
        {
            // Only deletions whose name contains "0run" are treated as the end of a run; every
            // other deletion is ignored.
            if(e.Name.Contains(@"0run"))
            {
                // The run has ended: its watcher, the sender, is no longer needed.
                var watcher = (FileSystemWatcher)sender;
                watcher.EnableRaisingEvents = false;
                lock (runningWatchers) runningWatchers.Remove(watcher);
                try
                {
                    // find the path to this simulations timing output and update the elapsed time
                    FileInfo fi = new FileInfo(e.FullPath);
                    // The timing file is looked up in the "#output" folder next to the deleted
                    // item, not inside it.
                    var timingFile = Path.Combine(fi.DirectoryName, @"#output\", "TIME.CSV");
                    if (File.Exists(timingFile))
                    {
                        // If several lines contain "ELAPSED TIME", the last one wins.
                        foreach(var line in File.ReadAllLines(timingFile))
                        {
                            var elems = line.Split(',');
                            if(elems[0].Contains("ELAPSED TIME"))
                            {
                                // A failed parse leaves the value at 0 without raising an error. A
                                // line with fewer than five fields throws
                                // IndexOutOfRangeException, which the catch below sends to Sentry.
                                Decimal.TryParse(elems[4], NumberStyles.Number, CultureInfo.InvariantCulture, out decimal cpu);
                                CpuTime = cpu;
                                Decimal.TryParse(elems[1], NumberStyles.Number, CultureInfo.InvariantCulture, out decimal time);
                                ElapsedTime = time;
                            }
                        }
                        // update this record in the database
                        isInDatabase = Database.Instance.UpsertRecord("simulations", Id, this);
                    }
                }
                catch (Exception ex)
                {
                    // Any error is reported and swallowed, because this runs on the watcher's
                    // thread where an unhandled exception would have no caller to catch it.
                    SentrySdk.CaptureException(ex);
                }
            }
        }

        /// <summary>
        /// This method creates a new simulation model from a JSON file path. 
        /// </summary>
        /// <returns>Simulation</returns>
        public static Simulation FromFile()
        {
            return BsonSerializer.Deserialize<Simulation>(Offline.Json.readFromFile(fileName));
        }

        /// <summary>
        /// This method creates a list of simulations from a JSON file path. 
        /// </summary>
        /// <returns>List<Simulation></returns>
        public static List<Simulation> ListFromFile()
        {
            var result = new List<Simulation>();
            var arr = Offline.Json.readListFromFile(fileName);
            if (arr == null) { return new List<Simulation>(); }
            foreach (var item in arr)
            {
                result.Add(BsonSerializer.Deserialize<Simulation>(item));
            }
            return result;
        }
    }
}
