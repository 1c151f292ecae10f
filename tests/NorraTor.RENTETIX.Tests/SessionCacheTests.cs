/*
 * Checks how AGAPICache and AGAPI.SetAuthHead open engine sessions for the accounts AdApiFixture
 * provides. A session is opened once per engine number and account name, and later calls return it
 * from the cache. An account without its own token borrows an admin default account or, for se 3,
 * goes through an agent. A refused or unreachable account is reported through the ref message.
 * xUnit makes a new instance for each test, so the constructor calls fx.SignIn() before every
 * test.
 */
using System.Collections.Generic;
using System.Linq;
using NorraTor.Common;
using NorraTor.Entity;
using SEAPICommons.common;
using Xunit;

namespace NorraTor.RENTETIX.Tests
{
    /// <summary>Sessions per account against the ad-API stand-in.</summary>
    [Collection("AdApi")]
    public class SessionCacheTests
    {
        private readonly AdApiFixture fx;
        public SessionCacheTests(AdApiFixture fx) { this.fx = fx; fx.SignIn(); }

        [Theory]
        [InlineData(1, "baidu-user")]
        [InlineData(3, "sogou-user")]
        [InlineData(10, "qihoo-user")]
        public void SessionOpensAndIsReusedFromTheCache(int se, string name)
        {
            string msg = string.Empty;
            AGAPI api = AGAPICache.GetAPIPro(se, name, ref msg);
            Assert.Equal(string.Empty, msg);
            Assert.Equal(se, api.SE);
            // A positive AccLevelUserId shows the engine accepted the sign-in. The refused-account
            // test below expects 0 instead.
            Assert.True(api.AccLevelUserId > 0);
            // Assert.Same rather than Equal: the overload without a message must hand back the
            // very instance the first call cached.
            Assert.Same(api, AGAPICache.GetAPIPro(se, name));
        }

        [Fact]
        public void AccountWithoutTokenUsesTheAdminDefaultAccount()
        {
            AGAPI api = AGAPICache.GetAPIPro(1, "baidu-notoken");
            // The token is compared in encoded form, so it matches only if AdApiFixture.Encode
            // encodes the same way as the admin account's stored token. The user stays the
            // account's own name.
            Assert.Equal(AdApiFixture.Encode("admin-token"), api.Authheader.Token);
            Assert.Equal("baidu-notoken", api.Authheader.User);
        }

        [Fact]
        public void GoogleAccountWithoutDeveloperTokenOpensWhenNoAdminDefaultAccountIsListed()
        {
            // Replacing the admin list for media 2 with an empty list leaves SetAuthHead no
            // default account to borrow. The session is still set up, with a null DeveloperToken.
            UserInfoHelper.GetInstance().Account.SuperAccoutInfo[2] = new List<TalneVan>();
            AGAPI api = new AGAPI();
            api.SetAuthHead(new TalneVan { Accname = "google-user", MediaId = 2, ChannelId = 1, ChannelTypeId = 1 });
            Assert.Null(api.Authheader.DeveloperToken);
            Assert.Equal("google-user", api.Authheader.User);
        }

        [Fact]
        public void SogouAccountWithoutTokenGoesThroughTheAgent()
        {
            AGAPI api = AGAPICache.GetAPIPro(3, "sogou-managed");
            Assert.Equal("sogou-agent", api.Authheader.AgentUserName);
            Assert.True(api.AccLevelUserId > 0);
        }

        [Fact]
        public void SogouAgentKeyIsFetchedForEachSessionWithinTwoConnections()
        {
            // the client keeps .NET's default of two connections to a host
            System.Net.ServicePoint key = System.Net.ServicePointManager.FindServicePoint(new System.Uri(fx.KeyHost.Url));
            // With only two connections to the key host, three sessions in a row can all finish
            // only if each agent-key fetch gives its connection back. The limit is raised to 64 in
            // finally.
            key.ConnectionLimit = 2;
            try
            {
                TalneVan acc = UserInfoHelper.GetInstance().Account.CurUserAccountInfo.First(a => a.Accname == "sogou-managed");
                for (int i = 0; i < 3; i++)
                {
                    AGAPI api = new AGAPI();
                    api.SetAuthHead(acc);
                    Assert.Equal("sogou-agent", api.Authheader.AgentUserName);
                }
            }
            finally { key.ConnectionLimit = 64; }
        }

        [Fact]
        public void AccountRefusedByTheEngineIsKeptWithTheEnginesMessage()
        {
            string msg = string.Empty;
            AGAPI api = AGAPICache.GetAPIPro(1, "baidu-badtoken", ref msg);
            // The engine's refusal text, with the account name inside it, reaches the caller
            // unchanged. A session object is still returned, with AccLevelUserId left at 0.
            Assert.Equal("账户baidu-badtokentoken不合法", msg);
            Assert.Equal(0, api.AccLevelUserId);
        }

        [Fact]
        public void UnreachableAccountTriesTheAdminAccountsThenGivesUpUntilAskedAgain()
        {
            string host = BaseService.host_baidu;
            // Loopback port 1 refuses connections, so every sign-in attempt for se 1 fails. The
            // host is restored in finally, before the message is checked, so the retry below
            // reaches the engine again.
            BaseService.host_baidu = "http://127.0.0.1:1/baidu";
            string msg = string.Empty;
            try { Assert.Null(AGAPICache.GetAPIPro(1, "baidu-user", ref msg)); }
            finally { BaseService.host_baidu = host; }
            Assert.StartsWith("账户baidu-user不能使用！", msg);
            msg = string.Empty;
            // The second call succeeds with an empty message, so the failure was not cached as a
            // null session.
            Assert.NotNull(AGAPICache.GetAPIPro(1, "baidu-user", ref msg));
            Assert.Equal(string.Empty, msg);
        }
    }
}
