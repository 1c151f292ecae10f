// Stand-in for the legacy MongoDB driver's MongoDatabase: named in-memory collections.
using System.Collections.Generic;
using MongoDB.Bson;

namespace MongoDB.Driver
{
    public class MongoDatabase
    {
        /// <summary>
        /// Collections exist only in this object's memory, so nothing stored through them outlasts
        /// the process.
        /// </summary>
        private readonly Dictionary<string, MongoCollection<BsonDocument>> _collections = new Dictionary<string, MongoCollection<BsonDocument>>();

        internal MongoDatabase() { }

        public MongoCollection<BsonDocument> GetCollection(string collectionName)
        {
            lock (_collections)
            {
                MongoCollection<BsonDocument> col;
                if (!_collections.TryGetValue(collectionName, out col))
                {
                    col = new MongoCollection<BsonDocument>();
                    _collections[collectionName] = col;
                }
                return col;
            }
        }
    }
}
