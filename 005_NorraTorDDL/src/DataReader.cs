/*
 * Acts as a facade that forwards client requests to remote service data sources and hands their
 * results back: revenue, customer report, keyword, idea, plan, unit, optimisation settings, rule,
 * task, account, user, async job and quota. Most methods create a new data source per call and
 * pass their arguments straight through, while GetKeywordByMatch and GetIdeaByMatch use data
 * source instances held in fields. The Kudu search-word report is fetched directly over HTTP with
 * RestSharp. GetAGSearchWordDataForKudu pages through GetHttpWebResponse, which maps each JSON row
 * to AGReportData with periods from GetStartDiff and GetEndDiff, and MergeData then sums rows that
 * share a key through the dicReportData field. AGSmbUserValid folds several login results together
 * per customer id with the license compare helpers, and GetAGDefaultAccount caches default
 * accounts per media id in the logged-in user's account info.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web;
using System.Configuration;

using NorraTor.Entity;
using NorraTor.DDL.customerReportService;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NorraTor.DDL.keywordService;
using NorraTor.Function;
using System.Net;
using System.Web.Script.Serialization;
using RestSharp;
using NorraTor.DDL.revService;
using NorraTor.DDL.asyncJobWebService;
using NorraTor.Common;
using System.Threading;
using NorraTor.Entity.TaskManager;
using NorraTor.DDL.ideaService;
using NorraTor.DDL.TaskService;
using TIME_LEVEL = NorraTor.DDL.customerReportService.TIME_LEVEL;
using AnalysisDataRes = CustomerReportWebServiceV4.entity.AnalysisDataRes;
namespace NorraTor.DDL
{
    /// <summary>
    /// 远程数据访问。
    /// </summary>
    /// 
    public class DataReader
    {
        /// <summary>
        /// 获取通用分析报表数据
        /// </summary>
        /// <returns></returns>
        public List<AGTrackingEvt> GetTrackingEventData(DateTime startDate, DateTime endDate, int[] eids, string preSymbol)
        {
            // Creates a new RevServiceDataSource for this call only, so nothing is kept between
            // calls; the arguments and the result pass through unchanged.
            RevServiceDataSource revservice = new RevServiceDataSource();
            return revservice.GetTrackingEventData(startDate, endDate, eids, preSymbol);
        }
        /// <summary>
        /// 获取通用分析报表数据(Kudu)
        /// </summary>
        /// <returns></returns>
        public List<AGTrackingEvt> GetTrackingEventDataForKudu(DateTime startDate, DateTime endDate, int days, int eid, int page,out int allPageNum, out List<LevelClick> levelClickList)
        {
            // The data source receives eid before days, the reverse of this method's parameter
            // order, and fills allPageNum and levelClickList through its own out parameters.
            RevServiceDataSource revservice = new RevServiceDataSource();
            return revservice.GetTrackingEventDataForKudu(startDate, endDate, eid, days, page, out allPageNum, out levelClickList);
        }
        /// <summary>
        /// 获取通用分析报表流程数据
        /// </summary>
        /// <returns></returns>
        public List<ClickLevel> GetTrackingEventRouteData(DateTime startDate, DateTime endDate, int[] eids)
        {
            // Forwards the date range and event ids to a new RevServiceDataSource and returns its
            // route list as is.
            RevServiceDataSource revservice = new RevServiceDataSource();
            return revservice.GetTrackingEventRouteData(startDate, endDate, eids);
        }
        /// <summary>
        /// 获取Rev数据更新时间
        /// </summary>
        /// <returns></returns>
        public AGUpdateTimeInfo[] GetRevMinUpdateTimeByDate(AGUpdateTimeInfo[] agUpdateTime)
        {
            // The array passed in is handed to the rev service, and whatever array the service
            // returns is what the caller gets.
            RevServiceDataSource revservice = new RevServiceDataSource();
            return revservice.GetRevMinUpdateTimeByDate(agUpdateTime);
        }

        /// <summary>
        /// 搜索词报表
        /// </summary>
        /// <param name="accid"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="rptType">报表类型</param>
        /// <returns></returns>
        public List<AGReportData> GetAGSearchWordData(int[] accids, DateTime startDate, DateTime endDate, string rptType)
        {
            // Delegates to a new CustomerReportServiceDataSource; rptType is passed through as a
            // string and is not checked here.
            CustomerReportServiceDataSource customerreport = new CustomerReportServiceDataSource();
            return customerreport.GetAGSearchWordData(accids, startDate, endDate, rptType);
           
        }

        /// <summary>
        /// 搜索词报告
        /// </summary>
        /// <param name="accids"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="rptType">报表类型</param>
        /// <returns></returns>
        public List<AGReportData> GetAGSearchWordDataForKudu(int[] accids, DateTime startDate, DateTime endDate, string rptType)
        {   
               // Collects rows from every page before they are merged. If any step throws, the
               // catch replaces this list with an empty one, so callers get an empty list rather
               // than an exception.
               List<AGReportData> aglist=new List<AGReportData>();
               HttpWebResponse resp = null;
               try
               {
                   // cid and the token are read from the UserInfoHelper singleton's current
                   // account, so a user must be logged in first; a null Account throws
                   // NullReferenceException here, which ends in the catch with an empty result.
                   int cid = UserInfoHelper.GetInstance().Account.UserCID;
                   List<int> accidList = accids.ToList();
                   int timeLevel = 2;
                   int device = 1;//默认为1
                   string headertoken = UserInfoHelper.GetInstance().Account.AuthHeader.Token;
                   //第一页数据

                   int allPageNum = 0;
                   // Page 1 is requested first because it reports the total row count;
                   // GetHttpWebResponse turns that into allPageNum as ceiling(total / 500). For
                   // example, a total of 1200 gives 3 pages, so the loop then fetches pages 2 and
                   // 3. If GetHttpWebResponse fails it returns null, AddRange throws
                   // ArgumentNullException, and the catch returns an empty list.
                   List<AGReportData> lst = GetHttpWebResponse(urlForKudu, cid, accidList, startDate, endDate, device, headertoken, rptType, 1, out allPageNum);
                   aglist.AddRange(lst);

                   // Each later call rewrites allPageNum, so the loop bound follows the total
                   // reported by the most recent page. A non-OK response sets it to 0, which ends
                   // the loop early.
                   for (int i = 2; i <= allPageNum; i++)
                   {

                       List<AGReportData> lstOtherPage = GetHttpWebResponse(urlForKudu, cid, accidList, startDate, endDate, device, headertoken, rptType, i, out allPageNum);
                       aglist.AddRange(lstOtherPage);
                       // Pauses one second after each extra page, so fetching n pages adds at
                       // least n-1 seconds to the network time.
                       Thread.Sleep(1000);

                   }
                   //处理数据
                   aglist = MergeData(aglist, rptType);
               }
               catch (Exception e)
               {
                   // Any failure in paging or merging is logged together with the exception.
                   CLLog.Error("执行AddAGReportDownloadTaskForKudu()时发生错误！", e);
                   // Rows already gathered from earlier pages are discarded, so the result is all
                   // pages or nothing.
                   aglist = new List<AGReportData>();
               }
               finally
               {
                   if (resp != null)
                      resp.Close();
               }
            // Returns the merged list, or an empty list after a failure; it is never null.
            return aglist;
        }
        /// <summary>
        /// Holds the merged records keyed by the composite key built in MergeData; as an instance
        /// field it keeps its entries after MergeData returns.
        /// </summary>
        public Dictionary<string, AGReportData> dicReportData = new Dictionary<string, AGReportData>();
        /// <summary>
        /// Collapses rows that share search word, src3, period start day, period end day and
        /// rptType into one record. Orev, Click and the 24 REV slots are summed into the first
        /// record seen for each key. Because that first record object is changed in place, the
        /// caller's input records are modified as well.
        /// </summary>
        private List<AGReportData> MergeData(List<AGReportData> list,string rptType)
        {
            List<AGReportData> aglist = new List<AGReportData>();
            // Clearing first keeps keys from an earlier call out of this result, since the
            // dictionary is an instance field that lives across calls.
            dicReportData.Clear();

            foreach (AGReportData a in list)
            {
                //加入key是搜索词+市场+开始时间+结束时间
                string key = a.SearchWord+"_"+a.NewSrc3+"_"+ a.StartDiff.ToString("yyyy-MM-dd")+"_"+ a.EndDiff.ToString("yyyy-MM-dd")+"_"+rptType;
                // With weekly type "4", rows dated Monday through Sunday of the same week get the
                // same StartDiff and EndDiff, so for one search word and src3 they share a key and
                // merge into a single weekly row. With daily type "5", only rows for the same day
                // merge.
                if (dicReportData.ContainsKey(key)) //key已经存在，进入判断
                {
                    // existingData is the object stored on first sight, so every later duplicate
                    // accumulates into that same instance.
                    AGReportData existingData = dicReportData[key];
                    // For example, an existing Orev of 10.5 plus an incoming 4.5 gives 15.0.
                    existingData.Orev = existingData.Orev + a.Orev;
                    // Click counts add the same way; for example, 3 plus 5 gives 8.
                    existingData.Click = existingData.Click + a.Click;
                    // REV is the existing record's own array, so the loop writes straight into it.
                    // Both arrays need at least 24 entries, which GetHttpWebResponse provides by
                    // allocating exactly 24, and a null REV2 would throw.
                    double[] REV = existingData.REV;
                    double[] REV2 = a.REV;
                    // i runs from 1 to 24, so slots 0 to 23 are summed pairwise.
                    for (int i = 1; i < 25; i++)
                    {
                        REV[i - 1] = REV[i - 1] + REV2[i - 1];
                    }
                    // Assigns back the same array reference, which already holds the sums.
                    existingData.REV = REV;

                }
                else
                {
                    // The first occurrence of a key is stored as is, without a copy.
                    dicReportData.Add(key, a);
                }


            }
            // The result is built from every entry in dicReportData, which holds only the
            // records merged from this call's list.
            foreach (var v in dicReportData)
            {
                // Each merged record is added once, in the dictionary's enumeration order rather
                // than the input order.
                aglist.Add(dicReportData[v.Key]);
            }

            // An empty input list gives an empty result list.
            return aglist;
        }

        /// <summary>
        /// 获取开始时间
        /// </summary>
        /// <param name="dt">返回结果时间（每条结果具体时间）</param>
        /// <param name="startDate">设定的开始时间</param>
        /// <param name="rptType">报表类型(日报-5，周报-4,月报-3,总结-8)</param>
        /// <returns></returns>
        private DateTime GetStartDiff(DateTime dt, DateTime startDate, string rptType)
        {

            // rptType values other than "3", "4", "5" and "8" match no case, so MinValue is
            // returned.
            DateTime res = DateTime.MinValue;
            switch (rptType)
            {
                case "3"://月报
                    // dt.AddDays(1 - dt.Day) is the first day of dt's month; for example, a dt on
                    // the 17th moves back 16 days. If the requested startDate is later than that
                    // day, the period start is clipped to startDate.
                    if (DateTime.Compare(startDate, dt.AddDays(1 - dt.Day))>0)
                    {
                        res = startDate;
                    }
                    else
                    {
                        res = dt.AddDays(1 - dt.Day);
                    }
                    break;
                case "4"://周报
                    // DayOfWeek counts Sunday as 0; remapping it to 7 makes Monday 1, so
                    // dt.AddDays(1 - d) is the Monday of dt's week. For example, a Wednesday (d =
                    // 3) goes back 2 days and a Sunday goes back 6.
                    int d = (int)dt.DayOfWeek;
                    if (d == 0)
                    {
                        d = 7;
                    }
                    // The week start is clipped to startDate when the requested range begins after
                    // that Monday, for example mid-week.
                    if (DateTime.Compare(startDate, dt.AddDays(1 - d)) > 0)
                    {
                        res = startDate;
                    }
                    else
                    {
                        res = dt.AddDays(1 - d);
                    }
                    break;
                case "5"://日报
                    // For daily reports the period starts on the row's own date, including any
                    // time of day it carries.
                    res = dt;
                    break;
                case "8"://总结
                    // For summary reports every row's period starts at the requested startDate.
                    res = startDate;
                    break;

            }
            // The caller stores this as the record's StartDiff, which MergeData uses as part of
            // its key.
            return res;

        }
        /// <summary>
        /// 获取结束时间
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="endDate"></param>
        /// <param name="rptType"></param>
        /// <returns></returns>
        private DateTime GetEndDiff(DateTime dt, DateTime endDate, string rptType)
        {

            // Unmatched rptType values return MinValue, the same as GetStartDiff.
            DateTime res = DateTime.MinValue;
            switch (rptType)
            {
                case "3"://月报
                    // First of the month plus one month minus one day is the last day of dt's
                    // month; for example, a row in a 30-day month gives day 30. The period ends
                    // there if endDate is later, and at endDate otherwise.
                    if (DateTime.Compare(endDate, dt.AddDays(1 - dt.Day).AddMonths(1).AddDays(-1)) > 0)
                    {
                        res = dt.AddDays(1 - dt.Day).AddMonths(1).AddDays(-1);
                    }
                    else
                    {
                        res = endDate;
                    }
                    break;
                case "4"://周报
                    // The same Sunday-to-7 remap as GetStartDiff, so the week runs Monday to
                    // Sunday.
                    int d = (int)dt.DayOfWeek;
                    if (d == 0)
                    {
                        d = 7;
                    }
                    // The Monday plus 6 days is the Sunday of dt's week; the period ends on that
                    // Sunday unless endDate falls earlier.
                    if (DateTime.Compare(endDate, dt.AddDays(1 - d).AddDays(6)) > 0)
                    {
                        res = dt.AddDays(1 - d).AddDays(6);
                    }
                    else
                    {
                        res = endDate;
                    }
                    break;
                case "5"://日报
                    // For daily reports the period ends on the row's own date, so start and end
                    // are equal.
                    res = dt;
                    break;
                case "8"://总结
                    // For summary reports every row's period ends at the requested endDate.
                    res = endDate;
                    break;

            }
            // The caller stores this as EndDiff, which is also part of MergeData's key.
            return res;

        }


        /// <summary>
        /// 搜索词报表查询
        /// </summary>
        /// <param name="url"></param>
        /// <param name="cid"></param>
        /// <param name="accidList"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="timeLevel"></param>
        /// <param name="headertoken"></param>
        /// <param name="rptType"></param>
        /// <returns></returns>
        public List<AGReportData> GetHttpWebResponse(string url, int cid, List<int> accidList, DateTime startDate, DateTime endDate, int timeLevel, string headertoken, string rptType, int page, out int allPageNum)
        {
            // Returns an empty list on a non-OK status, unreadable JSON, a nonzero code or no
            // rows, but returns null if any exception is thrown, so callers must handle both
            // cases.
            List<AGReportData> aglist = new List<AGReportData>();
            // allPageNum must be assigned before any return; it stays 0 unless a successful
            // response reports a total.
            allPageNum = 0;
            // The page size is fixed at 500 rows and is also the divisor for allPageNum.
            int size=500;
            try
            {
                // url is the base address; the relative searchword/get resource below is resolved
                // against it.
                RestClient client = new RestClient(url);

                JavaScriptSerializer jss = new JavaScriptSerializer();
                // All ids are joined inside one quoted string; for example, ids 3 and 7 give
                // ["3,7"], a one-element JSON array. An empty list gives [""].
                string accids = String.Format("[\"{0}\"]", String.Join(",", accidList));
                // Filters on accid with the IN operator, whatever the number of ids.
                string filtering = "[{\"field\":\"accid\",\"operator\":\"IN\",\"values\":" + accids + "}]";
                // Sorts by click descending, then by search word ascending, so rows with equal
                // clicks come back in a fixed order.
                string sorts = "[{\"field\":\"click\",\"type\":\"DESC\"},{\"field\": \"searchword\", \"type\": \"ASC\"}]";
                // Dates are sent as yyyy-MM-dd, so any time of day in startDate and endDate is
                // dropped. The query always sends timeLevel=1, and the timeLevel parameter of this
                // method is not used in it.
                RestRequest restRequest = new RestRequest(string.Format("searchword/get?cid={0}&filtering={1}&timeLevel=1&startDate={2}&endDate={3}&sorts={4}&page={5}&size={6}", cid, filtering,startDate.ToString("yyyy-MM-dd"), endDate.ToString("yyyy-MM-dd"), sorts, page,size), Method.GET);
                // The auth token travels in a header named token, not in the query string.
                restRequest.AddHeader("token", headertoken);
                IRestResponse resp = client.Execute(restRequest);
                
                // Only HTTP 200 is parsed; any other status leaves the list empty and allPageNum
                // at 0.
                if (resp.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    // DeserializeJsonObject returns null instead of throwing for empty or
                    // unparsable content, hence the null check that follows.
                    JObject jsondata = DeserializeJsonObject(resp.Content);
                    // A response without a code field makes ToString throw here, which ends in the
                    // catch and returns null.
                    if (jsondata != null && jsondata["code"].ToString() == "0")
                    {
                        int total = 0;
                        // If total cannot be parsed, TryParse leaves it at 0, which gives zero
                        // pages.
                        int.TryParse(jsondata["data"]["total"].ToString(), out total);
                        // For example, a total of 1001 divided by 500 is 2.002, and the ceiling
                        // makes 3 pages; a total of 0 gives 0 pages.
                        allPageNum = (int)Math.Ceiling((double)total / size);

                       JToken datajtoken= jsondata["data"]["list"];
                        // A missing or empty list returns the empty aglist while still reporting
                        // allPageNum.
                        if (datajtoken != null && datajtoken.Count() > 0)
                        {
                            for (int i = 0; i < datajtoken.Count(); i++)
                            { 
                                AGReportData ags=new AGReportData();
                                // Holds 24 values, one for each of the fields rev1 through rev24.
                                double[] rev=new double[24];
                                // Each field is read by name. A missing field makes the indexer
                                // yield null, ToString then throws, and the whole page returns
                                // null.
                                ags.AccName = datajtoken[i]["accname"].ToString();
                                ags.Des1 = datajtoken[i]["medianame"].ToString();
                                ags.Des2 = datajtoken[i]["channelname"].ToString();
                                ags.Des3 = datajtoken[i]["campaignname"].ToString();
                                ags.Des4 = datajtoken[i]["adgroupname"].ToString();
                                ags.Des5 = datajtoken[i]["adname"].ToString();
                                ags.SearchWord = datajtoken[i]["searchword"].ToString();
                                ags.NewSrc3 = datajtoken[i]["src3"].ToString();
                                ags.MatchTypeDes = datajtoken[i]["matchtype"].ToString();
                                double parsedOrev;
                                // A value that cannot be parsed leaves 0 rather than failing the
                                // row; the same applies to click.
                                double.TryParse(datajtoken[i]["orev"].ToString(), out parsedOrev);
                                ags.Orev =parsedOrev;
                                int parsedClick;
                                int.TryParse(datajtoken[i]["click"].ToString(), out parsedClick);
                                ags.Click = parsedClick;
                              DateTime dt;
                                // An unparsable dateline leaves dt at DateTime.MinValue, which
                                // then feeds the period calculations.
                                DateTime.TryParse(datajtoken[i]["dateline"].ToString(), out dt);
                              // The period is derived per row from its date and the report type,
                              // so later merging can group rows by week, month or the whole range.
                              ags.StartDiff = GetStartDiff(dt, startDate, rptType);
                                ags.EndDiff = GetEndDiff(dt, endDate, rptType);
                                // The requested range is stored alongside the derived period on
                                // every row.
                                ags.StartDate = startDate;
                                ags.EndDate = endDate;
                                // r runs from 1 to 24 and maps field rev{r} to slot r-1; for
                                // example, rev1 goes to slot 0 and rev24 to slot 23.
                                for(int r=1;r<25;r++)
                                {
                                    double parsedRev;
                                    double.TryParse(datajtoken[i]["rev"+r].ToString(), out parsedRev);
                                    int index=r-1;
                                    rev[index] = parsedRev;
                                }
                                ags.REV =rev;
                                aglist.Add(ags);

                           
                            }
                        
                        }
                    }
                }
                // Rows keep the server's order.
                return aglist;
            }
            catch (Exception e)
            {

                // Logs the exception before signalling failure.
                CLLog.Error("执行GetHttpWebResponse()时发生错误！", e);
                // null here, unlike the empty list elsewhere, marks an exception.
                return null;
            }


        }

        /// <summary>
        /// 转换得到的JSON格式对象
        /// </summary>
        /// <param name="jsonStr"></param>
        /// <returns></returns>
        private JObject DeserializeJsonObject(string jsonStr)
        {
            // Stays null for null or empty input and whenever parsing fails.
            JObject returnJsonObj = null;
            try
            {
                if (!string.IsNullOrEmpty(jsonStr))
                {
                    // The cast needs a top-level JSON object; a top-level array makes it throw
                    // InvalidCastException, which the catch also logs.
                    returnJsonObj = (JObject)JsonConvert.DeserializeObject(jsonStr);
                }
            }
            catch (Exception ex)
            {
                // The whole input string is written to the log together with the exception.
                CLLog.Error("无法转换JSON,jsonStr:" + jsonStr, ex);
            }
            return returnJsonObj;
        }

        //获取过滤参数
        public string getfilterfiled(List<int> accidList)
        {
            // A null accidList returns this empty string.
            String filtering = "";
            string c = string.Empty;
            String accidValues = "";
            if (accidList != null)
            {
                Filtering filter = new Filtering();
                filter.field = "accid";



                if (accidList.Count == 1)
                {
                    c = "EQUALS";



                }
                else
                {

                    c = "IN";


                }
                // Uses the same quoting as GetHttpWebResponse; for example, ids 3 and 7 give
                // ["3,7"].
                accidValues = String.Format("[\"{0}\"]", String.Join(",", accidList));


                // The result has the same shape as the filtering parameter sent by
                // GetHttpWebResponse.
                filtering = "[{\"field\":\"accid\",\"operator\":\"IN\",\"values\":" + accidValues + "}]";


            }
            return filtering;
  
        }

        /// <summary>
        /// 根据关键词获取来源
        /// </summary>
        /// <param name="kwList"></param>
        /// <returns></returns>
        public string[] GetSrc3ByKeyWord(List<AGDescription> kwList)
        {
            // Creates a local KeywordServiceDataSource, not the keywordservice field, and returns
            // the service's src3 values as is.
            KeywordServiceDataSource keywordservice = new KeywordServiceDataSource();
            return keywordservice.GetSrc3ByKeyWord(kwList);
        }

        /// <summary>
        /// 根据计划组读取关键词信息
        /// </summary>
        /// <param name="accid"></param>
        /// <returns></returns>
        public AGDescription[] GetKW(int accid, string plan, string group)
        {

            // Looks up keywords by account, plan and group through a new keyword data source.
            KeywordServiceDataSource keywordservice = new KeywordServiceDataSource();
            return keywordservice.GetKW(accid, plan, group);
        }

        /// <summary>
        /// 根据ukeys读取关键词信息
        /// </summary>
        /// <param name="ukeys"></param>
        /// <returns></returns>
        public AGDescription[] GetKWInfoByUkey(string[] ukeys)
        {
            // Looks up keyword details by ukey; the array passes through unchanged.
            KeywordServiceDataSource keywordservice = new KeywordServiceDataSource();
            return keywordservice.GetKWInfoByUkey(ukeys);
        }

        /// <summary>
        /// A shared instance created with each DataReader. GetIdeaByMatch uses it, while
        /// GetSrc3ByIdea and GetIdea declare locals of the same name that hide it.
        /// </summary>
        private IdeaServiceDataSource ideaservice = new IdeaServiceDataSource();
         /// <summary>
         /// Read when the DataReader is constructed; null when the WebServiceAddrForKudu setting
         /// is absent (the Kudu calls then fail inside their own try).
         /// </summary>
         public string urlForKudu= ConfigurationSettings.AppSettings["WebServiceAddrForKudu"];

        /// <summary>
        /// 根据创意获取来源
        /// </summary>
        /// <param name="ideaList"></param>
        /// <returns></returns>
        public string[] GetSrc3ByIdea(List<AGDescription> ideaList)
        {
            // This local hides the ideaservice field, so a new instance serves each call.
            IdeaServiceDataSource ideaservice = new IdeaServiceDataSource();
            return ideaservice.GetSrc3ByIdea(ideaList);
        }

        /// <summary>
        /// A shared instance used by GetKeywordByMatch; the other keyword methods create their own
        /// local instances.
        /// </summary>
        KeywordServiceDataSource keywordservice = new KeywordServiceDataSource();

        /// <summary>
        /// 读取优化方案中的关键词列表
        /// </summary>
        /// <returns>优化方案中关键词数组</returns>
        public List<AGDescription> GetOptKwData(int uid)
        {

            // Each optimisation-setting method below creates its own OptSettingServiceDataSource
            // and forwards to it.
            OptSettingServiceDataSource optsettingservice = new OptSettingServiceDataSource(); 
            return optsettingservice.GetOptKwData(uid);

        }
        /// <summary>
        /// 读取优化方案中的创意列表
        /// </summary>
        /// <returns>优化方案中创意数组</returns>
        public List<AGDescription> GetOptIdeaData(int uid)
        {

            // Returns the idea list of the optimisation plan identified by uid.
            OptSettingServiceDataSource optsettingservice = new OptSettingServiceDataSource();
            return optsettingservice.GetOptIdeaData(uid);

        }

        /// <summary>
        /// 得到所有优化方案
        /// </summary>
        /// <returns></returns>
        public AGOptimizing[] GetAllOpt()
        {

           // Returns every optimisation plan the service reports.
           OptSettingServiceDataSource optsettingservice = new OptSettingServiceDataSource();
            return optsettingservice.GetAllOpt();
            
        }
        /// <summary>
        /// 得到所有引擎
        /// </summary>
        /// <returns></returns>
        public List<AGSchema> GetAllAGSchema()
        {
            // Each rule-service method below creates a new AGRuleServiceDataSource per call.
            AGRuleServiceDataSource agruleservice = new AGRuleServiceDataSource();
            return agruleservice.GetAllAGSchema();
        }
        /// <summary>
        /// 根据账户下载数据
        /// </summary>
        /// <param name="accid"></param>
        /// <returns></returns>
        public string[] DownLoadAGData(int accid)
        {
            // This overload returns the service's string array for one account.
            AGReportDownloadWebServiceDataSource ag = new AGReportDownloadWebServiceDataSource();
            return ag.DownLoadAGData(accid);

        }
        /// <summary>
        /// This overload returns nothing; the download goes to filepath for the given account and
        /// download date.
        /// </summary>
        public void DownLoadAGData(string filepath, TalneVan curTalneVan,string downDate)
        {
            AGReportDownloadWebServiceDataSource agReportDownloadWebServiceDataSource = new AGReportDownloadWebServiceDataSource();
            agReportDownloadWebServiceDataSource.DownLoadAGData(filepath, curTalneVan,downDate);
        }
        /// <summary>
        /// 添加AG优化方案
        /// </summary>
        /// <param name="optname">优化方案名称</param>
        /// <returns>0 成功 -1失败</returns>
        public int AddOpt(string optname)
        {
             // Per the existing doc comment, 0 means success and -1 means failure; the value comes
             // straight from the service.
             OptSettingServiceDataSource optsettingservice = new OptSettingServiceDataSource();
            return optsettingservice.AddOpt(optname);
        }
        /// <summary>
        /// 读取某个优化方案中的所有属性
        /// </summary>
        /// <param name="uid"> 满足条件的优化方案uid </param>
        /// <returns> AGOptimizing数组 </returns>
        public AGOptimizing[] GetOptAttribData(int uid)
        {
            OptSettingServiceDataSource optsettingservice = new OptSettingServiceDataSource();
            // Returns the attribute array of the plan identified by uid.
            return optsettingservice.GetOptAttribData(uid);
        }

        /// <summary>
        /// 删除一个优化属性
        /// </summary>
        /// <param name="uid"> 需要删除的覆盖属性所属的优化方案uid </param>
        /// <param name="agAttrib"> 需要删除的覆盖属性 </param>
        /// <returns>0 成功 -1失败</returns>
        public int DelOptAttrib(int uid, AGOptAttrib agAttrib)
        {
            OptSettingServiceDataSource optsettingservice = new OptSettingServiceDataSource();
           // Removes one attribute from plan uid; the result code comes from the service.
           return optsettingservice.DelOptAttrib(uid, agAttrib);
        }
        /// <summary>
        /// 添加一个要覆盖的属性
        /// </summary>
        /// <param name="uid"> 需要添加的优化方案uid </param>
        /// <param name="agAttrib"> 要添加的AGOptAttrib </param>
        /// <returns>0 成功 -1失败</returns>
        public int AddOptAttrib(int uid, AGOptAttrib agAttrib)
        {
            OptSettingServiceDataSource optsettingservice = new OptSettingServiceDataSource();
            // Adds one attribute to plan uid; the result code comes from the service.
            return optsettingservice.AddOptAttrib(uid, agAttrib);
        }

        /// <summary>
        /// 删除一个优化方案
        /// </summary>
        /// <param name="uid"> 需要删除的优化方案uid </param>
        /// <returns>0 成功 -1失败</returns>
        public int DelOpt(int uid)
        {
            OptSettingServiceDataSource optsettingservice = new OptSettingServiceDataSource();
            // Deletes plan uid on the service side.
            return optsettingservice.DelOpt(uid);
        }
        /// <summary>
        /// 返回Ukey列表中属于[关键词]的Ukey
        /// </summary>
        /// <param name="ukeys">当前选中的Ukey数组</param>
        /// <returns>Ukey数组</returns>
        public string[] GetUkeyKw(string[] ukeys)
        {
            OptSettingServiceDataSource optsettingservice = new OptSettingServiceDataSource();

            // Filters the given ukeys down to keywords on the service side.
            return optsettingservice.GetUkeyKw(ukeys);

        }

        /// <summary>
        /// 返回Ukey列表中属于[创意]的Ukey
        /// </summary>
        /// <param name="ukeys">当前选中的Ukey数组</param>
        /// <returns>Ukey数组</returns>
        public string[] GetUkeyIdea(string[] ukeys)
        {

            OptSettingServiceDataSource optsettingservice = new OptSettingServiceDataSource();

            // Filters the given ukeys down to ideas on the service side.
            return optsettingservice.GetUkeyIdea(ukeys);


        }
        /// <summary>
        /// 给优化方案加入关键词
        /// </summary>
        /// <param name="uid">优化方案ID</param>
        /// <param name="agDescriptionList">关键词信息的List</param>
        /// <returns>返回每个关键词的操作结果的Int数组,0-操作成功，1-操作失败，2-关键词已存在并更新成功，3-关键词已存在并更新失败</returns>
        public int[] AddOptKw(int uid, List<AGDescription> agDescriptionList)
        {
            OptSettingServiceDataSource optsettingservice = new OptSettingServiceDataSource();
            // Returns one result code per entry of agDescriptionList, in the service's order.
            return optsettingservice.AddOptKw(uid, agDescriptionList);
        }
        /// <summary>
        /// 给优化方案删除关键词
        /// </summary>
        /// <param name="uid">优化方案ID</param>
        /// <param name="agDescriptionList">关键词信息的List</param>
        /// <returns>返回每个关键词的操作结果的Int数组，0-操作成功，1-操作失败，2-关键词已删除</returns>
        public int[] DelOptKw(int uid, List<AGDescription> agDescriptionList)
        {
            OptSettingServiceDataSource optsettingservice = new OptSettingServiceDataSource();
            // Returns one result code per entry removed.
            return optsettingservice.DelOptKw(uid, agDescriptionList);
        }

        /// <summary>
        /// 给优化方案加入创意
        /// </summary>
        /// <param name="uid">优化方案ID</param>
        /// <param name="agDescriptionList">关键词信息List</param>
        /// <returns>返回每个关键词的操作结果的Int数组,0-操作成功，1-操作失败，2-关键词已存在并更新成功，3-关键词已存在并更新失败</returns>
        public int[] AddOptIdea(int uid, List<AGDescription> agDescriptionList)
        {
            OptSettingServiceDataSource optsettingservice = new OptSettingServiceDataSource();
            // Returns one result code per idea added.
            return optsettingservice.AddOptIdea(uid, agDescriptionList);
        }
        /// <summary>
        /// 给优化方案删减创意
        /// </summary>
        /// <param name="uid">优化方案ID</param>
        /// <param name="agDescriptionList">关键词信息List</param>
        /// <returns>返回每个关键词的操作结果的Int数组，0-操作成功，1-操作失败，2-创意已删除</returns>
        public int[] DelOptIdea(int uid, List<AGDescription> agDescriptionList)
        {
            OptSettingServiceDataSource optsettingservice = new OptSettingServiceDataSource();
            // Returns one result code per idea removed.
            return optsettingservice.DelOptIdea(uid, agDescriptionList);
        }

        /// <summary>
        /// 获取引擎的服务版本
        /// </summary>
        /// <returns></returns>
        public float GetServiceVer(string schemaKey)
        {
            AGRuleServiceDataSource agruleservice = new AGRuleServiceDataSource();
           // The version comes back as a float for the given schema key.
           return agruleservice.GetServiceVer(schemaKey);
        }
        /// <summary>
        /// 获取引擎的名称
        /// </summary>
        /// <returns></returns>
        public string GetName(string schemaKey)
        {
            AGRuleServiceDataSource agruleservice = new AGRuleServiceDataSource();
            // Returns the schema name for the given key.
            return agruleservice.GetName(schemaKey);
        }
        /// <summary>
        /// 下载文件数据
        /// </summary>
        /// <param name="schemaKey"></param>
        /// <returns></returns>
        public byte[] DownLoadfileData(string schemaKey)
        {
            AGRuleServiceDataSource agruleservice = new AGRuleServiceDataSource();
           // Returns the raw bytes the service gives for the schema key.
           return agruleservice.DownLoadfileData(schemaKey);
            
        }
        /// <summary>
        /// 上传文件数据
        /// </summary>
        /// <param name="data"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public int UpLoadfileData(byte[] data, string fileName)
        {
            AGRuleServiceDataSource agruleservice = new AGRuleServiceDataSource();
          // Sends the bytes under fileName and returns the service's status code.
          return  agruleservice.UpLoadfileData(data, fileName);
        }

        /// <summary>
        /// 添加引擎
        /// </summary>
        /// <returns></returns>
        public int AddAGSchema(AGSchema agSchema)
        {
            AGRuleServiceDataSource agruleservice = new AGRuleServiceDataSource();

          // Adds the schema and returns the service's status code.
          return  agruleservice.AddAGSchema(agSchema);

        }

        /// <summary>
        /// 报告中心下载数据
        /// </summary>
        /// <param name="key"></param>
        /// <param name="accids"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="timeLevel"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        public List<AGReportData> GetCostAndRev(string key, int[] accids, DateTime startDate,
                                                DateTime endDate, TIME_LEVEL timeLevel, int device)
        {
            CustomerReportServiceDataSource customerreport = new CustomerReportServiceDataSource();
            // Passes every argument, including the TIME_LEVEL enum and device, straight to a new
            // customer report data source.
            return customerreport.GetCostAndRev(key, accids, startDate, endDate, timeLevel, device);
        }

        /// <summary>
        /// 获得关键词分析数据
        /// </summary>
        /// <param name="accidint">账户accid</param>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns>AnalysisDataRes数组</returns>
        public List<AnalysisDataRes> GetKWValidData(int[] accidint, DateTime startDate, DateTime endDate)
        {
            CustomerReportServiceDataSource customerreport = new CustomerReportServiceDataSource();
           // Returns the analysis rows for the accounts and date range.
           return customerreport.GetKWValidData(accidint, startDate, endDate);
           
        }
        /// <summary>
        /// 获得关键词分析数据
        /// </summary>
        /// <param name="accidint">账户accid</param>
        /// <param name="timeBegin">开始时间</param>
        /// <param name="type">统计维度，1天，2周，3月</param>
        /// <returns>AnalysisDataRes list</returns>
        public List<AnalysisDataRes> GetKWAnalysisData(int[] accidint, DateTime timeBegin, STAT_TYPE type)
        {
            CustomerReportServiceDataSource customerreport = new CustomerReportServiceDataSource();
         // type selects day, week or month statistics and is passed through unchanged.
         return   customerreport.GetKWAnalysisData(accidint, timeBegin, type);


        }

        /// <summary>
        /// 根据查询类型返回词包数据
        /// </summary>
        /// <param name="words">搜索词数组</param>
        /// <param name="mode">搜索模式，1正向包查询  2反向包查询  3正反向包查询 4相包查询 5种子包查询 6 生成相关词</param>
        /// <param name="limit">查询个数，最大1000</param>
        /// <param name="orderby">排序方式，目前暂时保留参数，为将来做准备</param>
        /// <returns>BaiduSearchKeyword数组</returns>
        public List<BaiduSearchKeyword> GetKeywordsByModeOrderLimit(string[] words, int mode, int limit, int orderby)
        {
            WordSegmentationServiceDataSource wordservice = new WordSegmentationServiceDataSource();

           // mode and limit are passed through unchecked; any bound such as the 1000 noted above
           // is left to the service.
           return wordservice.GetKeywordsByModeOrderLimit(words, mode, limit, orderby);

            
        }



        /// <summary>
        /// 根据查询类型分词
        /// </summary>
        /// <param name="keyword">搜索词</param>
        /// <param name="mode">搜索模式，1正向包查询  2反向包查询  3正反向包查询 4相包查询 5种子包查询 6 生成相关词</param>
        /// <returns>分词结果</returns>
        public AGSegmention[] GetTokenizedWordByMode(string keyword, int mode, bool singelword, string[] wordtype)
        {
            WordSegmentationServiceDataSource wordservice = new WordSegmentationServiceDataSource();

            // Tokenises a single keyword through a new word segmentation data source.
            return wordservice.GetTokenizedWordByMode(keyword, mode, singelword, wordtype);

        
        }

        /// <summary>
        /// 根据查询类型分词
        /// </summary>
        /// <param name="keyword">搜索词数组</param>
        /// <param name="mode">搜索模式，1正向包查询  2反向包查询  3正反向包查询 4相包查询 5种子包查询 6 生成相关词</param>
        /// <returns>分词结果</returns>
        public AGSegmention[][] GetTokenizedWordsByMode(string[] keyword, int mode, bool singelword, string[] wordtype)
        {
            WordSegmentationServiceDataSource wordservice = new WordSegmentationServiceDataSource();

            // The batch form returns one segmentation array per input keyword.
            return wordservice.GetTokenizedWordsByMode(keyword, mode, singelword, wordtype);

            
        }

        /// <summary>
        /// 任务组管理
        /// </summary>
        /// <returns></returns>
        public List<AGTaskGroup> GetAGTaskGroupData()
        {
            // Each task-service method below creates its own TaskServiceDataSource per call.
            TaskServiceDataSource taskservice = new TaskServiceDataSource();
            return taskservice.GetAGTaskGroupData();
        }
        /// <summary>
        /// 添加任务信息
        /// </summary>
        /// <param name="agTaskInfo">任务信息</param>
        /// <returns></returns>
        public string AddTaskInfo(AGTaskInfo agTaskInfo)
        {
            TaskServiceDataSource taskservice = new TaskServiceDataSource();
            // Returns the string the service produces for the added task.
            return taskservice.AddTaskInfo(agTaskInfo);

           
        }
        
        /// <summary>
        /// 添加任务组
        /// </summary>
        /// <param name="agTaskGroup">任务组信息</param>
        /// <returns></returns>
        public int AddTaskGroup(AGTaskGroup agTaskGroup)
        {
            TaskServiceDataSource taskservice = new TaskServiceDataSource();
            // Returns the service's integer result for the new group.
            return taskservice.AddTaskGroup(agTaskGroup);
           
        }
        public int UpdateTaskInfo(AGTaskInfo agTaskInfo)
        {
            TaskServiceDataSource taskservice = new TaskServiceDataSource();
            // Updates a task and returns the service's integer result.
            return taskservice.UpdateTaskInfo(agTaskInfo);

            
        }
        public int UpdateTaskGroup(AGTaskGroup agTaskGroup)
        {
            TaskServiceDataSource taskservice = new TaskServiceDataSource();
            // Updates a group and returns the service's integer result.
            return taskservice.UpdateTaskGroup(agTaskGroup);

           
        }
        /// <summary>
        /// 获取创意信息
        /// </summary>
        /// <param name="accid"></param>
        /// <returns></returns>
        public AGDescription[] GetIdea(int accid, string plan, string group)
        {
            IdeaServiceDataSource ideaservice = new IdeaServiceDataSource();
            // This local hides the ideaservice field, so each call uses a new instance.
            return ideaservice.GetIdea(accid, plan, group);
        }

        public AGDescription[] GetPlan(int accid)
        {
            PlanServiceDataSource planservice = new PlanServiceDataSource();
            // Fetches the plans of one account from a new plan data source.
            return planservice.GetPlan(accid);
        }
      
        public AGDescription[] GetGroup(int accid, string plan)
        {
            UnitServiceDataSource unitservice = new UnitServiceDataSource();
            // Fetches the groups under one plan of an account from a new unit data source.
            return unitservice.GetGroup(accid, plan);
        }
         /// <summary>
        ///         添加任务配置信息
        /// </summary>
        /// <param name="agTaskScheduleConfig"></param>
        /// <returns></returns>
        public int AddTaskScheduleConfig(AGTaskScheduleConfig agTaskScheduleConfig)
        {
            TaskServiceDataSource taskservice = new TaskServiceDataSource();
            // Stores a schedule configuration and returns the service's code.
            return taskservice.AddTaskScheduleConfig(agTaskScheduleConfig);


        }
        /// <summary>
        /// 更新任务配置信息
        /// </summary>
        /// <param name="agTaskScheduleConfig"></param>
        /// <returns></returns>
        public int UpdateTaskScheduleConfig(AGTaskScheduleConfig agTaskScheduleConfig)
        {
            TaskServiceDataSource taskservice = new TaskServiceDataSource();
            // Updates a schedule configuration and returns the service's code.
            return taskservice.UpdateTaskScheduleConfig(agTaskScheduleConfig);

        }
        public int DelTaskScheduleConfig(int id)
        {
            TaskServiceDataSource taskservice = new TaskServiceDataSource();
            // Deletes the schedule configuration with the given id.
            return taskservice.DelTaskScheduleConfig(id);

        }
       /// <summary>
        /// 查询任务结果
       /// </summary>
       /// <param name="taskID">任务ID</param>
       /// <returns>AGTaskResult list</returns>
        public List<AGTaskResult> GetAGTaskResultData(string taskID)
        {
            TaskServiceDataSource taskservice = new TaskServiceDataSource();
            // Returns the result rows for one task id.
            return taskservice.GetAGTaskResultData(taskID);
        }
        /// <summary>
        ///         获取用户信息 
        /// </summary>
        /// <returns></returns>
        public AGUserInfo GetUserInfo()
        {
            UserWebServiceDataSource userservice = new UserWebServiceDataSource();
            // Reads user info from a new user data source.
            return userservice.GetUserInfo();
        }
       /// <summary>
        /// 根据账户归属查找对应的默认账户。
       /// </summary>
       /// <param name="mediaId">账户类型：360=0,百度=1,搜狗=2</param>
       /// <param name="channelId">归属账户：搜索=0,网盟=1,移动=2</param>
       /// <returns></returns>
        public List<TalneVan> GetAGDefaultAccount(int mediaId, int channelId)
        {
            // Stays null only when the service itself returns null, whether that result is fetched
            // or cached.
            List<TalneVan> accList = null;
            // The cache lives on the logged-in account and is keyed by mediaId alone. channelId is
            // not part of the key, so a later call with the same mediaId but another channelId
            // gets the list cached by the first call.
            if (!UserInfoHelper.GetInstance().Account.SuperAccoutInfo.ContainsKey(mediaId))
            {
                AGAccountServiceDataSource accountservice = new AGAccountServiceDataSource();
                // Only reached on the first request for this mediaId.
                accList = accountservice.GetAGDefaultAccount(mediaId, channelId);

                // Stores the fetched list so later calls skip the service.
                UserInfoHelper.GetInstance().Account.SuperAccoutInfo.Add(mediaId, accList);
            }
            else
            {
                // Returns the cached list object itself, so changes by a caller are visible to
                // later callers.
                accList = UserInfoHelper.GetInstance().Account.SuperAccoutInfo[mediaId];
            }
            return accList;

        }

        /// <summary>
        /// 读取某个结果文件
        /// </summary>
        /// <param name="fileName">结果文件地址</param>
        /// <returns> 文件byte数组 </returns>
        public byte[] ReadRusultFileData(string fileName)
        {
            TaskServiceDataSource taskservice = new TaskServiceDataSource();
            // Returns the bytes of the named result file.
            return taskservice.ReadRusultFileData(fileName);
        }
        /// <summary>
        /// 更改任务组状态
        /// </summary>
        /// <param name="id"></param>
        /// <param name="pause"></param>
        /// <returns></returns>
        public int UpdateTaskGroupPause(int id, int pause)
        {
            TaskServiceDataSource taskservice = new TaskServiceDataSource();
            // Sets the pause flag of a task group through the service.
            return taskservice.UpdateTaskGroupPause(id, pause);

            
        }
        /// <summary>
        /// 删除任务组信息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="taskIDs"></param>
        /// <returns>是否成功删除</returns>
        public int DelTaskGroup(int id, string taskIDs)
        {
            TaskServiceDataSource taskservice = new TaskServiceDataSource();
            // Deletes the group and the listed task ids in one call.
            return taskservice.DelTaskGroup(id, taskIDs);

           
        }
        /// <summary>
        /// 根据任务ID获取任务详细信息
        /// </summary>
        /// <param name="taskID"></param>
        /// <returns></returns>
        public AGTaskInfo GetAllTaskInfoData(string taskID)
        {
            TaskServiceDataSource taskservice = new TaskServiceDataSource();
            // Returns the full details of one task.
            return taskservice.GetAllTaskInfoData(taskID);

          
        }
        

        /// <summary>
        /// 返回所有账户
        /// </summary>
        /// <returns></returns>
        public TalneVan[] GetAllAccount()
        {
            // Uses the current user's cid, so it needs a logged-in account just like the Kudu
            // search-word report.
            return GetAllAccount(UserInfoHelper.GetInstance().Account.UserCID);
        }
         /// <summary>
        /// 返回所输入客户下的所有账户。
         /// </summary>
         /// <param name="cid"></param>
         /// <returns></returns>
        public TalneVan[] GetAllAccount(int cid)
        {
            AGAccountServiceDataSource accountservice = new AGAccountServiceDataSource();
            // Lists all accounts of cid from a new account data source.
            return accountservice.GetAllAccount(cid);

           
        }
        /// <summary>
        /// 添加搜索及网盟账户
        /// </summary>
        /// <param name="talneVan">TalneVan</param>
        /// <returns>TalneVan</returns>
        public TalneVan AddSearchAndNetWorkAccount(TalneVan talneVan)
        {
            AGAccountServiceDataSource accountservice = new AGAccountServiceDataSource();
            // Returns the account object the service produces.
            return accountservice.AddSearchAndNetWorkAccount(talneVan);

            
        }
        /// <summary>
        /// 添加账户
        /// </summary>
        /// <param name="talneVan"></param>
        /// <returns></returns>
        public TalneVan AddAccountV2(TalneVan talneVan)
        {
            AGAccountServiceDataSource accountservice = new AGAccountServiceDataSource();
            // Returns the account object the service produces.
            return accountservice.AddAccountV2(talneVan);
            
        }
      
        /// <summary>
        /// 编辑账户
        /// </summary>
        /// <param name="talneVan">TalneVan</param>
        /// <returns></returns>
        public int UpdateAccount(TalneVan talneVan)
        {
            AGAccountServiceDataSource accountservice = new AGAccountServiceDataSource();
            // Calls UpdateAccountInfo on the service and returns its code.
            return accountservice.UpdateAccountInfo(talneVan);

           
        }

        /// <summary>
        /// 验证登录信息
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="systemID"></param>
        /// <param name="version"></param>
        /// <returns></returns>
        public LoginStatus AGUserValid(string userName, string password, int systemID, string version)
        {
            UserWebServiceDataSource userservice = new UserWebServiceDataSource();
            // Validates the user without a product id.
            return userservice.AGUserValid(userName, password, systemID, version);
        }
        public LoginStatus AGUserValid(string userName, string password, int systemID, string version,int productId)
        {
            UserWebServiceDataSource userservice = new UserWebServiceDataSource();
            // The same validation with an extra productId passed through.
            return userservice.AGUserValid(userName, password, systemID, version, productId);
        }

        public LoginStatus AGSmbUserValid(string userName, string password, int systemID, string version)
        {
            UserWebServiceDataSource userservice = new UserWebServiceDataSource();
            // Filled by the SMB call through its ref parameters.
            LoginStatus loginStatus2 = null;
            LoginStatus loginStatus3 = null;
            // The SMB call returns one status and sets two more through ref parameters.
            LoginStatus loginStatus = userservice.AGSmbUserValid(userName, password, systemID, version, ref loginStatus2, ref loginStatus3);

            // If the main status is null, null is returned and the other two results are ignored.
            if (loginStatus != null)
            {
                // The license list is built before the CompareLoginStatus folds below.
                // GetSmbLicensList reads CusRoleLicensList on all three statuses, so loginStatus2
                // and loginStatus3 must be non-null by this point.
                List<CusRoleLicense> clrList = GetSmbLicensList(loginStatus, loginStatus2, loginStatus3);
                
                // Folds with loginStatus3 as the base: first loginStatus is merged into it, then
                // loginStatus2. A StatusCode of 0 from any of them makes the result 0.
                loginStatus = CompareLoginStatus(CompareLoginStatus(loginStatus3, loginStatus), loginStatus2);

                // A plain validation is merged last, so its success code and its licenses also
                // count toward the final status.
                LoginStatus loginStatus1 = userservice.AGUserValid(userName, password, systemID, version);
                loginStatus = CompareLoginStatus(loginStatus, loginStatus1);

                // SmbLicensList holds the list built from the three SMB statuses, not the final
                // merged list that includes the plain validation.
                loginStatus.SmbLicensList = clrList;
            }

            return loginStatus;

        }

        private List<CusRoleLicense> GetSmbLicensList(LoginStatus loginStatus3, LoginStatus loginStatus12, LoginStatus loginStatus13)
        {
            // A new LoginStatus serves only as an accumulator for the folded license array.
            LoginStatus loginStatus = new LoginStatus();
            // Each step merges the next status's licenses with compareRoleLicense2; a null or
            // empty side returns the other side unchanged.
            loginStatus.CusRoleLicensList = compareRoleLicense2(loginStatus.CusRoleLicensList, loginStatus3.CusRoleLicensList);
            loginStatus.CusRoleLicensList = compareRoleLicense2(loginStatus.CusRoleLicensList, loginStatus12.CusRoleLicensList);
            loginStatus.CusRoleLicensList = compareRoleLicense2(loginStatus.CusRoleLicensList, loginStatus13.CusRoleLicensList);

            // Returns null when nothing was accumulated, otherwise a new list over the merged
            // array.
            return loginStatus.CusRoleLicensList != null ? loginStatus.CusRoleLicensList.ToList() : null;
        }

        private LoginStatus CompareLoginStatus(LoginStatus baseLoginStatus, LoginStatus compareLoginStatus)
        {
            // A null compareLoginStatus leaves the base untouched; a null base with a non-null
            // compare throws.
            if (compareLoginStatus != null)
            {
                // Success from either side wins: base 1 with compare 0 gives 0, while a base of 0
                // stays 0 whatever compare holds.
                if (baseLoginStatus.StatusCode != 0
                    && compareLoginStatus.StatusCode == 0)
                {
                    baseLoginStatus.StatusCode = 0;
                }

                // Licenses are merged with compareRoleLicense, where the later-ending effective
                // license replaces the whole LicenseInfo.
                baseLoginStatus.CusRoleLicensList = compareRoleLicense(baseLoginStatus.CusRoleLicensList, compareLoginStatus.CusRoleLicensList);
            }

            return baseLoginStatus;
        }

        private CusRoleLicense[] compareRoleLicense2(CusRoleLicense[] license1, CusRoleLicense[] license2)
        {
            // Returns the other array reference itself, not a copy.
            if (license1 == null || license1.Length == 0) return license2;
            if (license2 == null || license2.Length == 0) return license1;

            // Both sides are indexed by Cid, keeping the first record for each Cid.
            Dictionary<int, CusRoleLicense> license1Dic = transRoleLicense(license1);
            Dictionary<int, CusRoleLicense> license2Dic = transRoleLicense(license2);

            List<CusRoleLicense> licenseList = new List<CusRoleLicense>();

            CusRoleLicense clr1 = null;
            CusRoleLicense clr2 = null;

            // Every Cid from license1 ends up in the result, merged with license2 where that Cid
            // also exists.
            foreach (int cid in license1Dic.Keys)
            {
                clr1 = license1Dic[cid];

                if (license2Dic.ContainsKey(cid))
                {
                    clr2 = license2Dic[cid];

                    // If either side is effective, clr1 takes clr2's LicenseInfo only when its own
                    // is missing or not effective.
                    if (clr1.LicenseInfo != null && clr1.LicenseInfo.Effective
                        || clr2.LicenseInfo != null && clr2.LicenseInfo.Effective)
                    {
                        if (clr1.LicenseInfo == null || !clr1.LicenseInfo.Effective)
                        {
                            clr1.LicenseInfo = clr2.LicenseInfo;
                        }
                    }
                    else if (clr1.LicenseInfo != null && !clr1.LicenseInfo.Effective
                        || clr2.LicenseInfo != null && !clr2.LicenseInfo.Effective)
                    {
                        if (clr1.LicenseInfo == null)
                        {
                            clr1.LicenseInfo = clr2.LicenseInfo;
                        }
                    }

                    // The end time is then extended to the later of the two. For example, an own
                    // end one month out and another three months out give three months. This
                    // writes into a LicenseInfo object that may be shared with the input.
                    if (clr1.LicenseInfo != null && clr2.LicenseInfo != null)
                    {
                        if (clr1.LicenseInfo.EndDatetime < clr2.LicenseInfo.EndDatetime)
                        {
                            clr1.LicenseInfo.EndDatetime = clr2.LicenseInfo.EndDatetime;
                        }
                    }
                }

                // clr1 is the input record itself, changed in place.
                licenseList.Add(clr1);
            }

            // Cids found only in license2 are appended after all of license1's entries.
            foreach (int cid in license2Dic.Keys)
            {
                if (license1Dic.ContainsKey(cid))
                    continue;

                licenseList.Add(license2Dic[cid]);
            }

            // The result may contain the same record objects as the inputs.
            return licenseList.ToArray();
        }

        /// <summary>
        /// Unlike compareRoleLicense2, which extends the end date, this version replaces clr1's
        /// whole LicenseInfo with clr2's when both are effective and clr2 ends later.
        /// </summary>
        private CusRoleLicense[] compareRoleLicense(CusRoleLicense[] license1, CusRoleLicense[] license2)
        {
            if (license1 == null || license1.Length == 0) return license2;
            if (license2 == null || license2.Length == 0) return license1;

            // Indexes both sides by Cid, keeping the first record for each.
            Dictionary<int, CusRoleLicense> license1Dic = transRoleLicense(license1);
            Dictionary<int, CusRoleLicense> license2Dic = transRoleLicense(license2);

            List<CusRoleLicense> licenseList = new List<CusRoleLicense>();

            CusRoleLicense clr1 = null;
            CusRoleLicense clr2 = null;

            foreach (int cid in license1Dic.Keys)
            {
                clr1 = license1Dic[cid];

                if (license2Dic.ContainsKey(cid))
                {
                    clr2 = license2Dic[cid];

                    if (clr1.LicenseInfo != null && clr1.LicenseInfo.Effective
                        || clr2.LicenseInfo != null && clr2.LicenseInfo.Effective)
                    {
                        // A missing or non-effective clr1 license is replaced when clr2 is
                        // effective.
                        if (clr1.LicenseInfo == null || !clr1.LicenseInfo.Effective)
                        {
                            clr1.LicenseInfo = clr2.LicenseInfo;
                        }
                        else if (clr1.LicenseInfo != null && clr2.LicenseInfo != null)
                        {
                            // When both are effective, the one ending later wins; for example,
                            // clr1 ending in March and clr2 in June leaves clr2's license on clr1.
                            if (clr1.LicenseInfo.EndDatetime.CompareTo(clr2.LicenseInfo.EndDatetime) < 0)
                            {
                                clr1.LicenseInfo = clr2.LicenseInfo;
                            }
                        }
                    }
                    else if (clr1.LicenseInfo != null && !clr1.LicenseInfo.Effective
                        || clr2.LicenseInfo != null && !clr2.LicenseInfo.Effective)
                    {
                        // If neither side is effective, clr2 only fills a missing clr1 license.
                        if (clr1.LicenseInfo == null)
                        {
                            clr1.LicenseInfo = clr2.LicenseInfo;
                        }
                    }
                }
                // Each license1 record is added after its possible update.
                licenseList.Add(clr1);

            }

            // Cids present only in license2 are added last.
            foreach (int cid in license2Dic.Keys)
            {
                if (license1Dic.ContainsKey(cid))
                    continue;

                licenseList.Add(license2Dic[cid]);
            }

            return licenseList.ToArray();
        }

        private Dictionary<int, CusRoleLicense> transRoleLicense(CusRoleLicense[] license)
        {
            // Returns null for a null or empty array; the compare methods return before calling it
            // in that case.
            Dictionary<int, CusRoleLicense> dicRoleLicense = null;
            if (license != null && license.Length > 0)
            {
                dicRoleLicense = new Dictionary<int, CusRoleLicense>();

                foreach (CusRoleLicense clr in license)
                {
                    // The first record for a Cid wins, and later duplicates are dropped.
                    if (dicRoleLicense.ContainsKey(clr.Cid))
                        continue;

                    dicRoleLicense.Add(clr.Cid, clr);
                }
            }

            return dicRoleLicense;
        }

       
        /// <summary>
        /// 获取客户的设置选项
        /// </summary>
        public AGCustomerSetting GetCustomerSettings()
        {
            AGAccountServiceDataSource accountservice = new AGAccountServiceDataSource();
            // Reads the customer settings from a new account data source.
            return accountservice.GetCustomerSettings();    
        }
        public List<AGRevDef> GetCustomCols()
        {
            RevServiceDataSource revservice = new RevServiceDataSource();
            // Returns the custom revenue column definitions.
            return revservice.GetCustomCols();

         
        }
        /// <summary>
        /// 获取自定义EID列
        /// </summary>
        /// <returns></returns>
        public List<AGNewRevDetailDef> GetEidColumns()
        {
            RevServiceDataSource revservice = new RevServiceDataSource();
            // Returns the custom EID column definitions.
            return revservice.GetEidColumns();
        }
        public int AddAGReportDownloadTask(AGReportDownloadTask agReportDownloadTask)
        {
            AsyncJobWebServiceDataSource asyncjobservice = new AsyncJobWebServiceDataSource();
            // The regular job id is an int, while the Kudu variant below uses a string id.
            return asyncjobservice.AddAGReportDownloadTask(agReportDownloadTask);
        }
        public string AddAGReportDownloadTaskForKudu(AGReportDownloadTask agReportDownloadTask)
        {
            AsyncJobWebServiceDataSource asyncjobservice = new AsyncJobWebServiceDataSource();
            // Returns the string job id used later by GetAGReportDownloadTaskStatusForKudu.
            return asyncjobservice.AddAGReportDownloadTaskForKudu(agReportDownloadTask);
        }
        public AGReportDownloadStatus GetAGReportDownloadTaskStatus(int jobID)
        {
            AsyncJobWebServiceDataSource asyncjobservice = new AsyncJobWebServiceDataSource();
            // Polls the status of a job by its int id.
            return asyncjobservice.GetAGReportDownloadTaskStatus(jobID);
        }
        public AGReportDownloadStatus GetAGReportDownloadTaskStatusForKudu(string jobID,out string fileUrl)
        {
            AsyncJobWebServiceDataSource asyncjobservice = new AsyncJobWebServiceDataSource();
            // fileUrl is set through the data source's out parameter along with the status.
            return asyncjobservice.GetAGReportDownloadTaskStatusForKudu(jobID, out fileUrl);
        }
        public string GetAGReportUrl(int jobID)
        {
            AsyncJobWebServiceDataSource asyncjobservice = new AsyncJobWebServiceDataSource();
            // Returns the report URL for a finished int job id.
            return asyncjobservice.GetAGReportUrl(jobID);
        }
        public AGUpdateTimeInfo[] GetUpdateTime(AGUpdateTimeInfo[] agUpdateList)
        {
            CustomerReportServiceDataSource customerservice = new CustomerReportServiceDataSource();
            // Sends the array to the customer report service and returns its answer.
            return customerservice.GetUpdateTime(agUpdateList);
        }
        public void BindingTaskConfList(BindingList<AGTaskListClass> bindinglist)
        {
            AGTaskConfDataSource agtaskservice = new AGTaskConfDataSource();
            // The data source fills the BindingList passed in rather than returning a new one.
            agtaskservice.BindingTaskConfList(bindinglist);
        }

        public BindingList<AGTaskListClass> GetClientTaskBindingList()
        {
            AGTaskConfDataSource agtaskservice = new AGTaskConfDataSource();
            // Returns a BindingList built by the task configuration data source.
            return agtaskservice.getClientTaskBindingList();
        }

        public bool UpdateTaskConfigStatus(AGTaskListClass tasklist, bool pause)
        {
            AGTaskConfDataSource agtaskservice = new AGTaskConfDataSource();
           // Sets the pause state of one task configuration; the bool result comes from the data
           // source.
           return agtaskservice.UpdateTaskConfigStatus(tasklist,pause);
        }

        public bool DeleteTaskConfig(AGTaskListClass tasklist)
        {
            AGTaskConfDataSource agtaskservice = new AGTaskConfDataSource();
             // Deletes one task configuration; the bool result comes from the data source.
             return agtaskservice.DeleteTaskConfig(tasklist);
        }
       
        public bool AddTaskConifg(AGTask task)
        {
            AGTaskConfDataSource agtaskservice = new AGTaskConfDataSource();
             // Calls AddTaskConfig on the data source.
             return agtaskservice.AddTaskConfig(task);
        }

        public bool UpdateTaskConfig(AGTask task)
        {
            AGTaskConfDataSource agtaskservice = new AGTaskConfDataSource();
             // Updates one task configuration and returns the data source's bool result.
             return agtaskservice.UpdateTaskConfig(task);
        }
        public BindingList<AGTaskExcuteResult> CheckTaskResult(AGTask task)
        {
            AGTaskConfDataSource agtaskservice = new AGTaskConfDataSource();
            // Returns the execution results of the task as a BindingList.
            return agtaskservice.CheckTaskResult(task);
        }

        public string GetInputFileUrl()
        {
            AGTaskConfDataSource agtaskservice = new AGTaskConfDataSource();
            // Returns the input file URL the task configuration data source provides.
            return agtaskservice.GetInputFileUrl();
        }


        #region 四方用户管理
        public AGUserInfo GetUser(string  username, int productId)
        {
            // Each user-management call constructs a new data source inline and returns its result
            // directly.
            return new UserMgrWebServiceDataSource().GetAGUser(username, productId);
        }
        public AGUserInfo CreateSogouUserCustomerM(AGUserInfo userInfo, string cname, int productId)
        {
            // Creates a user under the named customer for the given product.
            return new UserMgrWebServiceDataSource().CreateSogouUserCustomerM(userInfo,cname, productId);
            
        }

        public bool ResetUserPasswordM(string username, string password, int productId)
        {
            // The new password is passed as given.
            return new UserMgrWebServiceDataSource().ResetUserPasswordM(username,password,productId);
        }

        public int CreateSogouCustomerM(string cname,int userid, int productId)
        {
            // Uses the customer management data source instead of the user one.
            return new CustomerMgrWebServiceDataSource().CreateSogouCustomerM(cname, userid, productId);
        }
        #endregion

        #region 额度系统相关
        public int InitQuota(int cid, int mediaId,string accname, int quota)
        {
            // Each quota call creates a new AGQuotaServiceDataSource.
            AGQuotaServiceDataSource ds = new AGQuotaServiceDataSource();
            return ds.InitQuota(cid, mediaId, accname, quota);

        }
        /// <summary>
        /// 充值额度
        /// </summary>
        /// <param name="cid">客户</param>
        /// <param name="quota">充入额度，1单位为1万左右</param>
        /// <returns></returns>
        public int AddQuota(int cid, string accname, int quota)
        {
            AGQuotaServiceDataSource ds = new AGQuotaServiceDataSource();
            // Adds quota units to the account and returns the service's code.
            return ds.AddQuota(cid, accname, quota);


        }
        /// <summary>
        /// 消耗额度
        /// </summary>
        /// <param name="cid">客户</param>
        /// <param name="quota">消耗额度，1单位为1万左右</param>
        /// <returns></returns>
        public int ExpendQuota(int cid, string accname, int quota)
        {
            AGQuotaServiceDataSource ds = new AGQuotaServiceDataSource();
            // Deducts quota units from the account and returns the service's code.
            return ds.ExpendQuota(cid, accname, quota);


        }


        public int GetQuota( string accname)
        {
            AGQuotaServiceDataSource ds = new AGQuotaServiceDataSource();
            // Looks up the quota by account name only, with no cid.
            return ds.GetQuota(accname);


        }
        #endregion

        public bool UpdateUname(int uid, string uname)
        {
            OptSettingServiceDataSource optsettingservice = new OptSettingServiceDataSource();
            // Renames the optimisation plan uid through a new settings data source.
            return optsettingservice.UpdateUname(uid, uname);
        }

        /// <summary>
        /// 一键选词工具中本地词表数据获取
        /// </summary>
        public Keyword[] GetKeywordByMatch(List<AGDescription> datas)
        {
            // Uses the keywordservice field, so repeated calls on one DataReader share a single
            // keyword data source.
            return keywordservice.GetKeywordByMatch(datas);
        }

        /// <summary>
        /// 一键选词工具中本地词表数据获取
        /// </summary>
        public Idea[] GetIdeaByMatch(List<AGDescription> datas)
        {
            // Uses the ideaservice field, created along with this DataReader.
            return ideaservice.GetIdeaByMatch(datas);
        }
    }
}
