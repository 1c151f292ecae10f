/*
 * Checks that the Sogou importer accepts keyword and creative exports that lack trailing columns.
 * Four GB2312 files are written into LocalEnv.Dir under names from Function.GetReportFileName,
 * built from the account, the kind and one shared timestamp. Each import is then given that folder
 * and the same time, not a file path. After ClearCache the single keyword and the single creative
 * are read back.
 */
using System;
using System.IO;
using System.Text;
using NorraTor.Common;
using NorraTor.DataController.AccData;
using NorraTor.Interface;
using Xunit;

namespace NorraTor.DataController.Tests
{
    [Collection("local db")]
    public class SogouCsvTests
    {
        public SogouCsvTests() { LocalEnv.Init(); }

        [Fact]
        public void SogouRowsWithoutTheTrailingColumnsAreStillImported()
        {
            // the report file names carry the signed-in user
            if (string.IsNullOrEmpty(UserInfoHelper.GetInstance().Account.AuthHeader.UserID)) UserInfoHelper.GetInstance().Account.AuthHeader.UserID = "demo";
            // One value feeds both the file names and every import call, so the two always agree.
            DateTime now = DateTime.Now;
            // Maps a kind such as 计划 or 关键词 to the full path of that report file.
            Func<string, string> file = kind => Path.Combine(LocalEnv.Dir, NorraTor.Common.Function.GetReportFileName(LocalEnv.SogouAcc, kind, now.ToString("yyyyMMddHHmmss")));
            Encoding gb = Encoding.GetEncoding("GB2312");
            File.WriteAllText(file("计划"),
                "推广计划ID,推广计划名称,推广计划每日预算,暂停/启用推广计划,移动出价比例,投放地区代码,推广暂停时段,否定关键词列表,精确否定关键词列表,状态,备注,来源\r\n" +
                "501,plan one,100,false,1.0,,,,,0,,\r\n", gb);
            File.WriteAllText(file("单元"),
                "推广计划ID,推广组ID,推广组名称,出价,状态,备注,暂停,推广组否定关键词,推广组精确否定关键词\r\n" +
                "501,601,unit one,2.5,0,,false,,\r\n", gb);
            // an export without the mobile-quality columns: keyword rows of 12 fields, creative rows of 12
            File.WriteAllText(file("关键词"),
                "计划ID,组ID,关键词ID,关键词,出价,访问URL,移动访问URL,匹配方式,暂停,状态,质量度,临时\r\n" +
                "501,601,701,鲜花,1.20,http://www.example.test/a,http://m.example.test/a,1,false,0,7,0\r\n", gb);
            File.WriteAllText(file("创意"),
                "计划ID,组ID,创意ID,类型,标题,描述1,描述2,访问URL,显示URL,移动访问URL,移动显示URL,暂停\r\n" +
                "501,601,801,0,Fresh flowers,today,,http://www.example.test/,www.example.test,http://m.example.test/,m.example.test,false\r\n", gb);

            IAccountTreeData sogou = AccDataFactory.GetInstance().CreateAccountTreeData(LocalEnv.SogouId, false);
            sogou.AccName = LocalEnv.SogouAcc;
            AccTreeData.DeleteAccnameAllRowsData(LocalEnv.SogouId, LocalEnv.SogouAcc);
            sogou.PlanDataToDataBase(now, LocalEnv.SogouAcc, LocalEnv.Dir);
            sogou.UnitDataToDataBase(now, LocalEnv.SogouAcc, LocalEnv.Dir);
            sogou.KeywordDataToDataBase(now, LocalEnv.SogouAcc, LocalEnv.Dir);
            sogou.CreativeDataToDataBase(now, LocalEnv.SogouAcc, LocalEnv.Dir);
            sogou.ClearCache();

            // Assert.Single fails if the short row was dropped or imported twice. The quality 7
            // comes from the eleventh of the twelve keyword fields.
            var kw = Assert.Single(AccTreeData.DBToKeywordByAccount(LocalEnv.SogouId, LocalEnv.SogouAcc).Rows.Cast());
            Assert.Equal("鲜花", kw["des3"]);
            Assert.Equal(7, Convert.ToInt32(kw["quality"]));
            // The creative's title, the fifth field of its row, is expected in des3.
            var creative = Assert.Single(AccTreeData.DBToCreativeByAccount(LocalEnv.SogouId, LocalEnv.SogouAcc).Rows.Cast());
            Assert.Equal("Fresh flowers", creative["des3"]);
            AccTreeData.CloseDB();
        }
    }
}
