using System.Linq;
using System.Xml.Linq;
using CustomerReportWebServiceV4.entity;
using CustomerReportWebServiceV4.operation;
using FennoRix.Entity;
using Xunit;

namespace CustomerReportWebServiceV4.Tests
{
    // A1-A3 behind the licence check: the AccountManager calls that AccountService makes.
    public class AccountTests : TestBase
    {
        const int Cid = 91001;

        public AccountTests(ServiceFixture f) : base(f)
        {
            f.Exec("DELETE FROM AD_BASE.Account WHERE cid IN (91001, 0)");
            f.Exec("DELETE FROM AD_BASE.AccountExtension WHERE cid=91001");
            f.Exec("DELETE FROM AD_BASE.OptSetting WHERE cid=91001");
        }

        [Fact]
        public void GetAllAccount_ReadsTheCustomersUndeletedAccountsWithTheirExtension()
        {
            F.Exec("INSERT INTO AD_BASE.Account (cid,accid,accname,token,mediaid,channelid,budget,deleteflag) VALUES (91001,2,'shop','tk',1,1,50,0),(91001,3,'old','tk',1,1,0,1)");
            F.Exec("INSERT INTO AD_BASE.AccountExtension (cid,accid,pwdquestion) VALUES (91001,2,'pet')");

            var accounts = new AccountManager().GetAllAccount(Cid);

            Account a = Assert.Single(accounts);
            Assert.Equal("shop", a.AccName);
            Assert.Equal(50f, a.Budget);
            Assert.Equal("pet", a.PwdQuestion);
        }

        [Fact]
        public void GetAGDefaultAccount_ReadsTheCrawlersAccountsOfCidZero()
        {
            F.Exec("INSERT INTO AD_BASE.Account (cid,accid,accname,mediaid,channelid,deleteflag) VALUES (0,7,'crawler',1,1,0),(91001,8,'customer',1,1,0)");

            var accounts = new AccountManager().GetAGDefaultAccount(1, 1);

            Assert.Equal(new[] { "crawler" }, accounts.Select(a => a.AccName).ToArray());
        }

        [Fact]
        public void AddAccountV2_InsertsTheAccountAndQueuesItsTask_ThenPauseReachesTheTaskManager()
        {
            Account acc = new Account { Cid = Cid, AccName = "newshop", Realaccname = "newshop", AccPass = "p", Token = "t", MediaId = 1, ChannelId = 1 };

            AccountListResponse added = new AccountManager().AddAccountV2(acc);

            Assert.Equal(1000, added.status);
            int accid = added.value[0].Accid;
            Assert.Equal("newshop", new AccountManager().GetAccount(accid, Cid).AccName);
            // AddTask queued the account's task in the stand-in, so the task manager finds it.
            Assert.Equal(1, new AccountManager().UpdateTaskStatus(Cid, accid, 1));
            Assert.Equal(Constants.UPDATE_ACCOUNT_SUCCESS, new AccountManager().DeleteAccountByAccid(Cid, accid));
            Assert.Empty(new AccountManager().GetAllAccount(Cid));
        }

        [Fact]
        public void AddAccountV2_AnExistingNameIsNotAddedTwice()
        {
            Account acc = new Account { Cid = Cid, AccName = "twice", Realaccname = "twice", MediaId = 1, ChannelId = 1 };
            new AccountManager().AddAccountV2(acc);

            AccountListResponse again = new AccountManager().AddAccountV2(new Account { Cid = Cid, AccName = "twice", Realaccname = "twice", MediaId = 1, ChannelId = 1 });

            Assert.NotEqual(1000, again.status);
            Assert.Single(new AccountManager().GetAllAccount(Cid));
        }

        [Fact]
        public void UpdateAccount_StoresTheMccClientId()
        {
            F.Exec("INSERT INTO AD_BASE.Account (cid,accid,accname,mediaid,channelid,deleteflag) VALUES (91001,4,'mcc',1,1,0)");

            Account acc = new Account { Cid = Cid, Accid = 4, MccClientId = "mcc-client-42", Budget = -1, Balance = -1, Pause = -1 };

            Assert.Equal(Constants.UPDATE_ACCOUNT_SUCCESS, new AccountManager().UpdateAccount(acc));
            Assert.Equal("mcc-client-42", new AccountManager().GetAccount(4, Cid).MccClientId);
        }

