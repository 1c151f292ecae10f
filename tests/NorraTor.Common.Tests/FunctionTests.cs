/*
 * Checks helpers of NorraTor.Common.Function that depend on process-wide state: the log folder
 * under the startup path, the signed-in user held by UserInfoHelper, and counts read from
 * configuration. The assembly turns off parallel runs because the tests share that state. Each
 * test calls one helper and compares its text or number with the expected one.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NorraTor.Common;
using SEAPICommons.common;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NorraTor.Common.Tests
{
    public class FunctionTests
    {
        [Fact]
        public void SaveLog_AppendsTabSeparatedLineToDailyLog()
        {
            Function.SaveLog(new LogData("优化组管理", 42, "增加优化组A", "添加成功！"));

            // The log file is named by today's date and is appended to, so lines from earlier runs
            // that day stay in it.
            string file = Application.StartupPath + @"\logs\" + "baidutools." + DateTime.Now.ToString("yyyyMMdd") + ".log";
            string[] lines = File.ReadAllLines(file);
            // The header is the file's first line, and the test's entry is its last, so earlier
            // entries do not affect the checks.
            Assert.Equal("GUID\tCID\tIP\tOpTime\tOpType\tText\tOpResult", lines[0]);
            string[] fields = lines.Last().Split('\t');
            Assert.Equal(7, fields.Length);
            // Fields follow the header, so 42 is the CID and 优化组管理 is the OpType.
            Assert.Equal("42", fields[1]);
            Assert.Equal("优化组管理", fields[4]);
            Assert.Equal("增加优化组A", fields[5]);
            Assert.Equal("添加成功！", fields[6]);
        }

        [Fact]
        public void ReportFileName_IsPerUserAndRecognised()
        {
            UserInfoHelper.GetInstance().Account.AuthHeader.UserID = " user1 ";
            // The user id is trimmed, then joined with the three arguments by underscores.
            string name = Function.GetReportFileName("acc", "day", "20240101");
            Assert.Equal("user1_acc_day_20240101.txt", name);
            // The match ignores case, so USER1 counts as the current user and user2 does not.
            Assert.True(Function.IsCurUserReportFile("/data/USER1_acc_day_20240101.txt", "/data/", "acc"));
            Assert.False(Function.IsCurUserReportFile("/data/user2_acc_day_20240101.txt", "/data/", "acc"));
        }

        [Fact]
        public void DecodeURL_TrackedUrlGivesTarget()
        {
            string url = "http://www.welbetro.com/r?u=1&d=http%3A%2F%2Fwww.example.com%2Fa%3Fb%3D1";
            // For a tracking link, the target is read from its d parameter and URL-decoded.
            Assert.Equal("http://www.example.com/a?b=1", Function.DecodeURL(url));
        }

        [Fact]
        public void DecodeURL_PlainUrlLosesTrackingParameters()
        {
            string url = "http://www.example.com/p?id=5&utm_source=baidu&kw=123";
            // utm_source and kw are tracking parameters and are removed together with their &
            // separators.
            Assert.Equal("http://www.example.com/p?id=5", Function.DecodeURL(url));
        }

        [Fact]
        public void DecodeURL_NormalParameterAfterTrackingOneKeepsItsSeparator()
        {
            string url = "http://www.example.com/p?id=5&utm_source=baidu&page=2";
            // Only the tracking parameter is cut; page=2 keeps its & separator.
            Assert.Equal("http://www.example.com/p?id=5&page=2", Function.DecodeURL(url));
        }

        [Fact]
        public void MediaIdTagAndName_MapBothWays()
        {
            // The tag is the enum name in brackets, and it maps back to the same id.
            Assert.Equal("[Sogou]", Function.GetMediaTag((int)MediaType.Sogou));
            Assert.Equal((int)MediaType.Sogou, Function.GetMediaId("[Sogou]"));
            Assert.Equal("神马", Function.GetMediaCHText(15));
            // A name without brackets is not a tag and gives 0.
            Assert.Equal(0, Function.GetMediaId("Baidu"));
        }

        [Fact]
        public void GetAccountInfo_ConvertsBaiduAccount()
        {
            SEAccountInfo se = new SEAccountInfo();
            se.Username = "acc1";
            se.Balance = 10.5;
            se.UserLevel = 1;
            se.UserStat = 2;
            // These two region ids become "北京,全部地域" in the converted account.
            se.RegionTarget = new int[] { 1, 9999999 };
            // Flag 0 entries become offline times and flag 1 entries become online times.
            se.BudgetOfflineTime = new OfflineTime[]
            {
                new OfflineTime { Flag = 0, Time = new DateTime(2024, 1, 1, 8, 0, 0) },
                new OfflineTime { Flag = 1, Time = new DateTime(2024, 1, 1, 9, 0, 0) }
            };

            var info = Function.GetAccountInfo(se, (int)MediaType.Baidu);

            Assert.Equal("acc1", info.Accname);
            Assert.Equal(10.5, info.Balance);
            Assert.Equal("三徽章客户", info.UserLevel);
            Assert.Equal("正常生效", info.UserStat);
            Assert.Equal("北京,全部地域", info.RegionTarget);
            Assert.Equal(new DateTime(2024, 1, 1, 8, 0, 0), info.Offlinetime.Single());
            Assert.Equal(new DateTime(2024, 1, 1, 9, 0, 0), info.Onlinetime.Single());
        }

        [Fact]
        public void GetLimitCount_ReadsConfigJsonWithDefault()
        {
            // Counts come from the configuration JSON keyed by both arguments: (1, 1) is set to
            // 500 and (2, 1) gives 1000.
            Assert.Equal(500, Function.GetLimitCount(1, 1));
            Assert.Equal(1000, Function.GetLimitCount(2, 1));
            // AdgroupCountDic is not configured: the default stays.
            Assert.Equal(1000, Function.GetLimitCount(1, 2));
        }
    }
}
