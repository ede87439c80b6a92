using System.Collections.Generic;
using System.IO;
using System.Linq;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;

namespace Analytics.Offline
{
    /// <summary>
    /// The offline store of the analytics records: one JSON file per collection, holding an array
    /// of documents, used while the database can't be reached.
    /// </summary>
    public static class Json
    {
        public static BsonDocument readFromFile(string path)
        {
            return BsonDocument.Parse(File.ReadAllText(path));
        }

        /// <summary>
        /// The documents of the file's array, or null when the file does not exist.
        /// </summary>
        public static List<BsonDocument> readListFromFile(string path)
        {
            if (!File.Exists(path)) { return null; }
            return BsonSerializer.Deserialize<BsonArray>(File.ReadAllText(path)).Select(x => x.AsBsonDocument).ToList();
        }

        /// <summary>
        /// Writes the document into the file's array, in place of the one with the same _id.
        /// </summary>
        public static void writeToFile(string path, BsonDocument doc)
        {
            var list = readListFromFile(path) ?? new List<BsonDocument>();
            int index = list.FindIndex(x => x.Contains("_id") && x["_id"] == doc["_id"]);
            if (index < 0) { list.Add(doc); } else { list[index] = doc; }
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, new BsonArray(list).ToJson());
        }
    }
}
