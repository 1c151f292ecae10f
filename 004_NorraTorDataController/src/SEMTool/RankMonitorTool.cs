/*
 * Runs a rank or brand-theft monitoring pass over keyword records grouped by search engine, and
 * formats each crawled page's results into a TextBox. The public constructor copies the current
 * user's SEM settings into the shared GarraVia Settings instance, rebuilds its Baidu account
 * dictionary, picks the display delegate for the monitor type, and creates a LocalRankExecute that
 * does the crawling. Execute writes a business-log summary of the run and then passes the keyword
 * dictionary to that executor; Stop and the two event-registration methods only forward to it. The
 * display methods build text from AnalysisTool queries on a record's per-page data, and the
 * brand-theft one also renders a screenshot through HtmlToImgTool when theft is found.
 */
using System.IO;
using System.Text.RegularExpressions;
using System.Text;
using System.Windows.Forms;
using System.Security;
using System.Web;
using System;
using NorraTor.RENTETIX;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.Function;
using NorraTor.RES;
using GarraVia;
using GarraVia.Common;
using GarraVia.Entity;
using System.Collections.Generic;
using AnGBusinessLogHelper;

namespace NorraTor.DataController.SEMTool
{
    /// <summary>
    /// 排名监测工具。
    /// </summary>
    public class RankMonitorTool
    {
        /// <summary>
        /// 主界面展示监测数据的方法。
        /// </summary>
        /// <param name="keywordRecord"></param>
        /// <param name="txtoutput_price"></param>
        /// <param name="pageNo"></param>
        public delegate void ShowInfoToDisplayBoard(GarraVia.Entity.KeywordRecord keywordRecord, TextBox txtoutput_price, int pageNo);

        /// <summary>
        /// 排名监测工具的展示方法。
        /// </summary>
        public ShowInfoToDisplayBoard displayInfo;

        /// <summary>
        /// 监测时间。
        /// </summary>
        private DateTime monitorTime;
        /// <summary>
        /// 用于下载文件的客户端。
        /// </summary>
        private System.Net.WebClient webClient = new System.Net.WebClient();
        /// <summary>
        /// 监测位置：全部，左侧，右侧。
        /// </summary>
        private Side side = Side.allSide;
        /// <summary>
        /// 监测类型，排名或嵌套。
        /// </summary>
        private MonitorType monitorType = MonitorType.Rank;
        /// <summary>
        /// 在各种引擎上抓取的关键词。
        /// </summary>
        public Dictionary<SearchEngine, List<KeywordRecord>> keywordRecordDic = null;
        /// <summary>
        /// key为关键词，value为该关键词相对应的品牌词。
        /// </summary>
        private Dictionary<string, string> brandDic = null;
        /// <summary>
        /// 可执行的接口。
        /// </summary>
        private IExecuteable executeable = null;

        /// <summary>
        /// Only reachable through the public constructor, which chains here first and then
        /// overwrites the monitor time set below.
        /// </summary>
        private RankMonitorTool(Side side)
        {
            this.side = side;

            // Default only; the public constructor replaces it with its monitorTime argument,
            // which later names the screenshots in displayBrandStealInfoToPanel.
            monitorTime = DateTime.Now;
        }

