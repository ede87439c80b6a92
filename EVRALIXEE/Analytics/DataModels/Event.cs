/*
 * Maps one logged event to a MongoDB document, storing each property under a snake_case BSON
 * element name, and rebuilds events from events.json in the user's local application data folder.
 * FromFile deserializes a single record from that file, and ListFromFile deserializes each entry
 * of an array read from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.IO;
using System.Net.Http;
using MongoDB.Driver;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using MongoDB.Bson.Serialization;
using MongoDB.Bson.IO;

namespace Analytics.DataModels
{
    [Serializable]
    public class Event
    {
        /*-----------------------Mongo Db Fields----------------------*/
        [BsonId]
        public ObjectId Id { get; set; }

        [BsonElement("event_type")]
        public string EventType { get; set; }

        [BsonElement("target")]
        public string Target { get; set; }

        [BsonElement("session_id")]
        public ObjectId SessionId { get; set; }

        /// <summary>
        /// The time is kept as a string, so it is neither parsed nor validated here.
        /// </summary>
        [BsonElement("time")]
        public string Time { get; set; }

        /// <summary>
        /// BsonIgnore keeps this flag out of serialized records.
        /// </summary>
        [BsonIgnore]
        public bool isInDatabase;

        /*-----------------------------------------------------------*/

        [BsonIgnore]
        public static bool fileExists
        {
            // The file is checked on each access, so the result is never cached.
            get { return (new FileInfo(fileName).Exists); }
        }

        /// <summary>
        /// fileExists, FromFile and ListFromFile all read this one static path, so reassigning it
        /// redirects all three.
        /// </summary>
        [BsonIgnore]
        public static string fileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"EVRALIX\logs\", "events.json");

        /// <summary>
        /// This method creates a new Event object from a JSON file path. 
        /// </summary>
        /// <returns>Event</returns>
        public static Event FromFile()
        {
            return BsonSerializer.Deserialize<Event>(Offline.Json.readFromFile(fileName));
        }

        /// <summary>
        /// This method creates a list of events from a JSON file path. 
        /// </summary>
        /// <returns>List<Event></returns>
        public static List<Event> ListFromFile()
        {
            var result = new List<Event>();
            var arr = Offline.Json.readListFromFile(fileName);
            // A null array from the reader becomes an empty list, so callers can iterate without a
            // null check.
            if (arr == null) { return new List<Event>(); }
            foreach (var item in arr)
            {
                result.Add(BsonSerializer.Deserialize<Event>(item));
            }
            return result;
        }
    }
}
