// Stand-in for the legacy MongoDB driver's MongoDB.Driver.Builders: Query.EQ, QueryConditionList
// (All, In), QueryComplete and SortBy/SortByBuilder, each building the query/sort document.
using MongoDB.Bson;

namespace MongoDB.Driver.Builders
{
    public abstract class BuilderBase
    {
        public abstract BsonDocument ToBsonDocument();
    }

    public class QueryComplete : BuilderBase, IMongoQuery
    {
        protected readonly BsonDocument document;

        public QueryComplete(BsonDocument document)
        {
            this.document = document;
        }

        public override BsonDocument ToBsonDocument()
        {
            return document;
        }
    }

    public class QueryConditionList : QueryComplete
    {
        private readonly BsonDocument conditions;

        public QueryConditionList(string name) : base(new BsonDocument())
        {
            conditions = new BsonDocument();
            document.Add(name, conditions);
        }

        public QueryConditionList All(BsonArray values)
        {
            conditions.Set("$all", values);
            return this;
        }

        public QueryConditionList In(params BsonValue[] values)
        {
            conditions.Set("$in", new BsonArray(values));
            return this;
        }
    }

    /// <summary>
    /// Only EQ is offered here, whereas the driver's Query also builds GT, LT, And, Or and other
    /// conditions.
    /// </summary>
    public static class Query
    {
        public static QueryComplete EQ(string name, BsonValue value)
        {
            return new QueryComplete(new BsonDocument(name, value));
        }
    }

    public class SortByBuilder : BuilderBase, IMongoSortBy
    {
        private readonly BsonDocument document = new BsonDocument();

        public SortByBuilder Descending(params string[] keys)
        {
            foreach (string key in keys) document.Set(key, -1);
            return this;
        }

        public override BsonDocument ToBsonDocument()
        {
            return document;
        }
    }

    public static class SortBy
    {
        public static SortByBuilder Descending(params string[] keys)
        {
            return new SortByBuilder().Descending(keys);
        }
    }
}
