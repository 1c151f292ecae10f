/*
 * Calls the keyword lookup SOAP methods of the service that ServiceFixture starts, and checks the
 * lists returned against the seed documents that fixture writes. Lookup builds the request body
 * from Demo, the words, the mode, the limit and the sort code, while Keywords, Field, Strings and
 * Unzip come from the statically imported Soap.
 */
using System.Linq;
using System.Xml.Linq;
using Xunit;
using static MongoDBWebService.Tests.Soap;

namespace MongoDBWebService.Tests
{
    // J2: keyword packages from the Mongo collection adword.keyword.
    [Collection("service")]
    public class KeywordLookupTests
    {
        readonly ServiceFixture svc;
        public KeywordLookupTests(ServiceFixture svc) { this.svc = svc; }

        XElement Lookup(string method, string[] words, int mode, int limit, int orderby)
        {
            return svc.Call(method, null, Demo + "<words>" + Strings(words) + "</words><mode>" + mode + "</mode><limit>"
                + limit + "</limit><orderby>" + orderby + "</orderby>");
        }

        // Documents holding both 鲜花 and 快递: 鲜花快递 (twice) and 快递鲜花蛋糕.
        [Theory]
        [InlineData(1, "pv", 2, new[] { 100, 20 })]
        [InlineData(2, "epv", 3, new[] { 80, 10, 5 })]
        [InlineData(3, "click", 2, new[] { 90, 50 })]
        [InlineData(4, "imp", 1, new[] { 3000 })]
        [InlineData(7, "pv", 5, new[] { 100, 20, 10 })]
        public void Mode1_AllWords_SortedDescendingAndLimited(int orderby, string field, int limit, int[] expected)
        {
            // Codes 1 to 4 sort by pv, epv, click and imp, and code 7 is expected to fall back to
            // pv; a limit of 5 against the three matching documents returns all three.
            var found = Keywords(Lookup("GetKeywordsByModeOrderLimit", new[] { "鲜花", "快递" }, 1, limit, orderby));
            Assert.Equal(expected, found.Select(k => int.Parse(Field(k, field))));
        }

        [Fact]
        public void Mode2_OneQueryPerWord_MergedInWordOrder_EachKeywordOnce()
        {
            // The limit applies to each word's query: 公司 finds only 快递公司, and 鲜花 finds its top two
            // by pv, 鲜花 (300) and 鲜花快递 (100).
            var found = Keywords(Lookup("GetKeywordsByModeOrderLimit", new[] { "公司", "鲜花" }, 2, 2, 1));
            Assert.Equal(new[] { "快递公司", "鲜花", "鲜花快递" }, found.Select(k => Field(k, "query")));
            // 鲜花快递 (pv 100) is found by both words' queries and is listed once
            found = Keywords(Lookup("GetKeywordsByModeOrderLimit", new[] { "鲜花", "快递" }, 2, 2, 1));
            Assert.Equal(new[] { "鲜花", "鲜花快递", "快递公司" }, found.Select(k => Field(k, "query")));
        }

        [Fact]
        public void OtherMode_GivesEmptyList()
        {
            XElement result = Lookup("GetKeywordsByModeOrderLimit", new[] { "鲜花" }, 3, 10, 1);
            // An unknown mode still answers with a result element, only an empty one.
            Assert.NotNull(result);
            Assert.Empty(Keywords(result));
        }

        [Fact]
        public void ADocumentThatCannotBeRead_IsLogged()
        {
            // 缺列 matches only the seed document without a click field, so nothing comes back and
            // the service's log line naming the missing element is awaited instead.
            Assert.Empty(Keywords(Lookup("GetKeywordsByModeOrderLimit", new[] { "缺列" }, 1, 10, 1)));
            Assert.True(svc.Logged(l => l.Contains("Element 'click' not found")));
        }

        [Fact]
        public void Zipped_ReadsBackAsTheList()
        {
            var list = Unzip(Lookup("GetZipKeywordsByModeOrderLimit", new[] { "鲜花", "快递" }, 1, 3, 3));
            // Sorted by click and limited to 3: 快递鲜花蛋糕 (90) comes ahead of the two 鲜花快递 rows (50
            // and 30), and its charge is 40.
            Assert.Equal(new[] { "快递鲜花蛋糕", "鲜花快递", "鲜花快递" }, list.Select(k => k.query));
            Assert.Equal(40.0, list[0].charge);
        }

        [Fact]
        public void V3_SignedInByPassword()
        {
            // Here the sign-in travels in the SOAP header as DemoHeader rather than in the body.
            XElement result = svc.Call("GetKeywordsByModeOrderLimitV3", DemoHeader,
                "<words>" + Strings("速递") + "</words><mode>1</mode><limit>10</limit><orderby>2</orderby>");
            Assert.Equal(new[] { "鲜花速递网" }, Keywords(result).Select(k => Field(k, "query")));
        }
    }
}
