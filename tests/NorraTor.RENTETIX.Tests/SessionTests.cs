/*
 * Opens ad-API sessions from a signed-in account list without any server and checks what batch
 * operations do with rows that fail local checks. xUnit builds a new class instance per test, so
 * the constructor resets the shared account list and the session cache before every test; the
 * first GetAPIPro for an account then creates the session and later calls return it from the
 * cache. Rejected rows get the ignore result and a message, and the call's returned OperateInfo
 * gathers warnings and error counts.
 */
using System.Collections.Generic;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.RENTETIX;
using NorraTor.RENTETIX.Operate;
using Xunit;

namespace NorraTor.RENTETIX.Tests
{
    /// <summary>
    /// Sessions that open without an ad-API server: a Google account carries its own developer
    /// token, and AGAPI.GetAccountInfo grants Google its quota locally.
    /// </summary>
    public class SessionTests
    {
        /// <summary>
        /// Account 8 uses channel 16 and carries no tokens; it is there so the cache's channel
        /// filter can be seen rejecting it.
        /// </summary>
        public SessionTests()
        {
            UserInfoHelper.GetInstance().Account.CurUserAccountInfo = new List<TalneVan>
            {
                new TalneVan { Accid = 7, Accname = "GAcc", MediaId = 2, ChannelId = 1, ChannelTypeId = 1, Token = "tok", DeveloperToken = "dev", ClientID = "123-456" },
                new TalneVan { Accid = 8, Accname = "OtherChannel", MediaId = 2, ChannelId = 16, ChannelTypeId = 1 }
            };
            // GetAPIPro reads MediaList before anything fills it: the program must call this once
            // Const.REGNAME is set (NorraTor: every media).
            AGAPICache.InitMediaList();
            // Empties the session cache so the first GetAPIPro in a test really opens a session.
            AGAPICache.ClearAPIsCache();
        }

        [Fact]
        public void SessionOpensOnceAndIsReusedFromTheCache()
        {
            string msg = string.Empty;
            AGAPI api = AGAPICache.GetAPIPro(2, "GAcc", ref msg);
            Assert.NotNull(api);
            Assert.Equal(2, api.SE);
            Assert.Equal("dev", api.Authheader.DeveloperToken);
            Assert.Same(api, AGAPICache.GetAPIPro(2, "GAcc"));
            // The name is matched after trimming and ignoring case: " gacc " finds GAcc's id 7.
            Assert.Equal(7, AGAPICache.GetAccID(2, " gacc "));
        }

        [Fact]
        public void UnknownOrUnselectedAccountsGetTheCodesMessage()
        {
            string msg = string.Empty;
            // The placeholder text for an unselected account fails validation with its own
            // message.
            Assert.False(AGAPICache.AccountValidate(2, "请选择账户", ref msg));
            Assert.Equal("请选择帐户！", msg);

            msg = string.Empty;
            // Channel 16 is not one of the search channels that the cache keeps.
            Assert.Null(AGAPICache.GetAPIPro(2, "OtherChannel", ref msg));
            Assert.StartsWith("填写的账户不在您AG系统链接的账户列表里", msg);

            msg = string.Empty;
            // Media 99 is refused for batch operations even with a known account name.
            Assert.Null(AGAPICache.GetAPIPro(99, "GAcc", ref msg));
            Assert.Equal("暂不支持该媒体批量操作", msg);
        }

        [Fact]
        public void PlanRowWithEmptyNameIsRejected()
        {
            // LineNum is zero-based: 4 here shows as row 5 in the aggregated warning.
            PlanInfo row = new PlanInfo { MediaID = 2, AccName = "GAcc", Name = "", Budget = "10", LineNum = 4 };
            OperateInfo result = new PlanOperate().AddPlan(new List<OperateInfo> { row });
            Assert.Equal("忽略", row.OperateResult);
            Assert.Equal("计划不能为空，", row.OperateMsg);
            Assert.Contains("【警告】计划不能为空，【行号】：5", result.OperateMsg);
        }

        [Fact]
        public void KeywordRowWithBadMatchTypeAndUrlIsRejected()
        {
            KeyWordInfo row = new KeyWordInfo { MediaID = 2, AccName = "GAcc", PlanName = "p", UnitName = "u", Name = "kw", Price = "1.5", MatchType = "模糊", URL = "www.example.com", LineNum = 0 };
            new KeywordOperate().AddKeyword(new List<OperateInfo> { row }, true, true);
            Assert.Equal("忽略", row.OperateResult);
            // Both failures are joined into one message, match type first, then the URL scheme
            // check.
            Assert.Equal("匹配方式格式不正确，输入的PC端的URL需以http:// or https://开始", row.OperateMsg);
        }

        [Fact]
        public void NegativeWordRowWithoutWordIsRejected()
        {
            NegativeInfo row = new NegativeInfo { MediaID = 2, AccName = "GAcc", PlanName = "p", NegativeWord = "", LineNum = 2 };
            OperateInfo result = new NegativeOperate().UpdatePlan(new List<OperateInfo> { row }, true);
            Assert.Equal("忽略", row.OperateResult);
            Assert.Equal("否定词不能为空", row.OperateMsg);
            // The aggregate counts the rejected row as one error but leaves its own OperateResult
            // unset.
            Assert.Equal(1, result.ErrorNum);
            Assert.Null(result.OperateResult);
        }
    }
}
