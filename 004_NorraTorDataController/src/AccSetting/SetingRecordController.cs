using System;
using System.Data;
using System.Globalization;
using System.IO;
using NorraTor.Common;

namespace NorraTor.DataController.AccSetting
{
    /// <summary>
    /// History of the account settings pages: the result files that FrmExecuteSetting writes under
    /// Hist\&lt;cid&gt;\账户设置记录_&lt;media&gt;_&lt;yyyyMMddHHmmss&gt;.result beside the program, one
    /// tab-separated line per account (time, account, budget, region, excluded IPs, result,
    /// message; other media than Baidu hold the excluded IPs before the region).
    /// </summary>
    public class SetingRecordController
    {
        private const string FilePrefix = "账户设置记录_";

        public static string HistFolder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "Hist", UserInfoHelper.GetInstance().Account.UserCID.ToString()); }
        }

        /// <summary>The records whose time falls on a day from startDate to endDate (both included).</summary>
        public DataTable GetDataTable(DateTime startDate, DateTime endDate)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Time", typeof(DateTime));
            dt.Columns.Add("MediaName");
            dt.Columns.Add("Account");
            dt.Columns.Add("BudgetValue");
            dt.Columns.Add("RegionTarget");
            dt.Columns.Add("ExcludeIp");
            dt.Columns.Add("Result");
            dt.Columns.Add("ErrMsg");
            if (!Directory.Exists(HistFolder)) return dt;
            foreach (string file in Directory.GetFiles(HistFolder, FilePrefix + "*.result"))
            {
                string[] nameParts = Path.GetFileNameWithoutExtension(file).Substring(FilePrefix.Length).Split('_');
                int mediaId;
                int.TryParse(nameParts[0], out mediaId);
                string mediaName = NorraTor.Common.Function.GetMediaCHText(mediaId);
                foreach (string line in File.ReadAllLines(file))
                {
                    string[] f = line.Split('\t');
                    DateTime time;
                    if (f.Length < 7 || !DateTime.TryParseExact(f[0], "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out time)) continue;
                    if (time.Date < startDate.Date || time.Date > endDate.Date) continue;
                    dt.Rows.Add(time, mediaName, f[1], f[2], mediaId == (int)MediaType.Baidu ? f[3] : f[4], mediaId == (int)MediaType.Baidu ? f[4] : f[3], f[5], f[6]);
                }
            }
            return dt;
        }
    }
}
