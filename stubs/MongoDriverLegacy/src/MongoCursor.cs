// Stand-in for the legacy MongoDB driver's MongoCursor<T>: sort, skip and limit applied when it is
// enumerated or sized.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MongoDB.Bson;

namespace MongoDB.Driver
{
    public class MongoCursor<TDocument> : IEnumerable<TDocument> where TDocument : BsonDocument
    {
        private readonly MongoCollection _collection;
        private readonly IMongoQuery _query;
        private int _skip;
        private int _limit;
        private IMongoSortBy _sortBy;

        internal MongoCursor(MongoCollection collection, IMongoQuery query)
        {
            _collection = collection;
            _query = query;
        }

        public MongoCursor<TDocument> SetSkip(int skip)
        {
            _skip = skip;
            return this;
        }

        /// <summary>0 means no limit; a negative limit is taken as its absolute value, as the server does.</summary>
        public MongoCursor<TDocument> SetLimit(int limit)
        {
            _limit = limit;
            return this;
        }

        public MongoCursor<TDocument> SetSortOrder(IMongoSortBy sortBy)
        {
            _sortBy = sortBy;
            return this;
        }

        /// <summary>Number of documents this cursor gives, with skip and limit applied.</summary>
        public int Size()
        {
            return Run().Count;
        }

        private List<BsonDocument> Run()
        {
            IEnumerable<BsonDocument> docs = _collection.Matching(_query);
            if (_sortBy != null)
            {
                BsonDocument sort = _sortBy.ToBsonDocument();
                List<BsonDocument> list = docs.ToList();
                // stable sort by each key in turn, last key first
                foreach (BsonElement key in sort.Reverse())
                {
                    string name = key.Name;
                    bool descending = key.Value.ToInt32() < 0;
                    list = descending
                        ? list.OrderByDescending(d => QueryMatcher.GetField(d, name) ?? BsonNull.Value).ToList()
                        : list.OrderBy(d => QueryMatcher.GetField(d, name) ?? BsonNull.Value).ToList();
                }
                docs = list;
            }
            if (_skip > 0) docs = docs.Skip(_skip);
            int limit = System.Math.Abs(_limit);
            if (limit > 0) docs = docs.Take(limit);
            return docs.Select(d => (BsonDocument)d.DeepClone()).ToList();
        }

        public IEnumerator<TDocument> GetEnumerator()
        {
            return Run().Cast<TDocument>().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
