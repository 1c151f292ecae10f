/*
 * Checks translation between each engine's own codes and the engine-independent ones. It covers
 * error codes to messages, status codes in both directions, status codes to text, match types and
 * quality reasons. Service builds a CLService for an engine number with fixed credentials; the
 * APIInfo services are created directly.
 */
using SEAPICommons.API.baiduV3;
using SEAPICommons.API.google;
using SEAPICommons.API.qihoo;
using SEAPICommons.API.shenma;
using SEAPICommons.API.sogou;
using SEAPICommons.common;
using Xunit;

namespace SEAPICommons.Tests
{
    /// <summary>The engine-independent jobs (J14): error code, status, match type and quality reason, through CLService and the APIInfo services.</summary>
    // the services read their addresses once: with the stand-in's fixture, before any service is made
    [Collection("AdApi")]
    public class TranslationTests
    {
        private static CLService Service(int se)
        {
            return new CLService(new SEAuthHeader { Se = se, User = "u", Password = "p", Token = "t" });
        }

        [Fact]
        public void ErrorCodeBecomesTheEngineMessage()
        {
            Assert.Equal("系统错误", Service(1).GetErrorMessge("800"));
            Assert.Equal("计划ID不存在", Service(10).GetErrorMessge("30101"));
            Assert.Equal("用户Id不存在", Service(3).GetErrorMessge("1"));
        }

        [Fact]
        public void UnknownErrorCodeIsNamed()
        {
            // A code with no entry gives a message with the code in parentheses, not an empty
            // string or an exception.
            Assert.Equal("未知错误(123456)", Service(1).GetErrorMessge("123456"));
        }

        [Fact]
        public void StatusTranslatesBothWays()
        {
            CLService baidu = Service(1);
            Assert.Equal(2, baidu.GetAGStatus(44));
            Assert.Equal(44, baidu.GetSEStatus(2));
            // An engine status with no mapping gives -1. The se 3 case shows each engine has its
            // own table.
            Assert.Equal(-1, baidu.GetAGStatus(56));
            Assert.Equal(0, Service(3).GetAGStatus(35));
        }

        [Fact]
        public void StatusCodeBecomesText()
        {
            ShenmaAPIInfoService shenma = new ShenmaAPIInfoService();
            Assert.Equal("审核中", shenma.GetKeywordStatus("1"));
            Assert.Equal("推广中", shenma.GetSublinkStatus("3"));
            // An unknown status code gives an empty string here, unlike an unknown error code
            // above.
            Assert.Equal(string.Empty, shenma.GetKeywordStatus("99"));
        }

        [Fact]
        public void MatchTypeTranslatesPerEngine()
        {
            // For se 3, match type and phrase type join into one string, and -1 means no phrase
            // type. For example, match type 2 gives "PHRASE-2".
            Assert.Equal("PHRASE-2", Service(3).GetAGMatchType(2, -1));
            Assert.Equal("短语-核心包含", Service(3).TransMatchType_CN("PHRASE-2"));

            int phraseType;
            // Parsing goes the other way: "PHRASE-3" gives match type 2, with phrase type 3 in the
            // out parameter.
            Assert.Equal(2, new BaiduV3APIInfoService().GetSEMatchType("PHRASE-3", out phraseType));
            Assert.Equal(3, phraseType);

            GoogleAPIInfoService google = new GoogleAPIInfoService();
            // A round trip: parsing "Exact" and then formatting the result gives the upper-case
            // form.
            int seType = google.GetSEMatchType("Exact", out phraseType);
            Assert.Equal("EXACT", google.GetAGMatchType(seType, phraseType));
        }

        [Fact]
        public void QihooAbroadIsBroadMatch()
        {
            int phraseType;
            Assert.Equal(2, new QihooAPIInfoService().GetSEMatchType("ABROAD", out phraseType));
        }

        [Fact]
        public void QualityReasonDependsOnQualityAndCode()
        {
            BaiduV3APIInfoService baidu = new BaiduV3APIInfoService();
            // With the second argument fixed at "2", changing the first from "0" to "1" changes
            // the reason. The mobile lookup of ("0", "4") gives an empty string.
            Assert.Equal("未进行加 V 认证，建议改善", baidu.GetPCQualityReason("0", "2"));
            Assert.Equal("物料质量待提升，可参考细分维度诊断", baidu.GetPCQualityReason("1", "2"));
            Assert.Equal(string.Empty, baidu.GetMobileQualityReason("0", "4"));
        }
    }
}
