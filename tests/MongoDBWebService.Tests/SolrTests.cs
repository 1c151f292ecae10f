/*
 * Searches keywords through the service's Solr methods and checks the fields, order and count of
 * the BaiduSearchKeyword results. Search sends the Demo credentials with keyword, mode, limit and
 * orderby. The zipped and string variants take the same body.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using static MongoDBWebService.Tests.Soap;

namespace MongoDBWebService.Tests
{
    // J3: keyword search through Solr.
    [Collection("service")]
    public class SolrTests
    {
        readonly ServiceFixture svc;
        public SolrTests(ServiceFixture svc) { this.svc = svc; }

        XElement Search(string method, string keyword, int mode, int limit, int orderby)
        {
            return svc.Call(method, null, Demo + "<keyword>" + keyword + "</keyword><mode>" + mode + "</mode><limit>"
                + limit + "</limit><orderby>" + orderby + "</orderby>");
        }

        [Fact]
        public void Mode0_AnyTerm_ByEpv()
        {
            // Mode 0 matches any of the space-separated terms, so 鲜花 or 公司 gives three keywords,
            // in the order orderby 2 returns them.
            var found = Keywords(Search("GetSolrKeywordsByModeOrderLimit", "鲜花 公司", 0, 10, 2));
            Assert.Equal(new[] { "快递公司", "鲜花快递", "鲜花" }, found.Select(k => Field(k, "query")));
            XElement flowers = found[2];
            Assert.Equal("12", Field(flowers, "SRCID"));
            // dateline is parsed with its offset and compared in UTC, so the server's time zone
            // does not matter.
            Assert.Equal(new DateTime(2014, 1, 8, 0, 0, 0, DateTimeKind.Utc), DateTimeOffset.Parse(Field(flowers, "dateline")).UtcDateTime);
        }

        [Fact]
        public void OtherMode_AllTerms_Limited()
        {
            // Mode 1 needs every term, and limit 1 keeps just one result.
            var found = Keywords(Search("GetSolrKeywordsByModeOrderLimit", "鲜花 快递", 1, 1, 2));
            Assert.Equal(new[] { "鲜花快递" }, found.Select(k => Field(k, "query")));
        }

        [Fact]
        public void OrderOtherThanEpv_GivesNull()
        {
            // orderby 1 gives null even though 鲜花 has hits.
            Assert.Null(Search("GetSolrKeywordsByModeOrderLimit", "鲜花", 0, 10, 1));
        }

        [Fact]
        public void NoHit_GivesNull()
        {
            Assert.Null(Search("GetSolrKeywordsByModeOrderLimit", "蛋糕", 0, 10, 2));
        }

        [Fact]
        public void Zipped_ReadsBackAsTheList()
        {
            var list = Unzip(Search("GetSolrZipKeywordsByModeOrderLimit", "鲜花", 0, 10, 2));
            Assert.Equal(new[] { "鲜花快递", "鲜花" }, list.Select(k => k.query));
        }

        [Fact]
        public void Str_GivesSolrsJson()
        {
            // The Str variant returns Solr's raw JSON as text; numFound counts both keywords
            // containing 快递.
            JObject answer = JObject.Parse(Search("GetSolrKeywordsByOrderLimitStr", "快递", 0, 10, 2).Value);
            Assert.Equal(2, (int)answer["response"]["numFound"]);
        }
    }
}
