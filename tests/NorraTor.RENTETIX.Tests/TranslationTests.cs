/*
 * Checks the static translations of MediaTool and MatchTypeService between engine codes and
 * display texts, which differ per media id. The assembly-level attribute turns off parallel runs
 * for every test in this assembly, since its tests share static state such as the session cache
 * and the signed-in account. Unknown media or texts give -1, an empty string, null or false rather
 * than an exception.
 */
using NorraTor.RENTETIX;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NorraTor.RENTETIX.Tests
{
    public class TranslationTests
    {
        [Fact]
        public void MediaToolTranslatesDeviceAndOsBothWays()
        {
            Assert.Equal(1, MediaTool.TransToCode(1, "移动设备优先", "devicepreference"));
            Assert.Equal("整合型", MediaTool.TransToDes(1, "devicepreference", 0));
            // Media 15 takes the comma-joined platform list exactly as written: "Android,iOS"
            // gives 3.
            Assert.Equal(3, MediaTool.TransToCode(15, "Android,iOS", "adplatformos"));
            Assert.Equal("android,其他", MediaTool.TransToSmDes(6, "adplatformos"));
        }

        [Fact]
        public void MediaToolGivesNoCodeForOtherMediaOrUnknownText()
        {
            Assert.Equal(-1, MediaTool.TransToCode(3, "移动设备优先", "devicepreference"));
            // With a space and different letter case, the same two platforms give no code.
            Assert.Equal(-1, MediaTool.TransToCode(15, "ios, android", "adplatformos"));
            Assert.Equal(string.Empty, MediaTool.TransToDes(10, "devicepreference", 0));
        }

        [Fact]
        public void RegionNamesBecomeEngineCodes()
        {
            // RegionConfig.xml (shipped by 002) beside the program: 北京 1, 上海 2 for Baidu.
            Assert.Equal(new[] { "1", "2" }, MediaTool.GetRegionTargets(1, "北京，上海、火星", null));
            // For media 3, the all-regions text maps to a single code.
            Assert.Equal(new[] { "0001" }, MediaTool.GetRegionTargets(3, "全部地域", null));
            // Keeping the account's own regions gives null rather than an empty array.
            Assert.Null(MediaTool.GetRegionTargets(1, "使用账户地域", null));
        }

        [Fact]
        public void MatchTypeServiceTranslatesAndChecksPerMedia()
        {
            Assert.Equal("智能匹配", MatchTypeService.TransMatchType_CN(1, "broad"));
            Assert.True(MatchTypeService.CheckMatchType(1, "短语"));
            // The check is per media: media 1 accepts one match-type text and refuses another.
            Assert.False(MatchTypeService.CheckMatchType(1, "模糊"));
        }

        [Fact]
        public void MatchTypeServiceFallsBackForMediaWithoutInfoService()
        {
            // No API info service for media 99: CLFunction names the match type, nothing passes the check.
            Assert.Equal("精确", MatchTypeService.TransMatchType_CN(99, "exact"));
            Assert.False(MatchTypeService.CheckMatchType(99, "精确"));
        }
    }
}