        /// <summary>
        /// 构造排名监测工具。
        /// </summary>
        /// <param name="side"></param>
        /// <param name="monitorType"></param>
        /// <param name="monitorTime"></param>
        /// <param name="region"></param>
        /// <param name="keywordRecordDic"></param>
        public RankMonitorTool(Side side, MonitorType monitorType, DateTime monitorTime, RemoteRegion region, Dictionary<SearchEngine, List<KeywordRecord>> keywordRecordDic)
            : this(side)
        {
            this.monitorType = monitorType;
            this.monitorTime = monitorTime;
            this.keywordRecordDic = keywordRecordDic;
            // Any monitor type other than Rank gets the brand-theft display, so a new enum value
            // would silently use that path.
            if (this.monitorType == MonitorType.Rank)
                displayInfo = new ShowInfoToDisplayBoard(displayRankInfoToPanel);
            else
                displayInfo = new ShowInfoToDisplayBoard(displayBrandStealInfoToPanel);

            // These assignments change the Settings object returned by GetInstance, so every other
            // user of that instance sees the current user's site and competitor list after
            // construction.
            Settings settings = GarraVia.Common.Settings.GetInstance();
            settings.IsSave = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.IsExistLocal;
            settings.OurDomain = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.CorpSite;
            settings.CmptArrStr = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.CompetitorSite;
            // Must run before the executor is created so the account dictionary in Settings is
            // already filled when LocalRankExecute is built.
            InitLibraryAccDic();

            // Created last; until here executeable is null, which is why Execute, Stop and the
            // event methods all test it before forwarding.
            executeable = new LocalRankExecute(this.monitorType, region);
        }
        /// <summary>
        /// 执行监测。
        /// </summary>
        public void Execute()
        {
            // The summary logging is isolated in its own try so that a failure while building it
            // is only logged and the executor call below still runs.
            try
            {
                string region = "本地";
                string searchEngName = "";
                int keywordCount = 0;
                if (keywordRecordDic != null)
                {
                    // Engine names are concatenated with no separator in dictionary order, and
                    // every engine that is not Baidu is written as sogou; keys Baidu then Google
                    // give "baidusogou".
                    foreach (SearchEngine item in keywordRecordDic.Keys)
                    {
                        if (searchEngName == "")
                        {
                            if (item == SearchEngine.Baidu)
                                searchEngName = "baidu";
                            else
                                searchEngName = "sogou";
                        }
                        else
                        {
                            if (item == SearchEngine.Baidu)
                                searchEngName += "baidu";
                            else
                                searchEngName += "sogou";
                        }
                        List<KeywordRecord> krs = keywordRecordDic[item];
                        // Once a list has added to keywordCount no later list is counted, so Baidu
                        // with 3 records and Sogou with 3 reports 3, not 6; a null or empty first
                        // list leaves the count at 0 and lets the next list be counted.
                        if (krs != null && keywordCount == 0)
                        {
                            foreach (KeywordRecord kr in krs)
                            {
                                // The region reported is the last non-null RegionName in the
                                // counted list, or the default "本地" if none has one.
                                if (kr.Region != null && kr.Region.RegionName != null)
                                {
                                    region = kr.Region.RegionName;
                                }
                                keywordCount++;
                            }
                        }
                    }
                    Dictionary<string, string> dicGuideYiBao = new Dictionary<string, string>();
                    dicGuideYiBao.Add("抓取排名的引擎", searchEngName);
                    dicGuideYiBao.Add("抓取排名的地域", region);
                    dicGuideYiBao.Add("抓取排名的关键词数", keywordCount.ToString());
                    if (this.monitorType == MonitorType.Rank)
                    {
                        dicGuideYiBao.Add("监测类型", "排名");
                    }
                    else
                    {
                        dicGuideYiBao.Add("监测类型", "嵌套");
                    }
                    // Logged only when keywordRecordDic is non-null; the dictionary built above is
                    // the payload for this business event.
                    BusinessLog.LogInfo("NorraTor.DataController.SEMTool.RankMonitorTool", "Excute", "NorraTor009", dicGuideYiBao);
                }

            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }

            // Runs even when keywordRecordDic is null, so the executor receives whatever was
            // passed to the constructor.
            if (executeable != null)
                executeable.Execute(keywordRecordDic);

        }

        /// <summary>
        /// 停止进程。
        /// </summary>
        public void Stop()
        {
            // Does nothing if no executor exists; otherwise the stop request is left entirely to
            // LocalRankExecute.
            if (executeable != null)
                executeable.Stop();
        }

        /// <summary>
        /// 添加显示事件。
        /// </summary>
        /// <param name="showEvent"></param>
        public void AddShowEvent(I_Event_Show showEvent)
        {
            // Handlers are registered on the executor, so they only take effect for an instance
            // built through the public constructor.
            if (executeable != null)
                executeable.AddShowEvent(showEvent);
        }

