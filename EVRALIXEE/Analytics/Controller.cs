using System;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using Analytics.DataModels;
using EVRALIX.EFDC;
using MongoDB.Bson;

namespace Analytics
{
    /// <summary>
    /// Records the analytics of a run of the program: its session, the device, each simulation
    /// started and each model run. A record goes to the database, or to its collection's offline
    /// JSON file when the database can't be reached; the offline records are sent on when a later
    /// session finds the database.
    /// </summary>
    public class Controller
    {
        private static readonly Lazy<Controller> instance = new Lazy<Controller>(() => new Controller());
        public static Controller Instance { get { return instance.Value; } }

        private Session m_session;

        /// <summary>
        /// Options of the model's serialization; the same options give the same details and hash.
        /// </summary>
        public static JsonSerializerOptions ModelOptions = new JsonSerializerOptions
        {
            ReferenceHandler = ReferenceHandler.IgnoreCycles,
            NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals,
        };

        public Session Session { get { return m_session; } }

        public void StartSession(string version, string license, string key)
        {
            SendOffline();
            m_session = new Session()
            {
                Id = ObjectId.GenerateNewId(),
                Start = DateTime.UtcNow,
                Version = version,
                License = license,
                HardwareId = key,
                isEvralixUser = Session.CheckIsEvralixUser(license ?? "", key),
            };
            try
            {
                m_session.SetCountry();
            }
            catch (Exception)
            {
            }
            m_session.isInDatabase = Save("sessions", m_session.Id, m_session, Session.fileName);
        }

        public void AddDevice(string device)
        {
            var ev = new Event()
            {
                Id = ObjectId.GenerateNewId(),
                EventType = "device",
                Target = device,
                SessionId = m_session != null ? m_session.Id : ObjectId.Empty,
                Time = DateTime.UtcNow.ToString("o"),
            };
            ev.isInDatabase = Save("events", ev.Id, ev, Event.fileName);
        }

        /// <summary>
        /// Records a simulation of the model and watches the model's folder for the end of the
        /// run, which fills in its timings.
        /// </summary>
        public void AddSimulation(Simulation simulation, Model model)
        {
            var ee = EeModel.FromObject(model, ModelOptions);
            simulation.Id = ObjectId.GenerateNewId();
            simulation.CreatedAt = DateTime.UtcNow;
            simulation.Model = new BsonDocument { { "muid", ee.Muid }, { "hash", ee.Hash } };
            simulation.isInDatabase = Save("simulations", simulation.Id, simulation, Simulation.fileName);
            if (!string.IsNullOrEmpty(model.WorkPath) && System.IO.Directory.Exists(model.WorkPath))
            {
                simulation.WatchOutput(model.WorkPath);
            }
        }

        /// <summary>
        /// Records the model unless a model with the same muid and hash is already recorded, in
        /// the database or in the offline file.
        /// </summary>
        public void AddModel(Model model)
        {
            var ee = EeModel.FromObject(model, ModelOptions);
            if (ee.findInDatabase() || EeModel.ListFromFile().Any(x => x.Muid == ee.Muid && x.Hash == ee.Hash))
            {
                ee.isInDatabase = true;
                return;
            }
            ee.isInDatabase = Save("models", ee.Id, ee, EeModel.fileName);
        }

        /// <summary>
        /// Ends the session: its end time is written over the record made at the start.
        /// </summary>
        public void Close()
        {
            if (m_session == null) { return; }
            m_session.End = DateTime.UtcNow;
            m_session.isInDatabase = Save("sessions", m_session.Id, m_session, Session.fileName);
        }

        private static bool Save(string collection, ObjectId id, object record, string fileName)
        {
            if (Database.Instance.UpsertRecord(collection, id, record)) { return true; }
            Offline.Json.writeToFile(fileName, record.ToBsonDocument(record.GetType()));
            return false;
        }

        /// <summary>
        /// Sends the offline records to the database; a file is removed once all its records are
        /// stored.
        /// </summary>
        private static void SendOffline()
        {
            Send("sessions", Session.fileName, Session.ListFromFile().Select(x => Tuple.Create(x.Id, (object)x)));
            Send("events", Event.fileName, Event.ListFromFile().Select(x => Tuple.Create(x.Id, (object)x)));
            Send("simulations", Simulation.fileName, Simulation.ListFromFile().Select(x => Tuple.Create(x.Id, (object)x)));
            Send("models", EeModel.fileName, EeModel.ListFromFile().Select(x => Tuple.Create(x.Id, (object)x)));
        }

        private static void Send(string collection, string fileName, System.Collections.Generic.IEnumerable<Tuple<ObjectId, object>> records)
        {
            var list = records.ToList();
            if (list.Count > 0 && list.All(x => Database.Instance.UpsertRecord(collection, x.Item1, x.Item2)))
            {
                System.IO.File.Delete(fileName);
            }
        }
    }
}
