using EVRALIX;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;
using MongoDB.Bson.Serialization.Attributes;
using MongoDB.Driver;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Text.Json;

namespace Analytics.DataModels
{
    /// <summary>
    /// A user session; Country stays null until SetCountry succeeds, since nothing else assigns it.
    /// </summary>
    [Serializable]
    public class Session
    {
        /*-----------------------Mongo Db Fields----------------------*/
        [BsonIgnoreIfNull]
        [BsonId]
        public ObjectId Id { get; set; }

        [BsonElement("isEvralixUser")]
        public bool isEvralixUser { get; set; }

        [BsonElement("start")]
        public DateTime Start { get; set; }

        [BsonElement("end")]
        public DateTime End { get; set; }

        [BsonElement("version")]
        public string Version { get; set; }

        [BsonElement("license")]
        public string License { get; set; }

        [BsonElement("hardwareId")]
        public string HardwareId { get; set; }

        [BsonElement("country")]
        public string Country { get; set; }

        /// <summary>
        /// Is the application running in a debugger?
        /// </summary>
        [BsonElement("isDebug")]
        public bool Debug => Debugger.IsAttached;

        [BsonIgnore]
        public bool isInDatabase;

        /*-----------------------------------------------------------*/
        [BsonIgnore]
        public static bool fileExists
        {
            get { return (new FileInfo(fileName).Exists); }
        }

        private string country = "";

        [BsonIgnore]
        public static string fileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"EVRALIX\logs\", "sessions.json");

        /// <summary>
        /// Does nothing when the network is unavailable, leaving Country unchanged. The result of
        /// the request is cast to object and passed to ToString, so a null result throws
        /// NullReferenceException.
        /// </summary>
        public void SetCountry()
        {
            if(UtilHelpers.IsNetworkAvailable())
            {
                this.Country = UtilHelpers.ApiGetRequest("https://api.ipgeolocation.io/ipgeo?apiKey=YOUR_API_KEY", "country_name").ToString();
            }
        }

        /// <summary>
        /// This method creates a new Session object from a JSON file path. 
        /// </summary>
        /// <returns>Session</returns>
        public static Session FromFile()
        {
            return BsonSerializer.Deserialize<Session>(Offline.Json.readFromFile(fileName));
        }

        /// <summary>
        /// This method creates a list of sessions from a JSON file path. 
        /// </summary>
        /// <returns>List<Session></returns>
        public static List<Session> ListFromFile()
        {
            var result = new List<Session>();
            var arr = Offline.Json.readListFromFile(fileName);
            if (arr == null) { return new List<Session>(); }
            foreach (var item in arr)
            {
                result.Add(BsonSerializer.Deserialize<Session>(item));
            }
            return result;
        }

        /// <summary>
        /// This method checks if a user is a EVRALIX user based off their license and registration key.
        /// </summary>
        /// <param name="license"></param>
        /// <param name="key"></param>
        /// <returns>bool</returns>
        public static bool CheckIsEvralixUser(string license, string key)
        {
            // first check if the key matches a known key
            List<string> evralixKeys = new()
            {
                "REGISTRATION_KEY_1",
                "REGISTRATION_KEY_2",
                "REGISTRATION_KEY_3"
            };
            // A key found in the list is enough; the license is not checked.
            if(evralixKeys.Contains(key)) { return true; }

            // then check if the license is PMC
            if(license.Contains("PMC")) { return true; }

            // otherwise return false
            return false;
        }
    }
}