        /// <summary>
        /// 添加完成事件。
        /// </summary>
        /// <param name="finishedEvent"></param>
        public void AddFinishedEvent(I_Event_Finished finishedEvent)
        {
            if (executeable != null)
                executeable.AddFinishedEvent(finishedEvent);
        }
        /// <summary>
        /// 某个关键词未抓取完成，如遇到验证码。
        /// </summary>
        /// <param name="keywordRecord"></param>
        /// <param name="errMsg"></param>
        /// <param name="txtoutput_price"></param>
        /// <param name="pageNo"></param>
        public void unFinishedOperation(KeywordRecord keywordRecord, string errMsg, TextBox txtoutput_price, int pageNo)
        {
            // Names come from AnalysisTool here rather than the local helpers used by the display
            // methods, so the engine and region text may differ between error and result output.
            AnalysisTool analysisTool = new AnalysisTool();
            string strtoapp = string.Format("\r\n{0} {1} 关键词: {2} 第{3}页:\r\n{4}\r\n",
                        analysisTool.getSearchEnginName(keywordRecord.Se),
                        analysisTool.getRegionName(keywordRecord.Region), keywordRecord.Keyword, pageNo, errMsg);
            // Appends rather than replaces, so a keyword that fails on several pages collects one
            // block per page in ErrMsg.
            keywordRecord.ErrMsg += strtoapp;
            if (txtoutput_price != null)
                CLFunction.OutputLog(txtoutput_price, strtoapp);
        }
        
