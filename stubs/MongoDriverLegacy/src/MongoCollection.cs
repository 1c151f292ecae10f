// Stand-in for the legacy MongoDB driver's MongoCollection and MongoCollection<T>: documents kept
// in memory, queries evaluated here (see QueryMatcher).
using System.Collections.Generic;
using System.Linq;
using MongoDB.Bson;

namespace MongoDB.Driver
{
    /// <summary>
    /// Documents live in this object's list in process memory, and queries are matched here by
    /// QueryMatcher, whereas the driver's collection sends each operation to a MongoDB server.
    /// </summary>
    public abstract class MongoCollection
    {
        private readonly List<BsonDocument> _documents = new List<BsonDocument>();

        /// <summary>Stores a copy of the document, giving it an _id when it has none.</summary>
        public SafeModeResult Insert(BsonDocument document)
        {
            if (!document.Contains("_id"))
                document.InsertAt(0, new BsonElement("_id", ObjectId.GenerateNewId()));
            BsonDocument copy = (BsonDocument)document.DeepClone();
            lock (_documents)
            {
                _documents.Add(copy);
            }
            return new SafeModeResult();
        }

        public long Count(IMongoQuery query)
        {
            return Matching(query).Count;
        }

        internal List<BsonDocument> Matching(IMongoQuery query)
        {
            BsonDocument q = query == null ? new BsonDocument() : query.ToBsonDocument();
            lock (_documents)
            {
                return _documents.Where(d => QueryMatcher.Matches(d, q)).ToList();
            }
        }
    }

    public class MongoCollection<TDefaultDocument> : MongoCollection where TDefaultDocument : BsonDocument
    {
        internal MongoCollection() { }

        public MongoCursor<TDefaultDocument> Find(IMongoQuery query)
        {
            return new MongoCursor<TDefaultDocument>(this, query);
        }

        public TDefaultDocument FindOne(IMongoQuery query)
        {
            return Find(query).SetLimit(1).FirstOrDefault();
        }
    }

    /// <summary>
    /// This result is empty, whereas the driver's SafeModeResult is a command result that carries
    /// the server's answer to the write.
    /// </summary>
    public class SafeModeResult
    {
        internal SafeModeResult() { }
    }
}
