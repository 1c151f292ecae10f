/*
 * Each test first asserts the failure value that a DataReader call returns. It then builds the
 * generated SOAP proxy for the same service on port 8018 and fills its header through Header from
 * the sign-in that ServiceFixture left in UserInfoHelper. Finally it hands the response to
 * AssertRefused. Tests in the "services" collection share one ServiceFixture and its database, so
 * a test that empties shared rows puts them back.
 */
using System.Collections.Generic;
using System.Linq;
using NorraTor.Common;
using NorraTor.Entity;
using Xunit;

namespace NorraTor.DDL.Tests
{
    // The jobs of 018 (accounts, keywords, creatives, revenue definitions, optimising groups):
    // DataReader -> 018's .asmx services in the host. The user centre grants no licence, so 018's
    // licence check refuses each call (status 1001, error 2001 INVALID_TOKEN_ERROR): the client gets
    // its failure value, and the same proxy shows the refusal it read.
    [Collection("services")]
    public class CustomerReportServiceTests
    {
        /// <summary>
        /// xUnit passes in the collection's shared ServiceFixture, so the hosts are running and the
        /// demo sign-in exists before any test here runs; the instance itself is not kept.
        /// </summary>
        public CustomerReportServiceTests(ServiceFixture fx) { }

        /// <summary>
        /// Each proxy namespace generates its own MySoapHeader type with no common base, so the
        /// header is handled as dynamic and Username, Token and ProductId are bound at run time. A
        /// header type lacking one of them throws RuntimeBinderException. The same object is
        /// returned so it can be assigned inline.
        /// </summary>
        static T Header<T>(T header) where T : class
        {
            dynamic h = header;
            h.Username = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
            h.Token = UserInfoHelper.GetInstance().Account.AuthHeader.Token;
            h.ProductId = UserInfoHelper.GetInstance().Account.AuthHeader.ProductID;
            return header;
        }

        /// <summary>
        /// A refusal means status 1001 and exactly one error with code 2001; an extra error code
        /// fails the array comparison.
        /// </summary>
        static void AssertRefused(int status, IEnumerable<int> errorCodes)
        {
            Assert.Equal(1001, status);
            Assert.Equal(new[] { 2001 }, errorCodes.ToArray());
        }

        [Fact]
        public void Accounts_AreRefusedWithoutALicence()
        {
            // When refused, DataReader's account list comes back empty, not null.
            Assert.Empty(new DataReader().GetAllAccount(1001));

            var proxy = new agAccountService.AccountService { Url = "http://127.0.0.1:8018/AccountService.asmx" };
            proxy.MySoapHeaderValue = Header(new agAccountService.MySoapHeader());
            var resp = proxy.GetAccountsFromKudu(1001, new[] { 1 }, new[] { 1 }, 0);
            AssertRefused(resp.status, resp.errors.Select(e => e.errorCode));
        }

        [Fact]
        public void Accounts_AreNullWhenTheServiceListsNoMedia()
        {
            // With the media table empty, the account list is null rather than empty. The finally
            // restores the single medium the fixture seeds, so later tests in the collection still
            // find one.
            OutsideServicesTests.Exec("DELETE FROM AD_MEDIA.Media");
            try { Assert.Null(new DataReader().GetAllAccount(1001)); }
            finally { OutsideServicesTests.Exec("INSERT INTO AD_MEDIA.Media (mediaid,medianame) VALUES (1,'百度')"); }
        }

        [Fact]
        public void KeywordsAndCreatives_AreRefusedWithoutALicence()
        {
            DataReader reader = new DataReader();
            // Keywords by plan and unit, keywords by ukey and creatives all come back null when
            // refused.
            Assert.Null(reader.GetKW(2, "plan", "unit"));
            Assert.Null(reader.GetKWInfoByUkey(new[] { "uk1" }));
            Assert.Null(reader.GetIdea(2, "plan", "unit"));

            var proxy = new keywordService.KeywordService { Url = "http://127.0.0.1:8018/KeywordService.asmx" };
            proxy.MySoapHeaderValue = Header(new keywordService.MySoapHeader());
            var resp = proxy.GetKeywordByUkey(new[] { "uk1" }, 1001);
            AssertRefused(resp.status, resp.errors.Select(e => e.errorCode));
        }

        [Fact]
        public void RevenueDefinitions_AreRefusedWithoutALicence()
        {
            // Refused revenue definitions come back as an empty list.
            Assert.Empty(new DataReader().GetCustomCols());

            var proxy = new revService.RevWebService { Url = "http://127.0.0.1:8018/RevWebService.asmx" };
            proxy.MySoapHeaderValue = Header(new revService.MySoapHeader());
            var resp = proxy.GetRevDef(1001);
            AssertRefused(resp.status, resp.errors.Select(e => e.errorCode));
        }

        [Fact]
        public void OptimisingGroups_AreRefusedWithoutALicence()
        {
            DataReader reader = new DataReader();
            Assert.Null(reader.GetAllOpt());
            // When refused, reading the groups gives null and adding one gives -1.
            Assert.Equal(-1, reader.AddOpt("group"));

            var proxy = new optService.OptService { Url = "http://127.0.0.1:8018/OptService.asmx" };
            proxy.MySoapHeaderValue = Header(new optService.MySoapHeader());
            var resp = proxy.GetAllOpt(1001);
            AssertRefused(resp.status, resp.errors.Select(e => e.errorCode));
        }
    }
}
