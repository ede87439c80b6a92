using EVRALIX.EFDC;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.Json;
using MongoDB.Bson;
using MongoDB.Bson.IO;
using MongoDB.Bson.Serialization;
using MongoDB.Bson.Serialization.Attributes;
using MongoDB.Driver;

namespace Analytics.DataModels
{
    /// <summary>
    /// One record per opened model; Details holds the whole serialized model, so a document is as
    /// large as the model's JSON.
    /// </summary>
    [Serializable]
    public class EeModel : IEquatable<EeModel>
    {
        /*-----------------------Mongo Db Fields----------------------*/
        [BsonIgnoreIfNull]
        [BsonId]
        public ObjectId Id { get; set; }

        [BsonElement("created")]
        public DateTime CreatedAt { get; set; }

        [BsonElement("cells")]
        public int Cells { get; set; }

        [BsonElement("layers")]
        public int Layers { get; set; }

        [BsonElement("rows")]
        public int Rows { get; set; }

        [BsonElement("columns")]
        public int Columns { get; set; }

        [BsonElement("startDate")]
        public DateTime StartDate { get; set; }

        [BsonElement("endDate")]
        public DateTime EndDate { get; set; }

        [BsonElement("isEvralixModel")]
        public bool isEvralixModel { get; set; }

        [BsonElement("details")]
        public BsonDocument Details { get; set; }

        [BsonElement("muid")]
        public string Muid { get; set; }

        [BsonElement("hash")]
        public string Hash { get; set; }

        /// <summary>
        /// Is the application running in a debugger?
        /// </summary>
        [BsonElement("isDebug")]
        public bool Debug => Debugger.IsAttached;

        [BsonIgnore]
        public bool isInDatabase { get; set; }

        /*------------------------------------------------------------*/

        [BsonIgnore]
        public static bool fileExists
        {
            // Checked on every read; nothing is cached.
            get { return (new FileInfo(fileName).Exists); }
        }

        [BsonIgnore]
        public static string fileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"EVRALIX\logs\", "models.json");

        /// <summary>
        /// Checks whether this model already exists in the database.
        /// </summary>
        /// <returns>bool</returns>
        public bool findInDatabase()
        {
            // With no Muid there is nothing to match on, so the lookup is skipped and the model is
            // treated as absent.
            if (Muid == null) { return false; }
            // A record matches only when both the muid and the stored "hash" field agree, so
            // the same dimensions with different details count as a different model.
            var muidFilter = Builders<BsonDocument>.Filter.Eq("muid", Muid);
            var detailFilter = Builders<BsonDocument>.Filter.Eq("hash", Hash);
            var docFilter = Builders<BsonDocument>.Filter.And(muidFilter, detailFilter);
            if (Database.Instance.FindOne<BsonDocument>("models", docFilter) == null) { return false; }
            return true;
        }

        /// <summary>
        /// Compares this model to another to see if its the same.
        /// </summary>
        /// <param name="other"></param>
        /// <returns>bool</returns>
        public bool Equals(EeModel other)
        {
            // compare muids if its a evralix model
            if (other.Muid != "" && Muid != "")
            {
                // Two non-empty Muids decide equality on their own; the grid sizes and Details
                // below are not compared.
                return other.Muid == Muid ? true : false;
            }
            // Reached when either Muid is the empty string; a null Muid is not "" and still takes
            // the Muid branch above.
            if (Cells != other.Cells) { return false; }
            if (Layers != other.Layers) { return false; }
            if (Columns != other.Columns) { return false; }
            if (Rows != other.Rows) { return false; }
            // Details must be set on this instance, since Equals is called on it.
            if (!Details.Equals(other.Details)) { return false; }
            return true;
        }

        /// <summary>
        /// This method creates a new mongo document of data from an EFDC Model object. 
        /// </summary>
        /// <param name="model"></param>
        /// <returns>EeModel</returns>
        /// <seealso cref="EFDC.Model"/>
        public static EeModel FromObject(Model model, JsonSerializerOptions options)
        {
            // The model is serialized once for Details and again for the hash; both calls use the
            // same options, so the hash matches the stored details.
            BsonDocument doc = BsonDocument.Parse(JsonSerializer.Serialize(model, options));
            string hash = Helpers.HashString(JsonSerializer.Serialize(model, options));
            EeModel ee = new EeModel()
            {
                Id = ObjectId.GenerateNewId(),
                Cells = model.Grid.Cells.Count,
                CreatedAt = DateTime.UtcNow,
                Rows = model.Grid.IC,
                Columns = model.Grid.JC,
                Layers = model.Grid.KC,
                StartDate = model.Timing.DateBegin,
                EndDate = model.Timing.DateEnd,
                isEvralixModel = model.isEvralixWebsiteModel(),
                Details = doc,
            };
            // Encode reads Layers, Cells, Rows and Columns, so it must run after the initializer
            // has set them.
            ee.Muid = ee.Encode();
            ee.Hash = hash;
            return ee;
        }

        /// <summary>
        /// This method creates an EE model object from a mongo document.
        /// </summary>
        /// <param name="muid"></param>
        /// <returns>EeModel</returns>
        public static EeModel FromDatabase(string muid, string hash)
        {
            var muidFilter = Builders<BsonDocument>.Filter.Eq("muid", muid);
            var detailFilter = Builders<BsonDocument>.Filter.Eq("hash", hash);
            var docFilter = Builders<BsonDocument>.Filter.And(muidFilter, detailFilter);
            var result = Database.Instance.FindOne<BsonDocument>("models", docFilter);
            if (result == null)
            {
                // A miss returns an empty EeModel rather than null, so callers cannot test for
                // null to detect "not found".
                return new EeModel();
            }
            return BsonSerializer.Deserialize<EeModel>(result);
        }

        /// <summary>
        /// This method creates a new EE model from a JSON file path. 
        /// </summary>
        /// <returns>EeModel</returns>
        public static EeModel FromFile()
        {
            return BsonSerializer.Deserialize<EeModel>(Offline.Json.readFromFile(fileName));
        }

        /// <summary>
        /// This method creates a list of ee models from a JSON file path. 
        /// </summary>
        /// <returns>List<EeModel></returns>
        public static List<EeModel> ListFromFile()
        {
            var result = new List<EeModel>();
            var arr = Offline.Json.readListFromFile(fileName);
            // A null list from the file yields an empty list, so callers can iterate without a
            // null check.
            if(arr == null) { return new List<EeModel>(); }
            foreach (var item in arr)
            {
                result.Add(BsonSerializer.Deserialize<EeModel>(item));
            }
            return result; 
        }

        /// <summary>
        /// This method encodes the model's dimensions into an id.
        /// </summary>
        /// <returns>string</returns>
        public string Encode()
        {
            // The four numbers are joined with no separator, e.g. 5 layers, 120 cells, 10 rows, 12
            // columns give "51201012", so different dimensions can produce the same text and the
            // same Muid.
            return Helpers.EncodeString(string.Format("{0}{1}{2}{3}", Layers, Cells, Rows, Columns));
        }
    }
}
