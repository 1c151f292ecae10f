/*
 * Downloads an account's plan, unit, keyword and creative status reports through a cached API
 * object, then reads each report file back and stores its rows in the local database. The
 * string-returning DownLoad writes the four report files; each *DataToDataBase method then
 * rebuilds the same file name from the account name, label and downDate, so both steps must get
 * the same downDate, account name and folder. Every import skips the first two lines, splits each
 * row into columns and drops short, non-numeric or deleted rows. Money columns are divided by one
 * million before storage, and keyword and creative rows go to the database in batches.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NorraTor.RENTETIX;
using SEAPICommons.common.Entity;
using SEAPICommons.API.google;
using SEAPICommons.common;
using System.IO;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.DDL;
using NorraTor.Function;
using AGAPI = NorraTor.RENTETIX; // callers name 001's namespace AGAPI (AGAPI.AGAPI, AGAPI.AGAPICache)
namespace NorraTor.DataController.AccData
{
    /// <summary>
    /// Account-tree data source whose media id, read from SE, is stamped on every API lookup,
    /// database call and stored record.
    /// </summary>
    class GoogleAccData:BaseAccData,NorraTor.Interface.IAccountTreeData
    {
        /// <summary>
        /// Created in the constructor and used only to convert keyword match-type text when
        /// importing keywords.
        /// </summary>
        GoogleAPIInfoService seService = null;
        int se = -1;

        public GoogleAccData()
        {
            seService = new GoogleAPIInfoService();
        }

        /// <summary>
        /// The getter returns the constant 2, and that value is what the API cache, the
        /// download-info update and each record's MediaID receive.
        /// </summary>
        public int SE
        {
            get { return 2; }
            set { se = value; }
        }

        #region IAccountTreeData 成员

        public bool DownLoad(ref string[] urls, ref string errMsg, string curAccname, DateTime downDate)
        {
            // Only checks that a cached API object can be obtained for the trimmed account name;
            // errMsg is passed by ref so the lookup can report why it returned null.
            AGAPI.AGAPI agApi = AGAPICache.GetAPIPro(SE, curAccname.Trim(), ref errMsg);
            if (agApi == null)
            {
                return false;
            }
            return true;
        }

        public bool DownLoad(ref string[] urls, ref string errMsg, string curAccname, DateTime downDate, long []planIds)
        {
            // Same check as the overload above; the plan ids play no part in the result.
            AGAPI.AGAPI agApi = AGAPICache.GetAPIPro(SE, curAccname.Trim(), ref errMsg);
            if (agApi == null)
            {
                return false;
            }
            return true;
        }
        
        //一个接口下载数据。
        public string DownLoad(string curAccname, string filepath, DateTime downDate, ref string errMsg)
        {
            errMsg = string.Empty;
            // Fourteen-digit timestamp that the import methods rebuild from the same downDate to
            // find these files again.
            string downdatetime = downDate.ToString("yyyyMMddHHmmss");
            string[] urls = new string[6];
            // Slots 0 to 3 hold the plan, unit, keyword and creative file paths in that order, and
            // slots 4 and 5 stay null; the import methods below use the same four labels.
            urls[0] = filepath + "\\" + Common.Function.GetReportFileName(curAccname, "计划", downdatetime);
            urls[1] = filepath + "\\" + Common.Function.GetReportFileName(curAccname, "单元", downdatetime);
            urls[2] = filepath + "\\" + Common.Function.GetReportFileName(curAccname, "关键词", downdatetime);
            urls[3] = filepath + "\\" + Common.Function.GetReportFileName(curAccname, "创意", downdatetime);
            urls[4] = null;
            urls[5] = null;
            AGAPI.AGAPI agApi = AGAPICache.GetAPIPro(SE, curAccname);
            OperResult rs = agApi.clService.GetAllStatusReportFile(urls, DateTime.Now, DateTime.Now);
            // On failure every failure message is added to errMsg, each ending in CRLF, and "-1"
            // is returned; "1" means the report files were requested successfully.
            if (rs.Code != AGSTATUS.SUCCEED)
            {
                if (rs.FailureCollection.Count > 0)
                {
                    foreach (OperFailure of in rs.FailureCollection)
                    {
                        errMsg += of.FailureMessage + "\r\n";
                    }
                }
                return "-1";
            }
            return "1";
        }

        public void PlanDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
            // Run before each import so accDBCommand is ready for the database calls below.
            createDBCommand();
            string downdatetime = downDate.ToString("yyyyMMddHHmmss");
            string filename = Common.Function.GetReportFileName(curAccname, "计划", downdatetime);
            // A missing report file ends the import silently, so nothing is written and no
            // download info is updated.
            if (!File.Exists(filepath + "\\" + filename)) return;
            using (StreamReader sr = new StreamReader(filepath + "\\" + filename, Encoding.GetEncoding("utf-8")))
            {
                string rowstr = string.Empty;
                int index = 0;
                List<OperateInfo> plans = new List<OperateInfo>();
                while ((rowstr = sr.ReadLine()) != null)
                {
                    // The first two lines of the file are header rows; index only counts while
                    // skipping, so every later line is parsed.
                    if (index < 2)
                    {
                        index++;
                        continue;
                    }
                    string[] strs = rowstr.Split(',');
                    // Index 7 is read below, so a row needs at least 8 columns.
                    if (strs.Length <= 7)
                    {
                        continue;
                    }
                    long planid = -1;
                    // Rows whose first column is not a number, such as total lines, and rows whose
                    // status is deleted are dropped.
                    if (!long.TryParse(strs[0], out planid) || strs[7].ToLower().Trim() == "deleted")
                    {
                        continue;
                    }
                    long addid = 0;
                    // The stored plan ID comes from column 2; if that column does not parse, the
                    // ID is saved as "0".
                    if (!long.TryParse(strs[2], out addid))
                    {
                        addid = 0;
                    }
                    string name = strs[3];
                    double budget = 0;
                    // Budget is in millionths, so 5000000 becomes 5; if it does not parse,
                    // TryParse leaves it at 0.
                    if (double.TryParse(strs[1], out budget))
                    {
                        double microsPerUnit = 1000000;
                        budget /= microsPerUnit;
                    }
                    // Pause is true only for the status text "paused", case- and
                    // space-insensitive; any other status is stored as not paused.
                    bool pause = strs[7].ToLower().Trim() == "paused";
                    PlanInfo pln = new PlanInfo();
                    pln.AccName = curAccname;
                    pln.MediaID = SE;
                    pln.ID = addid.ToString();
                    pln.Name = name;
                    pln.Budget = budget.ToString();
                    pln.Pause = pause.ToString();
                    plans.Add(pln);
                }
                // Download info and the account dictionary are updated only when at least one plan
                // row was read, while AddPlanToDB is called even with an empty list.
                if (plans.Count > 0)
                {
                    accDBCommand.UpdateDownLoadInfo(SE, curAccname);
                    AccTreeData.AddAccNameToDic(SE, curAccname);
                }
                accDBCommand.AddPlanToDB(plans);
                plans = null;
                GC.Collect();
            }
        }

        public void UnitDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
            createDBCommand();
            string downdatetime = downDate.ToString("yyyyMMddHHmmss");
            string filename = Common.Function.GetReportFileName(curAccname, "单元", downdatetime);
            if (!File.Exists(filepath + "\\" + filename)) return;
            using (StreamReader sr = new StreamReader(filepath + "\\" + filename, Encoding.GetEncoding("utf-8")))
            {
                string rowstr = string.Empty;
                int index = 0;
                List<OperateInfo> units = new List<OperateInfo>();
                while ((rowstr = sr.ReadLine()) != null)
                {
                    if (index < 2)
                    {
                        index++;
                        continue;
                    }
                    string[] strs = rowstr.Split(',');
                    // Index 8 holds the max price, so a unit row needs at least 9 columns.
                    if (strs.Length <= 8)
                    {
                        continue;
                    }
                    long planid = -1;
                    if (!long.TryParse(strs[0], out planid) || strs[7].ToLower().Trim() == "deleted")
                    {
                        continue;
                    }
                    long pid = 0;
                    // The parent plan id is column 0, which already parsed in the check above, so
                    // the fallback to 0 is not reached.
                    if (!long.TryParse(strs[0], out pid))
                    {
                        pid = 0;
                    }
                    long addid = 0;
                    if (!long.TryParse(strs[2], out addid))
                    {
                        addid = 0;
                    }
                    string name = strs[3];
                    double maxprice = 0;
                    // Max price is divided by one million, e.g. 1500000 becomes 1.5.
                    if (double.TryParse(strs[8], out maxprice))
                    {
                        double microsPerUnit = 1000000;
                        maxprice /= microsPerUnit;
                    }
                    bool pause = strs[7].ToLower().Trim() == "paused";
                    UnitInfo unit = new UnitInfo();
                    unit.AccName = curAccname;
                    unit.MediaID = SE;
                    unit.PID = pid.ToString();
                    unit.ID = addid.ToString();
                    unit.Name = name;
                    unit.MaxPrice = maxprice.ToString();
                    unit.Pause = pause.ToString();
                    units.Add(unit);
                }
                // All units are written in one call, whether or not the list is empty.
                accDBCommand.AddUnitToDB(units, 0);
                units = null;
                GC.Collect();
            }
        }
        public void KeywordDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
            createDBCommand();
            string downdatetime = downDate.ToString("yyyyMMddHHmmss");
            string filename = Common.Function.GetReportFileName(curAccname, "关键词", downdatetime);
            if (!File.Exists(filepath + "\\" + filename)) return;
            using (StreamReader sr = new StreamReader(filepath + "\\" + filename, Encoding.GetEncoding("utf-8")))
            {
                string rowstr = string.Empty;
                int index = 0, subIndex = 0;
                List<OperateInfo> keyWords = new List<OperateInfo>();
                while ((rowstr = sr.ReadLine()) != null)
                {
                    if (index < 2)
                    {
                        index++;
                        continue;
                    }
                    string[] strs = rowstr.Split(',');
                    // Column 14 holds the bid, so keyword rows need at least 15 columns; here
                    // status is column 13, not 7.
                    if (strs.Length <= 14)
                    {
                        continue;
                    }
                    long id = -1;
                    if (!long.TryParse(strs[0], out id) || strs[13].ToLower().Trim() == "deleted")
                    {
                        continue;
                    }
                    // Column 0 is the plan id, column 2 the unit id, column 5 the keyword's own ID
                    // and column 4 its text.
                    long pid = 0;
                    if (!long.TryParse(strs[0], out pid))
                    {
                        pid = 0;
                    }
                    long uid = 0;
                    if (!long.TryParse(strs[2], out uid))
                    {
                        uid = 0;
                    }
                    long addid = 0;
                    if (!long.TryParse(strs[5], out addid))
                    {
                        addid = 0;
                    }
                    string name = strs[4];
                    int type = -1;
                    // Column 7 is mapped in two steps: GetSEMatchType returns a match code and a
                    // type through out, and GetAGMatchType turns both into the stored text.
                    int matchType = seService.GetSEMatchType(strs[7], out type);
                    string MatchType = seService.GetAGMatchType(matchType, type);
                    double price = 0;
                    // Bid in millionths, e.g. 800000 becomes 0.8; if it does not parse, it stays
                    // 0.
                    if (double.TryParse(strs[14], out price))
                    {
                        double microsPerUnit = 1000000;
                        price /= microsPerUnit;
                    }
                    string url = strs[6];
                    // URL stores column 6 as read, and RealURL stores the result of DecodeURL on
                    // it.
                    string realurl = Common.Function.DecodeURL(url);
                    bool pause = strs[13].ToLower().Trim() == "paused";
                    float fquality = 0;
                    // Quality is parsed as a float and cut to an int, so "7.9" becomes 7;
                    // unparsable text gives 0.
                    float.TryParse(strs[12], out fquality);
                    int quality = (int)fquality;
                    string status = "";
                    KeyWordInfo oi = new KeyWordInfo();
                    oi.AccName = curAccname;
                    oi.MediaID = SE;
                    oi.PID = pid.ToString();
                    oi.UID = uid.ToString();
                    oi.ID = addid.ToString();
                    oi.Name = name;
                    oi.MatchType = MatchType;
                    oi.Price = price.ToString();
                    oi.URL = url;
                    oi.RealURL = realurl;
                    oi.Pause = pause.ToString();
                    oi.Quality = quality.ToString();
                    oi.Status = status;
                    keyWords.Add(oi);
                    subIndex++;
                    // Every 20000 keywords the batch is written and a new list started, so 45000
                    // rows give writes of 20000, 20000 and then 5000 after the loop.
                    if (subIndex == 20000)
                    {
                        accDBCommand.AddKeywordToDB(keyWords, 0);
                        subIndex = 0;
                        keyWords = null;
                        GC.Collect();
                        keyWords = new List<OperateInfo>();
                        GC.Collect();
                    }
                }
                // Writes the last partial batch; when the row count is an exact multiple of 20000
                // the list is empty here and no extra call is made.
                if (keyWords.Count > 0)
                {
                    accDBCommand.AddKeywordToDB(keyWords, 0);
                    keyWords = null;
                    GC.Collect();
                    keyWords = new List<OperateInfo>();
                    GC.Collect();
                }
            }
        }
        public void CreativeDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
            createDBCommand();
            string downdatetime = downDate.ToString("yyyyMMddHHmmss");
            string filename = Common.Function.GetReportFileName(curAccname, "创意", downdatetime);
            if (!File.Exists(filepath + "\\" + filename)) return;
            using (StreamReader sr = new StreamReader(filepath + "\\" + filename, Encoding.GetEncoding("utf-8")))
            {
                string rowstr = string.Empty;
                int index = 0, subIndex = 0;
                List<OperateInfo> creatives = new List<OperateInfo>();
                while ((rowstr = sr.ReadLine()) != null)
                {
                    if (index < 2)
                    {
                        index++;
                        continue;
                    }
                    // Creative rows are split with CLFunction.DevideCSVString rather than a plain
                    // comma split, and need at least 16 columns because status is column 15.
                    string[] strs = CLFunction.DevideCSVString(rowstr);
                    if (strs.Length <= 15)
                    {
                        continue;
                    }
                    long id = -1;
                    // Only rows whose column 8 is "search network" are kept; rows with status
                    // deleted or disabled are dropped as well.
                    if (!long.TryParse(strs[0], out id) || strs[8].ToLower().Trim() != "search network"
                        || strs[15].ToLower().Trim() == "deleted" || strs[15].ToLower().Trim() == "disabled")
                    {
                        continue;
                    }
                    long pid = 0;
                    if (!long.TryParse(strs[0], out pid))
                    {
                        pid = 0;
                    }
                    long uid = 0;
                    if (!long.TryParse(strs[2], out uid))
                    {
                        uid = 0;
                    }
                    long addid = 0;
                    // The creative's own ID is column 4, while plan and unit ids come from columns
                    // 0 and 2 as for keywords.
                    if (!long.TryParse(strs[4], out addid))
                    {
                        addid = 0;
                    }
                    // Title is column 10, the two description lines are columns 5 and 6, the
                    // destination URL is column 9 and the display URL is column 7.
                    string name = strs[10];
                    string desc1 = strs[5];
                    string desc2 = strs[6];
                    string url = strs[9];
                    string displayurl = strs[7];
                    bool pause = strs[15].ToLower().Trim() == "paused";
                    CreativeInfo oi = new CreativeInfo();
                    oi.AccName = curAccname;
                    oi.MediaID = SE;
                    oi.PID = pid.ToString();
                    oi.UID = uid.ToString();
                    oi.ID = addid.ToString();
                    // Straight and left curly double quotes are trimmed from both ends of title
                    // and descriptions, e.g. "Sale" is stored as Sale.
                    oi.Name = name.Trim('"', '“');
                    oi.Description1 = desc1.Trim('"', '“');
                    oi.Description2 = desc2.Trim('"', '“');
                    oi.DestinationUrl = url;
                    oi.DisplayUrl = displayurl;
                    oi.Pause = pause.ToString();
                    oi.Status = "";
                    creatives.Add(oi);
                    subIndex++;
                    // Same 20000-row batching as keywords, so memory stays bounded on large
                    // accounts.
                    if (subIndex == 20000)
                    {
                        accDBCommand.AddCreativeToDB(creatives, 0);
                        subIndex = 0;
                        creatives = null;
                        GC.Collect();
                        creatives = new List<OperateInfo>();
                        GC.Collect();
                    }
                }
                // Writes the remaining creatives when the last batch was not exactly 20000 rows.
                if (creatives.Count > 0)
                {
                    accDBCommand.AddCreativeToDB(creatives, 0);
                    creatives = null;
                    GC.Collect();
                    creatives = new List<OperateInfo>();
                    GC.Collect();
                }
            }
        }
        public void SublinkDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
        }

        public void IdeaPhoneDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
        }

        public void IdeaAPPDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
        }
        public void AccountDataToDataBase(string accname)
        {
        }
        public void TabsDataToDataBase(string accname)
        {
        }
        /// <summary>
        /// Interface properties that keep whatever value the caller sets; none of the methods in
        /// this class reads them.
        /// </summary>
        public bool DownloadByLevel
        {
            get;
            set;
        }

        public int DownloadLevel
        {
            get;
            set;
        }
        #endregion


        public void AndroidAppToDataBase(string accName, string filepath)
        {
        }

        public void IosAppToDataBase(string accName, string filepath)
        {
        }
    }
}
