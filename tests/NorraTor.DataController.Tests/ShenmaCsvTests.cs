/*
 * Feeds hand-written plan, unit and keyword CSV files through the account-tree importer created
 * for the Shenma media id, then reads the keywords back from the local database. The account's
 * rows are deleted first, the imports run in plan, unit, keyword order, and ClearCache runs before
 * the read. The keyword file exercises CSV quoting: a comma inside a quoted plan name and doubled
 * quotes inside a keyword.
 */
using System;
using System.IO;
using System.Text;
using NorraTor.DataController.AccData;
using NorraTor.Interface;
using Xunit;

namespace NorraTor.DataController.Tests
{
    [Collection("local db")]
    public class ShenmaCsvTests
    {
        public ShenmaCsvTests() { LocalEnv.Init(); }

        [Fact]
        public void ShenmaKeywordCsvIsReadIntoTheCache()
        {
            // The plan and unit files come first (GB2312, as the engine sends them): keywords of
            // units the download has not seen are skipped.
            Encoding gb = Encoding.GetEncoding("GB2312");
            string plans = Path.Combine(LocalEnv.Dir, "shenma_plan.csv");
            File.WriteAllText(plans, "campaignId,campaignName,budget,pause,status\r\n501,plan one,100,false,0\r\n", gb);
            string units = Path.Combine(LocalEnv.Dir, "shenma_unit.csv");
            File.WriteAllText(units, "campaignId,adgroupId,adgroupName,maxPrice,pause,status\r\n501,601,unit one,2.5,false,0\r\n", gb);
            string csv = Path.Combine(LocalEnv.Dir, "shenma_keyword.csv");
            // The keyword file is UTF-8 with a byte-order mark, unlike the GB2312 plan and unit
            // files, so the importer is fed both encodings.
            File.WriteAllText(csv,
                "campaignId,campaignName,adgroupId,adgroupName,keywordId,keyword,price,destinationUrl,matchType,pause,status,quality,negativeReason\r\n" +
                "501,\"plan, one\",601,unit one,701,鲜花,1.20,http://m.example.test/a?x=1,1,false,0,3,\r\n" +
                "501,\"plan, one\",601,unit one,702,\"玫瑰 \"\"红\"\"\",0.90,http://m.example.test/b,2,true,0,2,\r\n", new UTF8Encoding(true));

            IAccountTreeData shenma = AccDataFactory.GetInstance().CreateAccountTreeData(LocalEnv.ShenmaId, false);
            shenma.AccName = LocalEnv.ShenmaAcc;
            AccTreeData.DeleteAccnameAllRowsData(LocalEnv.ShenmaId, LocalEnv.ShenmaAcc);
            shenma.PlanDataToDataBase(DateTime.Now, LocalEnv.ShenmaAcc, plans);
            shenma.UnitDataToDataBase(DateTime.Now, LocalEnv.ShenmaAcc, units);
            shenma.KeywordDataToDataBase(DateTime.Now, LocalEnv.ShenmaAcc, csv);
            shenma.ClearCache();

            var kws = AccTreeData.DBToKeywordByAccount(LocalEnv.ShenmaId, LocalEnv.ShenmaAcc);
            Assert.Equal(2, kws.Rows.Count);
            // The doubled quotes collapse to single ones once parsed, and the pause value true is
            // stored as 1.
            Assert.Equal("玫瑰 \"红\"", kws.Select("src3 = 702")[0]["des3"]);
            Assert.Equal(1, Convert.ToInt32(kws.Select("src3 = 702")[0]["pause"]));
            AccTreeData.CloseDB();
        }
    }
}
