/*
 * Checks the per-keyword totals method, HelloWorld, and the null answers given to refused
 * credentials. The totals calls sign in through a SOAP header, while the refused keyword call
 * sends the wrong password in the body's ah element.
 */
using System.Linq;
using System.Xml.Linq;
using Xunit;
using static MongoDBWebService.Tests.Soap;

namespace MongoDBWebService.Tests
{
    // J4 (per-keyword totals with CPC and CTR), HelloWorld, and callers the user centre refuses.
    [Collection("service")]
    public class TotalsTests
    {
        readonly ServiceFixture svc;
        public TotalsTests(ServiceFixture svc) { this.svc = svc; }

        [Fact]
        public void Totals_SumRows_CpcAndCtr_ZeroWithoutClicksOrImpressions()
        {
            XElement result = svc.Call("GetKeywordSUMInfoByName", DemoHeader, "<words>" + Strings("鲜花快递", "无人点击") + "</words>");
            // One KeywordCost comes back for each requested word, in request order.
            var costs = result.Elements(N("KeywordCost")).ToList();
            Assert.Equal(new[] { "鲜花快递", "无人点击" }, costs.Select(c => Field(c, "KeywordName")));
            XElement both = costs[0];
            Assert.Equal("120", Field(both, "Pv"));
            Assert.Equal("1600", Field(both, "Imp"));
            Assert.Equal("80", Field(both, "Click"));
            // Numbers are parsed with the invariant culture, so a decimal point is expected
            // whatever the machine's locale.
            Assert.Equal(40.0, double.Parse(Field(both, "Cost"), System.Globalization.CultureInfo.InvariantCulture));
            // Cpc is Cost over Click, 40 / 80 = 0.5, and Ctr is Click over Imp, 80 / 1600 = 0.05.
            Assert.Equal(0.5, double.Parse(Field(both, "Cpc"), System.Globalization.CultureInfo.InvariantCulture));
            Assert.Equal(0.05, double.Parse(Field(both, "Ctr"), System.Globalization.CultureInfo.InvariantCulture));
            // A keyword with no clicks or impressions gets 0 for both ratios instead of a division
            // by zero.
            Assert.Equal("0", Field(costs[1], "Cpc"));
            Assert.Equal("0", Field(costs[1], "Ctr"));
        }

        [Fact]
        public void HelloWorld_Answers()
        {
            Assert.Equal("Hello, Welcome to MongoDBWebService.WordsegmentationWebservice!", svc.Call("HelloWorld", null, "").Value);
        }

        [Fact]
        public void RefusedUser_GetsNull()
        {
            // A wrong password in the body gives a null answer, not a fault.
            Assert.Null(svc.Call("GetKeywordsByModeOrderLimit", null, Refused + "<words>" + Strings("鲜花") + "</words><mode>1</mode><limit>10</limit><orderby>1</orderby>"));
        }

        [Fact]
        public void RefusedUserV3_GetsNull()
        {
            // The header variant refuses the wrong password the same way.
            Assert.Null(svc.Call("GetKeywordSUMInfoByName", RefusedHeader, "<words>" + Strings("鲜花快递") + "</words>"));
        }
    }
}
