/*
 * Creates a plan, a unit and a keyword on the ad-API server that AdApiEnv starts, downloads the
 * account through IAccountTreeData.DownLoad and loads the four levels into the local cache. Then
 * it checks that the single keyword row carries the server's names and ids. For Shenma (media 15)
 * the four strings DownLoad returns go straight to the loaders. For Baidu (media 1) they are
 * addresses of gzip files, which the test fetches and unpacks into one folder that every loader
 * receives.
 */
using System;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using NorraTor.DataController.AccData;
using NorraTor.Interface;
using NorraTor.RENTETIX;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using SEAPICommons.common.Entity.baidu;
using Xunit;

namespace NorraTor.DataController.Tests
{
    /// <summary>One account's structure downloaded from the ad-API stand-in into the local cache.</summary>
    [Collection("local db")]
    public class AccountDownloadTests
    {
        /// <summary>
        /// Starts the ad-API server and its settings on the first call in the process; later calls
        /// return at once.
        /// </summary>
        public AccountDownloadTests() { AdApiEnv.Init(); }

        [Fact]
        public void ShenmaAccountIsDownloadedIntoTheCache()
        {
            CLService console = new CLService(AGAPICache.GetAPIPro(15, AdApiEnv.ShenmaUser).Authheader);
            // For Shenma, AddPlan's Obj is an SEPlan array whose first element carries the plan id
            // the server assigned.
            long plan = ((SEPlan[])console.AddPlan(new[] { new SEPlan { PlanName = "sm plan, one", PlanNameSpecified = true, Budget = 80, BudgetSpecified = true } }).Obj)[0].PlanId;
            long unit = ((SEUnit[])console.AddUnit(new[] { new SEUnit { PlanId = plan, UnitName = "sm unit", UnitNameSpecified = true, MaxPrice = 1.2f, MaxPriceSpecified = true } }).Obj)[0].UnitId;
            console.AddKeyword(new[] { new SEKeyword { UnitId = unit, Keyword = "shenma flowers", Price = 1.5f, PriceSpecified = true, MatchType = "EXACT", MatchTypeSpecified = true } });

            // the client's install folder holds BatchData\local, where 022 keeps Shenma's zip
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "BatchData", "local"));
            // Media 15 selects the Shenma implementation of the account tree.
            IAccountTreeData acc = AccDataFactory.GetInstance().CreateAccountTreeData(15, false);
            acc.AccName = AdApiEnv.ShenmaUser;
            string[] files = null;
            string err = string.Empty;
            DateTime now = DateTime.Now;
            // On failure err comes back filled and becomes the assert message.
            Assert.True(acc.DownLoad(ref files, ref err, AdApiEnv.ShenmaUser, now, null), err);

            // The account's old rows are deleted first, so the single-row check below cannot pick
            // up earlier runs.
            AccTreeData.DeleteAccnameAllRowsData(15, AdApiEnv.ShenmaUser);
            // The entries of files, in order, feed the plan, unit, keyword and creative loaders.
            acc.PlanDataToDataBase(now, AdApiEnv.ShenmaUser, files[0]);
            acc.UnitDataToDataBase(now, AdApiEnv.ShenmaUser, files[1]);
            acc.KeywordDataToDataBase(now, AdApiEnv.ShenmaUser, files[2]);
            acc.CreativeDataToDataBase(now, AdApiEnv.ShenmaUser, files[3]);
            acc.ClearCache();

            DataTable kws = AccTreeData.DBToKeywordByAccount(15, AdApiEnv.ShenmaUser);
            AccTreeData.CloseDB();
            DataRow kw = kws.Rows.Cast<DataRow>().Single();
            Assert.Equal("shenma flowers", kw["des3"]);
            // The src1 and src2 columns hold the plan and unit ids, and both sides are compared as
            // text.
            Assert.Equal(plan.ToString(), kw["src1"].ToString());
            Assert.Equal(unit.ToString(), kw["src2"].ToString());
        }

        [Fact]
        public void BaiduAccountIsDownloadedIntoTheCache()
        {
            CLService console = new CLService(AGAPICache.GetAPIPro(1, AdApiEnv.BaiduUser).Authheader);
            // For Baidu the plan id is read from Ivalue rather than from Obj.
            long plan = console.AddPlan(new[] { new SEPlan { PlanName = "bd-dl-plan", PlanNameSpecified = true, Budget = 90, BudgetSpecified = true } }).Ivalue;
            long unit = ((SEUnit[])console.AddUnit(new[] { new SEUnit { PlanId = plan, UnitName = "bd-dl-unit", UnitNameSpecified = true, MaxPrice = 2, MaxPriceSpecified = true } }).Obj)[0].UnitId;
            console.AddKeyword(new[] { new SEKeyword { UnitId = unit, Keyword = "baidu flowers", Price = 1.5f, PriceSpecified = true, MatchType = "EXACT", MatchTypeSpecified = true } });

            IAccountTreeData acc = AccDataFactory.GetInstance().CreateAccountTreeData(1, false);
            acc.AccName = AdApiEnv.BaiduUser;
            string[] urls = null;
            string err = string.Empty;
            DateTime now = DateTime.Now;
            // The new plan's id is passed as the plan set to download, and urls comes back with
            // one address per level.
            Assert.True(acc.DownLoad(ref urls, ref err, AdApiEnv.BaiduUser, now, new[] { plan }), err);

            // the files fetched and unpacked under the names the loaders look for (as 012's download does)
            string dir = Path.Combine(LocalEnv.Dir, "baidu_dl");
            Directory.CreateDirectory(dir);
            // One kind name per entry of urls, in the same order as the loaders below.
            string[] kinds = { "计划", "单元", "关键词", "创意" };
            for (int i = 0; i < kinds.Length; i++)
                using (GZipStream gz = new GZipStream(new MemoryStream(new WebClient().DownloadData(urls[i])), CompressionMode.Decompress))
                using (FileStream f = File.Create(Path.Combine(dir, NorraTor.Common.Function.GetReportFileName(AdApiEnv.BaiduUser, kinds[i], now.ToString("yyyyMMddHHmmss")))))
                    gz.CopyTo(f);

            AccTreeData.DeleteAccnameAllRowsData(1, AdApiEnv.BaiduUser);
            // Baidu's loaders are given the folder, not a file.
            acc.PlanDataToDataBase(now, AdApiEnv.BaiduUser, dir);
            acc.UnitDataToDataBase(now, AdApiEnv.BaiduUser, dir);
            acc.KeywordDataToDataBase(now, AdApiEnv.BaiduUser, dir);
            acc.CreativeDataToDataBase(now, AdApiEnv.BaiduUser, dir);
            acc.ClearCache();

            DataTable kws = AccTreeData.DBToKeywordByAccount(1, AdApiEnv.BaiduUser);
            AccTreeData.CloseDB();
            DataRow kw = kws.Rows.Cast<DataRow>().Single();
            Assert.Equal("baidu flowers", kw["des3"]);
            Assert.Equal(plan.ToString(), kw["src1"].ToString());
            Assert.Equal(unit.ToString(), kw["src2"].ToString());
        }
    }
}
