using System;
using System.Collections.Generic;
using System.Data;
using AGAPI = NorraTor.RENTETIX;

namespace NorraTor.DataController.AccData
{
    /// <summary>The flag AddKeywordToDB/AddCreativeToDB take: rows read from a status file (0) add no missing parents; rows from an edit (1) do.</summary>
    public static class FROM_TYPE
    {
        public const int BY_FILE = 0;
        public const int BY_EDIT = 1;
    }

    /// <summary>The Android apps a Shenma account has registered, read through the account's ad API.</summary>
    public static class AppController
    {
        public static List<SEAPICommons.common.Entity.AndroidApp> GetAndroidApps(string accName)
        {
            AGAPI.AGAPI api = AGAPI.AGAPICache.GetAPIPro((int)NorraTor.APISetting.SEnum.Shenma, accName.Trim());
            if (api == null || api.clService == null) return new List<SEAPICommons.common.Entity.AndroidApp>();
            return api.clService.GetAndroidApps() ?? new List<SEAPICommons.common.Entity.AndroidApp>();
        }
    }
}

namespace NorraTor.APISetting
{
    /// <summary>Report settings of the engines' ad APIs.</summary>
    public static class APIRptSettings
    {
        public static readonly BaiduRptSettings BaiduRpt = new BaiduRptSettings();
    }

    /// <summary>
    /// The Baidu status reports (reportType = Baidu's status-report code; reportTypeName names the
    /// saved file): 10 plans, 11 units, 14 keywords, 12 creatives.
    /// </summary>
    public class BaiduRptSettings
    {
        public DataTable BaiduReportTypeSettings { get; private set; }

        public BaiduRptSettings()
        {
            DataTable dt = new DataTable("BaiduReportTypeSettings");
            dt.Columns.Add("reportType");
            dt.Columns.Add("reportTypeName");
            dt.Rows.Add("10", "campaign");
            dt.Rows.Add("11", "adgroup");
            dt.Rows.Add("14", "keyword");
            dt.Rows.Add("12", "creative");
            BaiduReportTypeSettings = dt;
        }
    }
}
