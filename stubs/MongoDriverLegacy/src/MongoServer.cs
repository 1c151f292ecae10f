// Stand-in for the legacy MongoDB driver's MongoServer: one in-memory server per address in this
// process. At its first creation a server loads the JSON file named by the environment variable
// MONGO_STANDIN_SEED, if set: {"<database>": {"<collection>": [ {document}, ... ]}, ...} in MongoDB
// extended JSON, each document stored through MongoCollection.Insert.
using System;
using System.Collections.Generic;
using System.IO;
using MongoDB.Bson;

namespace MongoDB.Driver
{
    public enum MongoServerState
    {
        Disconnected,
        Connected,
        ConnectedToSubset
    }

    public class MongoServer
    {
        public const string SeedVariable = "MONGO_STANDIN_SEED";

        private static readonly Dictionary<string, MongoServer> _servers = new Dictionary<string, MongoServer>();
        private readonly Dictionary<string, MongoDatabase> _databases = new Dictionary<string, MongoDatabase>();
        private readonly string _address;

        private MongoServer(string address)
        {
            _address = address;
            State = MongoServerState.Disconnected;
        }

        public MongoServerState State { get; private set; }

        /// <summary>Same address (options after '?' aside) gives the same server, as the driver does.</summary>
        public static MongoServer Create(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString) || !connectionString.StartsWith("mongodb://"))
                throw new FormatException("Invalid connection string '" + connectionString + "'.");
            string address = connectionString.Substring("mongodb://".Length);
            int q = address.IndexOf('?');
            if (q >= 0) address = address.Substring(0, q);
            address = address.TrimEnd('/');
            lock (_servers)
            {
                MongoServer server;
                if (!_servers.TryGetValue(address, out server))
                {
                    server = new MongoServer(address);
                    _servers[address] = server;
                    server.LoadSeed(Environment.GetEnvironmentVariable(SeedVariable));
                }
                return server;
            }
        }

        /// <summary>
        /// No connection is opened here and nothing can fail; only State changes. The driver's
        /// Connect contacts the server and throws when none answers.
        /// </summary>
        public void Connect()
        {
            State = MongoServerState.Connected;
        }

        public MongoDatabase GetDatabase(string databaseName)
        {
            lock (_databases)
            {
                MongoDatabase db;
                if (!_databases.TryGetValue(databaseName, out db))
                {
                    db = new MongoDatabase();
                    _databases[databaseName] = db;
                }
                return db;
            }
        }

        /// <summary>
        /// The driver reads no seed file. Here, a seed variable that names a missing or malformed
        /// file makes the first Create for that address throw.
        /// </summary>
        private void LoadSeed(string file)
        {
            if (string.IsNullOrEmpty(file))
                return;
            BsonDocument seed = BsonDocument.Parse(File.ReadAllText(file));
            foreach (BsonElement dbElement in seed)
            {
                MongoDatabase db = GetDatabase(dbElement.Name);
                foreach (BsonElement colElement in dbElement.Value.AsBsonDocument)
                {
                    MongoCollection<BsonDocument> col = db.GetCollection(colElement.Name);
                    foreach (BsonValue doc in colElement.Value.AsBsonArray)
                        col.Insert(doc.AsBsonDocument);
                }
            }
        }
    }
}
