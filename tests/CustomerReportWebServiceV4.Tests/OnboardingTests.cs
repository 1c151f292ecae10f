/*
 * Covers creating a customer through the customer-management SOAP client, the subscribe-account
 * task, and storing refresh tokens through AccountManager. Each run creates its customer under a
 * fresh random name, so earlier runs never collide with it.
 */
using System.Linq;
using CustomerReportWebServiceV4.entity;
using CustomerReportWebServiceV4.Headers;
using CustomerReportWebServiceV4.operation;
using FennoRix.Entity;
using Xunit;

namespace CustomerReportWebServiceV4.Tests
{
    // A4 and A5 behind the licence check: the customer service that the M-shell methods call (through
    // 018's proxy, to the stand-in), the subscribe-account task and the refresh tokens.
    public class OnboardingTests : TestBase
    {
        public OnboardingTests(ServiceFixture f) : base(f)
        {
        }

        [Fact]
        public void SubscribeAccountTask_ForANewCustomer_QueuesTheTasksAndAddsTheDefaultAdxAccount()
        {
            // Eight hex characters of a new GUID keep the name unique.
            string name = "subscribe-" + System.Guid.NewGuid().ToString("N").Substring(0, 8);
            var customers = WebServiceCreater.CreateCustomerMgrWebService("demo", "demo-token-0001", 1);
            var created = customers.CreateCustomerMV2(new CustomerMgrService.CreateCustomerMV1Request { customerInfoV1 = new CustomerMgrService.CustomerInfoV1 { cname = name } });
            Assert.Equal(Constants.ResponseStatus.SUCCESS, created.status);
            int cid = created.value.cid;
            Assert.Equal(cid, customers.GetCustomerByCustomerNameM(name).Value.cid);
            // Clears any accounts of the new customer so that the account list afterwards holds
            // only what this test and the task add.
            F.Exec("DELETE FROM AD_BASE.Account WHERE cid=@p0", cid);
            int accid = new AccountManager().AddAccountV2(new Account { Cid = cid, AccName = name, Realaccname = name, MediaId = 1, ChannelId = 1 }).value[0].Accid;

            Assert.True(new AccountManager().AddBaiduSubscribeAccountTask(cid, accid));

            // The task adds an account on the ADX channel alongside the one added above.
            Assert.Contains(new AccountManager().GetAllAccount(cid), a => a.ChannelId == Constants.ADX_CHANNEL_ID);
            F.Exec("DELETE FROM AD_BASE.Account WHERE cid=@p0", cid);
        }

        [Fact]
        public void RefreshToken_IsStoredReadAndReplaced()
        {
            F.Exec("DELETE FROM AD_BASE.BizAppToken WHERE cid=91003");
            AccountManager m = new AccountManager();

            Assert.Equal(Constants.ResponseStatus.SUCCESS, m.SetRefreshToken(new SetRefreshTokenRequest { cid = 91003, accName = "acc", clientId = "c1", refreshToken = "r1" }).status);
            Assert.Equal("r1", m.GetRefreshToken(91003, "acc", "c1").refreshToken);
            // Updating with a different clientId replaces the stored pair. Afterwards the old
            // clientId reads back as an empty string, not null.
            Assert.Equal(Constants.ResponseStatus.SUCCESS, m.UpdateRefreshToken(91003, "acc", "c2", "r2").status);

            Assert.Equal("r2", m.GetRefreshToken(91003, "acc", "c2").refreshToken);
            Assert.Equal("", m.GetRefreshToken(91003, "acc", "c1").refreshToken);
        }
    }
}