        [Fact]
        public void UpdateSearchAndAllianceAccount_PausingByAccidAlonePausesTheAllianceAccountToo()
        {
            F.Exec("INSERT INTO AD_BASE.Account (cid,accid,accname,mediaid,channelid,pause,deleteflag) VALUES (91001,2,'shop',1,1,0,0),(91001,3,'\u767e\u5ea6\u8054\u76df-shop',1,3,0,0)");

            AccountListResponse r = new AccountManager().UpdateSearchAndAllianceAccount(new Account { Cid = Cid, Accid = 2, Pause = 1, Budget = -1, Balance = -1 });

            Assert.Equal(1000, r.status);
            Assert.Equal(1, new AccountManager().GetAccount(3, Cid).Pause);
        }

        [Fact]
        public void UpdateTaskStatus_AnAccountWithoutTasksChangesNothing()
        {
            Assert.Equal(0, new AccountManager().UpdateTaskStatus(Cid, 424242, 1));
        }

        [Fact]
        public void GetAllAccount_ThroughTheHost_IsRefusedWithoutALicence()
        {
            F.Exec("INSERT INTO AD_BASE.Account (cid,accid,accname,mediaid,channelid,deleteflag) VALUES (1001,2,'shop',1,1,0)");
            try
            {
                // demo signs in at the user centre (cid 1001 listed) but holds no effective licence.
                XDocument d = F.Soap("AccountService.asmx", "GetAllAccount",
                    "<MySoapHeader xmlns=\"http://tempuri.org/\"><Username>demo</Username><Token>demo-token-0001</Token><ProductId>1</ProductId></MySoapHeader>",
                    "<cid>1001</cid>");

                XElement r = d.Descendants(T + "GetAllAccountResult").Single();
                Assert.Equal("1001", (string)r.Element(T + "status"));
                Assert.Equal("2001", (string)r.Descendants(T + "errorCode").Single());
                Assert.Empty(r.Descendants(T + "Account"));
            }
            finally
            {
                F.Exec("DELETE FROM AD_BASE.Account WHERE cid=1001");
            }
        }

        [Fact]
        public void GetAccountM_ThroughTheHost_ReadsTheAccountOfTheGivenCidAndAccid()
        {
            F.Exec("INSERT INTO AD_BASE.Account (cid,accid,accname,accpass,mediaid,channelid,deleteflag) VALUES (1001,2,'shop','p',1,1,0)");
            try
            {
                // demo may act on cid 1001 at the user centre, which is all that checkM asks.
                XDocument d = F.Soap("AccountService.asmx", "GetAccountM",
                    "<MySoapHeader xmlns=\"http://tempuri.org/\"><Username>demo</Username><Token>demo-token-0001</Token><ProductId>1</ProductId></MySoapHeader>",
                    "<cid>1001</cid><accid>2</accid>");

                XElement r = d.Descendants(T + "GetAccountMResult").Single();
                Assert.Equal("shop", (string)r.Descendants(T + "AccName").Single());
            }
            finally
            {
                F.Exec("DELETE FROM AD_BASE.Account WHERE cid=1001");
            }
        }

        [Fact]
        public void AddAccountN_ThroughTheHost_AnExistingNameIsReportedAsNotAdded()
        {
            F.Exec("INSERT INTO AD_BASE.Account (cid,accid,accname,realaccname,mediaid,channelid,deleteflag) VALUES (91001,2,'twice','twice',1,1,0)");

            XDocument d = F.Soap("AccountService.asmx", "AddAccountN",
                "<MySoapHeader xmlns=\"http://tempuri.org/\"><Username>sem</Username><Token>YOUR_SERVICE_TOKEN</Token><ProductId>1</ProductId></MySoapHeader>",
                "<account><Cid>91001</Cid><AccName>twice</AccName><Realaccname>twice</Realaccname><MediaId>1</MediaId><ChannelId>1</ChannelId></account>");

            XElement r = d.Descendants(T + "AddAccountNResult").Single();
            Assert.Equal("1001", (string)r.Element(T + "status"));
            Assert.Equal("5001", (string)r.Descendants(T + "errorCode").Single());
        }
    }
}
