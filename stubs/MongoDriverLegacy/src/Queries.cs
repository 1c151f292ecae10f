// Stand-in for the legacy MongoDB driver's query and sort types (IMongoQuery, QueryDocument,
// IMongoSortBy) and the evaluation of the query operators 019 uses against in-memory documents:
// equality (an array field matches when it holds the value), $all, $in.
using System;
using System.Linq;
using MongoDB.Bson;

namespace MongoDB.Driver
{
    public interface IMongoQuery
    {
        BsonDocument ToBsonDocument();
    }

    public interface IMongoSortBy
    {
        BsonDocument ToBsonDocument();
    }

    public class QueryDocument : BsonDocument, IMongoQuery
    {
        public QueryDocument() { }

        BsonDocument IMongoQuery.ToBsonDocument()
        {
            return this;
        }
    }

    internal static class QueryMatcher
    {
        internal static BsonValue GetField(BsonDocument doc, string dottedName)
        {
            BsonValue current = doc;
            foreach (string part in dottedName.Split('.'))
            {
                // A dotted name that reaches an array gives null here, so the condition fails.
                // MongoDB instead looks into each embedded document of the array, or takes an
                // element for a numeric part such as "a.0".
                if (!current.IsBsonDocument) return null;
                BsonValue next;
                if (!current.AsBsonDocument.TryGetValue(part, out next)) return null;
                current = next;
            }
            return current;
        }

        internal static bool Matches(BsonDocument doc, BsonDocument query)
        {
            foreach (BsonElement condition in query)
            {
                BsonValue field = GetField(doc, condition.Name);
                BsonValue expected = condition.Value;
                bool isOperatorDocument = expected.IsBsonDocument
                    && expected.AsBsonDocument.ElementCount > 0
                    && expected.AsBsonDocument.Names.All(n => n.StartsWith("$"));
                if (isOperatorDocument)
                {
                    foreach (BsonElement op in expected.AsBsonDocument)
                    {
                        if (!MatchOperator(field, op.Name, op.Value)) return false;
                    }
                }
                else if (!EqualsOrContains(field, expected))
                {
                    return false;
                }
            }
            return true;
        }

        private static bool EqualsOrContains(BsonValue field, BsonValue expected)
        {
            if (field == null) return expected.IsBsonNull;
            if (field.Equals(expected)) return true;
            return field.IsBsonArray && field.AsBsonArray.Any(v => v.Equals(expected));
        }

        private static bool MatchOperator(BsonValue field, string op, BsonValue arg)
        {
            switch (op)
            {
                case "$all":
                    return arg.AsBsonArray.All(v => EqualsOrContains(field, v));
                case "$in":
                    return arg.AsBsonArray.Any(v => EqualsOrContains(field, v));
                default:
                    // Only $all and $in are evaluated here, and any other operator throws. MongoDB
                    // also evaluates operators such as $gt, $ne and $exists.
                    throw new NotSupportedException("Query operator " + op + " is not supported by this stand-in.");
            }
        }
    }
}
