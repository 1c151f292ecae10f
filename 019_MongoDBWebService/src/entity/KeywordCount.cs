using MongoDB.Bson;

namespace MongoDBWebService.entity
{
    /// <summary>
    /// Cached number of keyword documents holding one word (collection keywordcount). type and
    /// usetime only describe the lookup for the log: "F" counted now, "S" read from the cache.
    /// </summary>
    public class KeywordCount
    {
        public string keyword = null;
        public int count = 0;
        public string type = null;
        public string usetime = null;

        /// <summary>The stored form: {keyword, count}, as GetKeywordCount reads it back.</summary>
        public BsonDocument ToBson()
        {
            BsonDocument target = new BsonDocument();
            target.Add("keyword", keyword);
            target.Add("count", count);
            return target;
        }
    }
}
