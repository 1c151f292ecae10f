/*
 * Runs the rank monitor over one keyword against a local preview server that serves a saved
 * results page, then checks the keyword's status and the websites read from its first page.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GarraVia.Common;
using GarraVia.Entity;
using NorraTor.DataController.SEMTool;
using Xunit;

namespace NorraTor.DataController.Tests
{
    [Collection("local db")]
    public class RankMonitorTests
    {
        public RankMonitorTests() { LocalEnv.Init(); }

        [Fact]
        public void SogouRanksAreMonitoredThroughGarraVia()
        {
            string pages = Path.Combine(LocalEnv.Dir, "pages");
            Directory.CreateDirectory(Path.Combine(pages, "sogou"));
            // The saved page becomes web.html in the engine's folder under the served pages
            // directory.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pages", "sogou.html"), Path.Combine(pages, "sogou", "web.html"), true);
            // The business log and the monitor's base path both go into the run's temporary
            // folder.
            Environment.SetEnvironmentVariable("ANG_BUSINESSLOG_FILE", Path.Combine(LocalEnv.Dir, "businesslog.txt"));
            Settings.GetInstance().BasePath = Path.Combine(LocalEnv.Dir, "garravia");

            using (var server = new PreviewServer.Server("http://127.0.0.1:18095/", pages, new[] { "previewuser:previewpass:1000" }))
            {
                server.Start();
                KeywordRecord kr = new KeywordRecord { Keyword = "鲜花", Se = SearchEngine.SOGOU, PageCount = 1 };
                var records = new Dictionary<SearchEngine, List<KeywordRecord>> { { SearchEngine.SOGOU, new List<KeywordRecord> { kr } } };
                bool finished = false;
                RankMonitorTool tool = new RankMonitorTool(Side.All, MonitorType.Rank, DateTime.Now, new RemoteRegion(0, "全部"), records);
                tool.AddFinishedEvent(() => finished = true);
                tool.Execute();

                // This assertion requires that Execute returns only after the finished event has
                // fired.
                Assert.True(finished);
                Assert.Equal(MonitorStatus.DONE, kr.Status);
                // Websites are expected in page order, and the first one appears again at the end,
                // so repeated sites are kept.
                Assert.Equal(new[] { "huadian.com", "hunqing.com", "flower.com", "huadian.com" }, kr.PageRecordInfoDic[1].RecordItems.Select(i => i.Website));
            }
        }
    }
}
