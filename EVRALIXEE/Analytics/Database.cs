using System;
using System.Configuration;
using MongoDB.Bson;
using MongoDB.Driver;

namespace Analytics
{
    /// <summary>
    /// The analytics database. The server comes from the setting "AnalyticsDatabase", by default a
    /// MongoDB on this machine. Once a call fails the database counts as unreachable for the rest
    /// of the run, and the records go to the offline files.
    /// </summary>
    public class Database
    {
        private static readonly Lazy<Database> instance = new Lazy<Database>(() => new Database());
        public static Database Instance { get { return instance.Value; } }

        private readonly IMongoDatabase m_database;

        public bool IsAvailable { get; private set; } = true;

        private Database()
        {
            string url = ConfigurationManager.AppSettings["AnalyticsDatabase"] ?? "mongodb://localhost:27017";
            var settings = MongoClientSettings.FromConnectionString(url);
            settings.ServerSelectionTimeout = TimeSpan.FromSeconds(2);
            settings.ConnectTimeout = TimeSpan.FromSeconds(2);
            m_database = new MongoClient(settings).GetDatabase("analytics");
        }

        /// <summary>
        /// The first document of the collection that passes the filter; null when there is none
        /// or the database can't be reached.
        /// </summary>
        public T FindOne<T>(string collection, FilterDefinition<T> filter) where T : class
        {
            if (!IsAvailable) { return null; }
            try
            {
                return m_database.GetCollection<T>(collection).Find(filter).FirstOrDefault();
            }
            catch (Exception)
            {
                IsAvailable = false;
                return null;
            }
        }

        /// <summary>
        /// Inserts the record under id, or replaces the one stored there; false when the database
        /// can't be reached.
        /// </summary>
        public bool UpsertRecord(string collection, ObjectId id, object record)
        {
            if (!IsAvailable) { return false; }
            try
            {
                m_database.GetCollection<BsonDocument>(collection).ReplaceOne(
                    Builders<BsonDocument>.Filter.Eq("_id", id), record.ToBsonDocument(record.GetType()),
                    new ReplaceOptions { IsUpsert = true });
                return true;
            }
            catch (Exception)
            {
                IsAvailable = false;
                return false;
            }
        }
    }
}