        /// <summary>
        /// 显示排名监测数据到面板上。
        /// </summary>
        /// <param name="keywordRecord"></param>
        /// <param name="txtoutput_price"></param>
        /// <param name="pageNo"></param>
        public void displayRankInfoToPanel(KeywordRecord keywordRecord, TextBox txtoutput_price, int pageNo)
        {
            try
            {
                // Device 0 is labelled PC below; any other value switches the ad-position labels
                // from left and right to top and bottom.
                string left = Settings.GetInstance().Device == 0 ? "左侧" : "顶部";
                string right = Settings.GetInstance().Device == 0 ? "右侧" : "底部";

                #region  字符串信息相关代码
                AnalysisTool analysisTool = new AnalysisTool();
                string strtoapp = string.Empty;
                int index = pageNo - 1;

                strtoapp = string.Empty;      // 每次重新开始拼字符串

                string device = Settings.GetInstance().Device == 0 ? "PC" : "移动";
                // Header line for the page, for example "百度 本地 关键词：x 第1页:PC"; the region falls
                // back to 本地 when the record has none.
                strtoapp = string.Format("\r\n{0} {1} 关键词：{2} 第{3}页:{4}\r\n",
                getSearchEngineName(keywordRecord.Se),
                getRegionName(keywordRecord.Region), keywordRecord.Keyword, pageNo, device);

                // First-place SEO and SEM URLs are shown only for page 1, and are always read from
                // page 1's data.
                if (pageNo == 1)
                {
                    strtoapp += string.Format("SEO第一: {0}\r\n", analysisTool.get1stSEOURL(keywordRecord.PageRecordInfoDic, 1));
                    strtoapp += string.Format("SEM{0}第一: {1}\r\n", left, analysisTool.getLeft1stSEMURL(keywordRecord.PageRecordInfoDic, 1));
                    strtoapp += string.Format("SEM{0}第一: {1}\r\n", right, analysisTool.getRight1stSEMURL(keywordRecord.PageRecordInfoDic, 1));
                }
                // Each domain returned by AnalysisTool gets two lines, SEM rank then SEO rank,
                // both measured on the current page.
                List<string> domains = analysisTool.getAllDomains(keywordRecord);
                for (int i = 0; i < domains.Count; i++)
                {
                    string tmpDomain = domains[i];
                    strtoapp += string.Format("{0} SEM排名：{1}\r\n", tmpDomain, analysisTool.getDomainSEMRankInfo_string(keywordRecord.PageRecordInfoDic, pageNo, tmpDomain));
                    strtoapp += string.Format("{0} SEO排名：{1}\r\n", tmpDomain, analysisTool.getDomainSEORankInfo_string(keywordRecord.PageRecordInfoDic, pageNo, tmpDomain));
                }
                if (pageNo == 1)
                {
                    // For allSide the count is the sum of left and right ads on page 1, for
                    // example 3 left plus 2 right shows 本页5.
                    if (side == Side.allSide)
                    {
                        strtoapp += string.Format("SEM广告数: 本页{0}\r\n", analysisTool.getLeftSEMCnt(keywordRecord.PageRecordInfoDic, 1) + analysisTool.getRightSEMCnt(keywordRecord.PageRecordInfoDic, 1));
                    }
                    else if (side == Side.leftSide)
                    {
                        strtoapp += string.Format("SEM广告数: 本页{0}\r\n", analysisTool.getLeftSEMCnt(keywordRecord.PageRecordInfoDic, 1));
                    }
                    else if (side == Side.rightSide)
                    {
                        strtoapp += string.Format("SEM广告数: 本页{0}\r\n", analysisTool.getRightSEMCnt(keywordRecord.PageRecordInfoDic, 1));
                    }
                }
                #endregion

                // A failure writing to the TextBox is logged here, rethrown, and logged again by
                // the outer catch, so it reaches the log twice but never leaves this method.
                try
                {
                    CLFunction.OutputLog(txtoutput_price, strtoapp);
                }
                catch (Exception ex)
                {
                    CLLog.Error("Function.CLFunction.OutputLog(txtoutput_price, strtoapp);", ex);
                    throw ex;
                }

            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 显示品牌词盗用数据到面板上。
        /// </summary>
        /// <param name="keywordRecord"></param>
        /// <param name="txtoutput_price"></param>
        /// <param name="pageNo"></param>
        public void displayBrandStealInfoToPanel(KeywordRecord keywordRecord, TextBox txtoutput_price, int pageNo)
        {
            try
            {
                AnalysisTool analysisTool = new AnalysisTool();
                bool had = false;
                string path = string.Empty;
                string strtoapp = string.Empty;
                string urlstr = string.Empty;
                string keyword = keywordRecord.Keyword;
                // The theft check uses the keyword itself when the record has no brand word.
                string brand_word = string.IsNullOrEmpty(keywordRecord.Brandword) ? keyword : keywordRecord.Brandword;
                // The company site is read from the current user's settings each call, so items
                // from that site are judged against the latest value.
                string corpUrl = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.CorpSite;

                HashSet<string> urlSet = new HashSet<string>();
                // If the page number has no entry or the lookup fails, the outer catch logs it and
                // nothing is shown for the page.
                RecordItem[] recordItems = keywordRecord.PageRecordInfoDic[pageNo].RecordItems;
                if(recordItems !=null)
                {
                    string filepath =null;
                    //1、判断盗用词
                    for (int i = 0; i < recordItems.Length; i++)
                    {
                        RecordItem recordItem = recordItems[i];
                        // Every item is stamped with the page's local file path before checking,
                        // so the screenshot path chosen below is always that page file.
                        filepath = keywordRecord.PageRecordInfoDic[pageNo].LocalFilePath;
                        recordItem.LocalFilePath = filepath;
                        // An item counts only when checkStealYn reports theft and its position
                        // matches the record's side; allSide accepts both left and right items.
                        if (analysisTool.checkStealYn(brand_word, recordItem, corpUrl) && 
                            ((keywordRecord.Side == Side.leftSide && recordItem.IsLeft) ||
                            (keywordRecord.Side == Side.rightSide && !recordItem.IsLeft) || keywordRecord.Side == Side.allSide))
                        {
                            had = true;
                            if (String.IsNullOrEmpty(path))
                            {
                                path = recordItem.LocalFilePath;
                            }
                            // The HashSet drops repeated URLs, so an ad appearing twice on the
                            // page is listed once.
                            urlSet.Add(recordItem.Url);
                        }
                    }
                }
                // A screenshot of the saved page is made only when at least one item matched;
                // HtmlToImgTool receives the monitor time fixed at construction.
                if (had)
                {
                    //2、保存截图
                    HtmlToImgTool tool = new HtmlToImgTool(monitorTime);
                    tool.createImageFile(path);
                }
                //3、显示于主界面
                if (txtoutput_price != null)
                {
                    urlstr = string.Format("\r\n{0} {1} 关键词：{2} 第{3}页:\r\n", getSearchEngineName(keywordRecord.Se), getRegionName(keywordRecord.Region), keyword, pageNo);
                    // The display shows 无 when no brand word is set, even though the check above
                    // used the keyword in its place.
                    urlstr += string.Format("品牌词:" + (string.IsNullOrEmpty(keywordRecord.Brandword) ? "无" : keywordRecord.Brandword) + "\r\n");
                    // urlSet is non-empty exactly when had is true, so this branch agrees with
                    // whether a screenshot was taken.
                    if (urlSet.Count > 0)
                    {
                        urlstr += string.Format("有无盗用: 有\r\n");
                        foreach (string u in urlSet)
                        {
                            urlstr += string.Format("URL:{0}\r\n", u);
                        }
                    }
                    else
                    {
                        urlstr += string.Format("有无盗用: 无\r\n");
                    }
                    CLFunction.OutputLog(txtoutput_price, urlstr);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 下载快照文件到本地。
        /// </summary>
        /// <param name="keywordRecord"></param>
        /// <param name="pageNo"></param>
        /// <returns></returns>
        private string downLoadSnapShotFileToLocal(KeywordRecord keywordRecord, int pageNo)
        {
            // Only the first record item's snapshot URL is used; the page's other items are
            // ignored.
            string keyword = keywordRecord.Keyword;
            string filepath = null;
            string snapshoturl = null;
            bool isTrueDownload = false;
            RecordItem[] recordItems = keywordRecord.PageRecordInfoDic[pageNo].RecordItems;
            if (recordItems.Length > 0)
                snapshoturl = recordItems[0].SnapshotUrl;
            if (snapshoturl != null)
            {
                // The name joins region, engine, keyword, page and record time, for example
                // 本地_Baidu_x_1_20200101120000.html, under htmls\ and a per-day folder in the
                // user's data path.
                string filename = getRegionName(keywordRecord.Region) + "_" + keywordRecord.Se + "_" + keyword + "_" + pageNo + "_" + keywordRecord.Date.ToString("yyyyMMddHHmmss") + ".html";
                string dirpath = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\htmls";
                if (!Directory.Exists(dirpath))
                    Directory.CreateDirectory(dirpath);
                dirpath = dirpath + "\\" + keywordRecord.Date.ToString("yyyyMMdd");
                if (!Directory.Exists(dirpath))
                    Directory.CreateDirectory(dirpath);
                filepath = dirpath + "\\" + filename;

                // Tries at most 14 times, since tryNo runs from 1 to 14; each failure is logged
                // and the next attempt overwrites the same file.
                for (int tryNo = 1; tryNo < 15; tryNo++)
                {
                    try
                    {
                        webClient.DownloadFile(snapshoturl, filepath);
                        // The first read uses the default reader encoding only so
                        // CrawlerTool.GetEncoding can find the page's charset; the file is then
                        // reread in that charset.
                        FileStream fs = new FileStream(filepath, FileMode.Open);
                        StreamReader sr = new StreamReader(fs);
                        string str = sr.ReadToEnd();
                        fs.Close();
                        fs.Dispose();
                        str = File.ReadAllText(filepath, Encoding.GetEncoding(CrawlerTool.GetEncoding(str)));
                        File.Delete(filepath);
                        // Removes onerror attributes whose quoted value contains no whitespace,
                        // then writes the text back in the detected charset.
                        Regex regex = new Regex("onerror=\"(\\S)*\"");
                        str = regex.Replace(str, "");
                        File.WriteAllText(filepath, str, Encoding.GetEncoding(CrawlerTool.GetEncoding(str)));
                        isTrueDownload = true;
                        break;
                    }
                    catch (Exception e)
                    {
                        CLLog.Error("下载文件失败！", e);
                        continue;
                    }
                }
            }
            // Returns an empty string, not null, when there was no snapshot URL or every attempt
            // failed.
            if (!isTrueDownload)
                filepath = string.Empty;
            return filepath;
        }
        /// <summary>
        /// 根据地域实体类获取地域的中文名称。
        /// </summary>
        /// <param name="region">地域实体类</param>
        /// <returns>地域的中文名称</returns>
        private string getRegionName(RemoteRegion region)
        {
            // A null region means the local machine, shown as 本地.
            return region != null ? region.RegionName : "本地";
        }
        /// <summary>
        /// 根据搜索引擎的枚举类型获取搜索引擎的中文名称。
        /// </summary>
        /// <param name="searchEngine">搜索引擎枚举</param>
        /// <returns>搜索引擎的中文名称</returns>
        private string getSearchEngineName(SearchEngine searchEngine)
        {
            // Engines other than Baidu, Google and Sogou yield an empty name, which leaves a gap
            // in the header lines.
            string result = string.Empty;
            if (searchEngine == SearchEngine.Baidu) result = "百度";
            else if (searchEngine == SearchEngine.Google) result = "谷歌";
            else if (searchEngine == SearchEngine.Sogou) result = "搜狗";
            return result;
        }
        /// <summary>
        /// 获取关键词与品牌词的字典。
        /// </summary>
        /// <param name="keywordDic"></param>
        /// <returns></returns>
        private Dictionary<string, string> getBrandDic(Dictionary<SearchEngine, List<KeywordRecord>> keywordDic)
        {
            // Keys are keywords and values their brand words; a repeated keyword keeps the brand
            // word of its first record.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            foreach (var se in keywordDic.Keys)
            {
                List<KeywordRecord> krs = keywordDic[se];
                if (krs != null)
                {
                    for (int m = 0; m < krs.Count; m++)
                    {
                        KeywordRecord keywordRecord = krs[m];
                        if (!dic.ContainsKey(keywordRecord.Keyword))
                            dic.Add(keywordRecord.Keyword, keywordRecord.Brandword);
                    }
                    // Stops after the first non-null list, so keywords that appear only under a
                    // later engine are not included.
                    break;
                }
            }
            return dic;
        }
        /// <summary>
        /// 排名内嵌库
        /// </summary>
        private void InitLibraryAccDic()
        {
            try
            {
                // Replaces UserDic with a new dictionary on every construction, so accounts from
                // an earlier instance do not remain.
                Settings settings = GarraVia.Common.Settings.GetInstance();
                settings.UserDic = new Dictionary<string, AccountInfo>();
                List<NorraTor.Entity.TalneVan> accounts = UserInfoHelper.GetInstance().Account.CurUserAccountInfo;
                if (accounts != null)
                {
                    AccountInfo accountinfo;
                    foreach (NorraTor.Entity.TalneVan account in accounts)
                    {
                        accountinfo = new AccountInfo();
                        // Only accounts whose SE equals the Baidu media type and whose ChannelId
                        // is 1 are copied.
                        if (account.SE == (int)MediaType.Baidu && account.ChannelId == 1)//只取出百度的
                        {
                            accountinfo.accname = account.Accname;
                            accountinfo.accpassword = account.Accpass;
                            accountinfo.mccname = account.Mcc;
                            accountinfo.mccpassword = account.Mccpwd;
                            // isMcc is set only when the account has an MCC password and developer
                            // token and its Mcc value is not already a key in UserDic, which is
                            // keyed by account name.
                            if (!settings.UserDic.ContainsKey(account.Mcc) && !string.IsNullOrEmpty(account.Mccpwd) && !string.IsNullOrEmpty(account.DeveloperToken))
                            {
                                accountinfo.isMcc = true;
                            }
                            else
                            {
                                accountinfo.isMcc = false;
                            }
                            // A repeated account name makes Add throw; the catch below logs it and
                            // leaves UserDic holding only the accounts added before the duplicate.
                            settings.UserDic.Add(account.Accname, accountinfo);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
    }
}
