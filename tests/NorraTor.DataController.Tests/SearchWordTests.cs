/*
 * Checks that BaseSearchWord.GetAGSearchWord fills its table from Kudu when the signed-in account
 * has IsKudu set. KuduFixture seeds an Account row and three search-word rows for cid 7, and the
 * test asks for one month. The flag is reset in finally so the shared account object does not
 * carry it into later tests.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using NorraTor.Common;
using NorraTor.DataController.Report;
using NorraTor.Entity;
using Xunit;

namespace NorraTor.DataController.Tests
{
    [Collection("local db")]
    public class SearchWordTests : IClassFixture<KuduFixture>
    {
        public SearchWordTests() { LocalEnv.Init(); }

        [Fact]
        public void SearchWordReportComesFromKudu()
        {
            // Deleting cid 7 first makes the seed repeatable. Of the three word rows, two fall
            // inside the requested month and one lies before it.
            KuduFixture.Sql(
                "DELETE FROM AD_BASE.SearchWordCostAndRev WHERE cid=7; DELETE FROM AD_BASE.Account WHERE cid=7;" +
                "INSERT INTO AD_BASE.Account (cid,accid,accname,mediaid,channelid,deleteflag) VALUES (7,101,'bdacc',1,80,0);" +
                "INSERT INTO AD_BASE.SearchWordCostAndRev (cid,accid,src3,searchword,device,dateline,impression,click,cost,orev,rev1) VALUES " +
                "(7,101,'31','买鲜花',0,'2026-02-03',100,9,4.5,20,5),(7,101,'31','鲜花速递',0,'2026-02-04',50,3,1.5,0,0),(7,101,'31','旧词',0,'2025-12-01',5,1,0.5,0,0);");
            UserAccount account = UserInfoHelper.GetInstance().Account;
            account.IsKudu = true;
            account.AuthHeader.Token = "test-token";
            try
            {
                DataTable dt = new DataTable();
                // The table's columns are created by the caller; GetAGSearchWord only adds rows
                // into them.
                foreach (string c in new[] { "period", "media", "account", "plan", "unit", "keyword", "matchtype", "searchword", "orev" }) dt.Columns.Add(c);
                new BaseSearchWord { ProgressBar = new NorraTor.Controls.ProgressBar() }.GetAGSearchWord(dt, new List<TalneVan> { account.CurUserAccountInfo[0] }, new DateTime(2026, 2, 1), new DateTime(2026, 2, 28), "8");

                Assert.Equal(2, dt.Rows.Count); // only the words of the chosen days
                // The order of the returned rows is not asserted, so both words are sorted before
                // they are compared.
                Assert.Equal(new[] { "买鲜花", "鲜花速递" }, new[] { (string)dt.Rows[0]["searchword"], (string)dt.Rows[1]["searchword"] }.OrderBy(s => s));
                Assert.Equal("bdacc", dt.Rows[0]["account"]);
            }
            finally { account.IsKudu = false; }
        }
    }
}
