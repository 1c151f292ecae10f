/*
 * Fetches report data over HTTP POST and turns the XML replies into ReportData rows or page
 * counts. Each request method builds form fields (startDate as yyyy-MM-dd, level, optional
 * bracketed id lists, page), adds system parameters from the auth header, and posts to a path
 * under host_qihoo. Only ResultCode 10000 counts as success. Count methods hand the reply to
 * TransResponse_Count and list methods hand it to TransResponse_ReportData. Both parsers build a
 * new XmlDocument in the instance's xmlDoc field each time they run.
 */
using System;
using System.Collections.Generic;
using SEAPICommons.common;
using System.Xml;
using SEAPICommons.common.Entity;

namespace SEAPICommons.API.qihoo
{
    /// <summary>
    /// 360推广互动工具中的报告数据对象
    /// </summary>
    public class ReportData
    {
        /// <summary>
        /// Ids start at -1 and Date at MinValue. TransResponse_ReportData overwrites them only
        /// after a successful parse, so these defaults mark elements that were missing or
        /// unparsable.
        /// </summary>
        private DateTime _date = DateTime.MinValue;
        private long _campaignId = -1;
        private long _groupId = -1;
        private long _id = -1;
        private int _views = 0;
        private int _clicks = 0;
        private double _totalCost = 0;

        /// <summary>
        /// CreativeId starts at 0, not -1 like the other ids, so a row whose creativeid was missing
        /// or unparsable reads as 0.
        /// </summary>
        private long creativeId = 0;
        private String groupName = null;
        private String campaignName = null;
        private String keyword = null;
        private String queryword = null;
        private String creativeName = null;
        public String Queryword
        {
            get { return queryword; }
            set { queryword = value; }
        }
        public String Keyword
        {
            get { return keyword; }
            set { keyword = value; }
        }
        public String CampaignName
        {
            get { return campaignName; }
            set { campaignName = value; }
        }
        public String GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }
        public long CreativeId
        {
            get { return creativeId; }
            set { creativeId = value; }
        }
        public String CreativeName
        {
            get { return creativeName; }
            set { creativeName = value; }
        }

        public DateTime Date
        {
            get { return _date; }
            set { _date = value; }
        }

        public long CampaignId
        {
            get { return _campaignId; }
            set { _campaignId = value; }
        }

        public long GroupId
        {
            get { return _groupId; }
            set { _groupId = value; }
        }

        /// <summary>
        /// Holds the id of the report's own type. TransResponse_ReportData fills it from the
        /// element named type + "id", for example keywordid in a keyword report.
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Views and Clicks are int and parsed with int.TryParse, so a value above int.MaxValue
        /// fails to parse and the field stays 0.
        /// </summary>
        public int Views
        {
            get { return _views; }
            set { _views = value; }
        }

        public int Clicks
        {
            get { return _clicks; }
            set { _clicks = value; }
        }

        public double TotalCost
        {
            get { return _totalCost; }
            set { _totalCost = value; }
        }
    }

    /// <summary>
    /// Report client bound to one auth header. Every request creates its own HTTPBase and rebuilds
    /// the system parameters from that header.
    /// </summary>
    public class QihooReportService : QihooBaseService, IReportService
    {
        SEAuthHeader _seheader = null;
        IAPIInfoService apiInfoService = null;
        /// <summary>
        /// Reassigned by both parsers on every call, so it only ever holds the reply parsed last by
        /// this instance.
        /// </summary>
        XmlDocument xmlDoc = null;

        public QihooReportService(SEAuthHeader seheader)
        {
            _seheader = seheader;
            apiInfoService = new QihooAPIInfoService();
        }

        public OperResult DownloadReport(SEReport seReportRequestType, string filename)
        {
            return null;
        }

        public bool GetSearchWordsReportFileURL(DateTime startDate, DateTime endDate, int levelOfDetails, ref string fileURL)
        {
            return false;
        }

        public OperResult GetProfessionalReportId(DateTime startDate, DateTime endDate, int levelOfDetails, int unitOfTime)
        {
            return new OperResult();
        }

        public OperResult GetProfessionalReportId(SEReport seReportRequestType)
        {
            return new OperResult();
        }

        public OperResult GetReportFileUrl(string reportId)
        {
            return new OperResult();
        }

        public OperResult GetReportState(string reportId)
        {
            return new OperResult();
        }

        /// <summary>
        /// Posts to /report/keywordCount and reads totalnumber and totalpage into the out
        /// parameters. On any ResultCode other than 10000 both outputs stay 0 and false is
        /// returned. There is no try/catch here, so an exception from Post reaches the caller.
        /// </summary>
        public bool GetKeywordCount(DateTime startDate, string level, long[] idList, out int totalCount, out int totalPage)
        {
            bool succCount = false;
            totalCount = 0;
            totalPage = 0;
            string idListStr = string.Empty;
            string failName = string.Empty;
            // An empty string from TransIdListToJson means the array was null or empty, and the
            // check below then leaves idList out of the form.
            idListStr = TransIdListToJson(idList);
            log.Debug("Report--GetKeywordCount(" + idListStr + ")--Start--" + DateTime.Now.ToString());
            string url = host_qihoo + "/report/keywordCount";
            Dictionary<string, string> postParms = new Dictionary<string, string>();
            postParms.Add("startDate", startDate.ToString("yyyy-MM-dd"));
            postParms.Add("level", level);
            if (!String.IsNullOrEmpty(idListStr))
            {
                postParms.Add("idList", idListStr);
            }

            HTTPBase httphelper = new HTTPBase();
            httphelper.SystemParams = GetSystemParams_Qihoo(_seheader);
            string response = httphelper.Post(url, postParms);
            log.Debug("Report--GetKeywordCount(" + idListStr + ")--End--" + DateTime.Now.ToString());
            // The log line is built once, then written at Debug level on success or Error level
            // otherwise. It carries the quota figures HTTPBase recorded for this call.
            string response_log = "[Report.GetKeywordCount] - ResultCode=" + httphelper.ResultCode + ", quotacost=" + httphelper.QuotaCost + ", rquota=" + httphelper.QuotaRemain + ",failures=" + failName;
            if (10000 == httphelper.ResultCode)
            {
                // Success is set before parsing, and TransResponse_Count catches its own
                // exceptions. A malformed reply therefore still returns true, with whatever counts
                // were read (0 if none).
                succCount = true;                
                TransResponse_Count(response, "keywordCount", out totalCount, out totalPage);
                log.Debug(response_log);
            }
            else
            {
                log.Error(response_log);
            }
            return succCount;
        }

        /// <summary>
        /// The type string "keyword" picks both the URL path (/report/keyword) and the XML element
        /// names the parser expects.
        /// </summary>
        public OperResult GetKeywordReportData(DateTime startDate, string level, long[] idList, int page)
        {
            return GetReportData("keyword", startDate, level, idList, page);
        }

        public OperResult GetCreativeReportData(DateTime startDate, string level, long[] idList, int page)
        {
            return GetReportData("creative", startDate, level, idList, page);
        }

        /// <summary>
        /// Same flow as GetReportData, but it posts to /report/region and sends the region ids
        /// under the key region. Every exception is caught and reported as FAIL.
        /// </summary>
        public OperResult GetRegionReportData(DateTime startDate, string level, long[] idList, long[] regionIdList, int page)
        {
            OperResult result = new OperResult();
            try
            {
                string idListStr = string.Empty;
                string regionIdListStr = string.Empty;
                string failName = string.Empty;
                idListStr = TransIdListToJson(idList);
                regionIdListStr = TransIdListToJson(regionIdList);
                log.Debug("Report--GetRegionReportData(" + idListStr + ")--Start--" + DateTime.Now.ToString());
                string url = host_qihoo + "/report/region";
                Dictionary<string, string> postParms = new Dictionary<string, string>();
                postParms.Add("startDate", startDate.ToString("yyyy-MM-dd"));
                postParms.Add("level", level);
                // Each list is added only when non-empty, so either filter can be omitted on its
                // own.
                if (!String.IsNullOrEmpty(regionIdListStr))
                {
                    postParms.Add("region", regionIdListStr);
                }
                if (!String.IsNullOrEmpty(idListStr))
                {
                    postParms.Add("idList", idListStr);
                }
                postParms.Add("page", page.ToString());

                HTTPBase httphelper = new HTTPBase();
                httphelper.SystemParams = GetSystemParams_Qihoo(_seheader);
                string response = httphelper.Post(url, postParms);
                log.Debug("Report--GetRegionReportData(" + idListStr + ")--End--" + DateTime.Now.ToString());
                string response_log = "[Report.GetRegionReportData] - ResultCode=" + httphelper.ResultCode + ", quotacost=" + httphelper.QuotaCost + ", rquota=" + httphelper.QuotaRemain + ",failures=" + failName;
                if (10000 == httphelper.ResultCode)
                {
                    // With type "region", rows are read from report_region_response/regionlist,
                    // and Id is filled from regionid.
                    result.Obj = TransResponse_ReportData(response, "region");
                    result.Code = AGSTATUS.SUCESS;
                    log.Debug(response_log);
                }
                else
                {
                    result.Code = AGSTATUS.FAIL;
                    // The numeric result code is turned into text through apiInfoService, so
                    // callers get a message only on this path.
                    result.Message = apiInfoService.GetErrorMessge(httphelper.ResultCode.ToString());
                    log.Error(response_log);
                }
            }
            catch (Exception ex)
            {
                // An exception leaves Message unset and is only logged, unlike the result-code
                // failure path above.
                result.Code = AGSTATUS.FAIL;
                log.Error(ex);
            }
            return result;
        }

        /// <summary>
        /// Shared core of the keyword, creative and sublink list calls. Type is spliced into the
        /// path and into the element names the parser looks for, so a new type works only if the
        /// reply uses report_&lt;type&gt;_response, &lt;type&gt;list and &lt;type&gt;id. On success
        /// Obj holds a List&lt;ReportData&gt;. Any exception, including a parse failure, yields
        /// FAIL.
        /// </summary>
        private OperResult GetReportData(string type, DateTime startDate, string level, long[] idList, int page)
        {
            OperResult result = new OperResult();
            try
            {
                string idListStr = string.Empty;
                string failName = string.Empty;
                idListStr = TransIdListToJson(idList);
                log.Debug("Report--GetReportData(" + type + "," + idListStr + ")--Start--" + DateTime.Now.ToString());
                string url = host_qihoo + "/report/" + type;
                Dictionary<string, string> postParms = new Dictionary<string, string>();
                postParms.Add("startDate", startDate.ToString("yyyy-MM-dd"));
                postParms.Add("level", level);
                if (!String.IsNullOrEmpty(idListStr))
                {
                    postParms.Add("idList", idListStr);
                }
                // Page is always sent as given, including 0 or negative values; no range check is
                // done here.
                postParms.Add("page", page.ToString());

                HTTPBase httphelper = new HTTPBase();
                httphelper.SystemParams = GetSystemParams_Qihoo(_seheader);
                string response = httphelper.Post(url, postParms);
                log.Debug("Report--GetReportData(" + type + "," + idListStr + ")--End--" + DateTime.Now.ToString());
                string response_log = "[Report.GetReportData] - ResultCode=" + httphelper.ResultCode + ", quotacost=" + httphelper.QuotaCost + ", rquota=" + httphelper.QuotaRemain + ",failures=" + failName;
                if (10000 == httphelper.ResultCode)
                {
                    // A reply with no <type>list element still succeeds, with an empty list in
                    // Obj.
                    result.Obj = TransResponse_ReportData(response, type);
                    result.Code = AGSTATUS.SUCESS;
                    log.Debug(response_log);
                }
                else
                {
                    result.Code = AGSTATUS.FAIL;
                    result.Message = apiInfoService.GetErrorMessge(httphelper.ResultCode.ToString());
                    log.Error(response_log);
                }
            }
            catch (Exception ex)
            {
                result.Code = AGSTATUS.FAIL;
                log.Error(ex);
            }
            return result;
        }

        /// <summary>
        /// Mirrors GetKeywordCount against /report/creativeCount. The parser looks for the root
        /// element report_creativeCount_response.
        /// </summary>
        public bool GetCreativeCount(DateTime startDate, string level, long[] idList, out int totalCount, out int totalPage)
        {
            bool succCount = false;
            totalCount = 0;
            totalPage = 0;
            string idListStr = string.Empty;
            string failName = string.Empty;
            idListStr = TransIdListToJson(idList);
            log.Debug("Report--GetCreativeCount(" + idListStr + ")--Start--" + DateTime.Now.ToString());
            string url = host_qihoo + "/report/creativeCount";
            Dictionary<string, string> postParms = new Dictionary<string, string>();
            postParms.Add("startDate", startDate.ToString("yyyy-MM-dd"));
            postParms.Add("level", level);
            if (!String.IsNullOrEmpty(idListStr))
            {
                postParms.Add("idList", idListStr);
            }

            HTTPBase httphelper = new HTTPBase();
            httphelper.SystemParams = GetSystemParams_Qihoo(_seheader);
            string response = httphelper.Post(url, postParms);
            log.Debug("Report--GetCreativeCount(" + idListStr + ")--End--" + DateTime.Now.ToString());
            string response_log = "[Report.GetCreativeCount] - ResultCode=" + httphelper.ResultCode + ", quotacost=" + httphelper.QuotaCost + ", rquota=" + httphelper.QuotaRemain + ",failures=" + failName;
            if (10000 == httphelper.ResultCode)
            {                
                succCount = true;                
                TransResponse_Count(response, "creativeCount", out totalCount, out totalPage);
                log.Debug(response_log);
            }
            else
            {
                log.Error(response_log);
            }
            return succCount;
        }

        /// <summary>
        /// Mirrors the other count methods against /report/regionCount, with two optional filters:
        /// idList and region. Each is left out when its array is null or empty.
        /// </summary>
        public bool GetRegionCount(DateTime startDate, string level, long[] idList, long[] regionIdList, out int totalCount, out int totalPage)
        {
            bool succCount = false;
            totalCount = 0;
            totalPage = 0;
            string idListStr = string.Empty;
            string regionIdListStr = string.Empty;
            string failName = string.Empty;
            idListStr = TransIdListToJson(idList);
            regionIdListStr = TransIdListToJson(regionIdList);
            log.Debug("Report--GetRegionCount(" + idListStr + ")--Start--" + DateTime.Now.ToString());
            string url = host_qihoo + "/report/regionCount";
            Dictionary<string, string> postParms = new Dictionary<string, string>();
            postParms.Add("startDate", startDate.ToString("yyyy-MM-dd"));
            postParms.Add("level", level);
            if (!String.IsNullOrEmpty(idListStr))
            {
                postParms.Add("idList", idListStr);
            }
            if (!String.IsNullOrEmpty(regionIdListStr))
            {
                postParms.Add("region", regionIdListStr);
            }

            HTTPBase httphelper = new HTTPBase();
            httphelper.SystemParams = GetSystemParams_Qihoo(_seheader);
            string response = httphelper.Post(url, postParms);
            log.Debug("Report--GetRegionCount(" + idListStr + ")--End--" + DateTime.Now.ToString());
            string response_log = "[Report.GetRegionCount] - ResultCode=" + httphelper.ResultCode + ", quotacost=" + httphelper.QuotaCost + ", rquota=" + httphelper.QuotaRemain + ",failures=" + failName;
            if (10000 == httphelper.ResultCode)
            {
                succCount = true;
                // The type string must match the reply's root name, report_regionCount_response,
                // or the counts stay 0 while true is still returned.
                TransResponse_Count(response, "regionCount", out totalCount, out totalPage);
                log.Debug(response_log);
            }
            else
            {
                log.Error(response_log);
            }
            return succCount;
        }

        // 转换成服务需要的json格式
        private string TransIdListToJson(long[] idList)
        {
            // For example, {12, 34} builds "[12,34,", TrimEnd drops the trailing comma and "]"
            // closes it, giving "[12,34]". A null or empty array returns string.Empty, which
            // callers use as the signal to leave the parameter out.
            string idListJson = string.Empty;
            if (idList != null && idList.Length > 0)
            {
                idListJson = "[";
                for (int i = 0; i < idList.Length; i++)
                {
                    idListJson += idList[i].ToString() + ",";
                }
                idListJson = idListJson.TrimEnd(',');
                idListJson += "]";
            }
            return idListJson;
        }

        /// <summary>
        /// Looks only at the direct children of root report_&lt;type&gt;_response, for example
        /// report_keywordCount_response. Child names are lowercased before comparison, so
        /// TotalNumber and totalnumber both match.
        /// </summary>
        private void TransResponse_Count(string response, string type, out int totalCount, out int totalPage)
        {
            totalCount = 0;
            totalPage = 0;
            string name = null;
            xmlDoc = new XmlDocument();
            // With no resolver, LoadXml does not fetch external DTDs or entities referenced by the
            // reply.
            xmlDoc.XmlResolver = null;
            try
            {
                xmlDoc.LoadXml(response);
                XmlNode rootNode = xmlDoc.SelectSingleNode("report_" + type + "_response");
                foreach (XmlNode node in rootNode.ChildNodes)
                {
                    name = node.Name.ToLower();
                    if (name == "totalnumber")
                    {
                        // A non-numeric value makes int.TryParse set the output to 0. A repeated
                        // element overwrites the earlier value.
                        int.TryParse(node.InnerText.ToString(), out totalCount);
                    }
                    else if (name == "totalpage")
                    {
                        int.TryParse(node.InnerText.ToString(), out totalPage);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed, including malformed XML or a missing root
                // that leaves rootNode null. The out values keep whatever was parsed before the
                // failure.
                log.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Expects root report_&lt;type&gt;_response, a child named &lt;type&gt;list in any letter
        /// case, and under it one element per row whose children are the fields. Each row element
        /// yields one ReportData even if none of its children match. Unlike TransResponse_Count,
        /// this method catches nothing, so parse errors go to the callers' catch blocks.
        /// </summary>
        private List<ReportData> TransResponse_ReportData(string response, string type)
        {
            List<ReportData> list = new List<ReportData>();
            ReportData rdata = null;
            // These temporaries are reused across rows, but a value is copied into a row only
            // after its TryParse succeeds. A failed parse leaves the row's default, not a value
            // from an earlier row.
            DateTime date = DateTime.MinValue;
            long id = -1;
            int views = 0;
            int clicks = 0;
            double cost = 0;

            xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            // Malformed XML makes LoadXml throw XmlException. A missing root leaves rootNode null,
            // and the foreach below then throws.
            xmlDoc.LoadXml(response);
            XmlNode rootNode = xmlDoc.SelectSingleNode("report_" + type + "_response");
            foreach (XmlNode node in rootNode.ChildNodes)
            {
                // Only children named <type>list are read; any other sibling elements of the root
                // are skipped.
                if (node.Name.ToLower() == type + "list")
                {
                    foreach (XmlNode node_k in node.ChildNodes)
                    {
                        rdata = new ReportData();
                        foreach (XmlNode node_kk in node_k.ChildNodes)
                        {
                            if (node_kk.Name.ToLower() == "date")
                            {
                                if (DateTime.TryParse(node_kk.InnerText, out date))
                                {
                                    rdata.Date = date;
                                }
                            }
                            else if (node_kk.Name.ToLower() == (type + "id"))
                            {
                                if (long.TryParse(node_kk.InnerText, out id))
                                {
                                    rdata.Id = id;
                                }
                            }
                            else if (node_kk.Name.ToLower() == "campaignid")
                            {
                                if (long.TryParse(node_kk.InnerText, out id))
                                {
                                    rdata.CampaignId = id;
                                }
                            }
                            else if (node_kk.Name.ToLower() == "groupid")
                            {
                                if (long.TryParse(node_kk.InnerText, out id))
                                {
                                    rdata.GroupId = id;
                                }
                            }
                            else if (node_kk.Name.ToLower() == "views")
                            {
                                if (int.TryParse(node_kk.InnerText, out views))
                                {
                                    rdata.Views = views;
                                }
                            }
                            else if (node_kk.Name.ToLower() == "clicks")
                            {
                                if (int.TryParse(node_kk.InnerText, out clicks))
                                {
                                    rdata.Clicks = clicks;
                                }
                            }
                            else if (node_kk.Name.ToLower() == "totalcost")
                            {
                                // double.TryParse uses the current culture, so the decimal
                                // separator accepted for totalcost depends on the thread's
                                // culture.
                                if (double.TryParse(node_kk.InnerText, out cost))
                                {
                                    rdata.TotalCost = cost;
                                }
                            }
                            else if (node_kk.Name.ToLower() == "creativeid")
                            {
                                if (long.TryParse(node_kk.InnerText, out id))
                                {
                                    rdata.CreativeId = id;
                                }
                            }
                            else if (node_kk.Name.ToLower() == "campaignname")
                            {
                                // Name fields take the raw inner text without parsing. An empty
                                // element gives an empty string, while an absent one leaves null.
                                rdata.CampaignName = node_kk.InnerText;
                            }
                            else if (node_kk.Name.ToLower() == "groupname")
                            {
                                rdata.GroupName = node_kk.InnerText;
                            }
                            else if (node_kk.Name.ToLower() == "keyword")
                            {
                                rdata.Keyword = node_kk.InnerText;
                            }
                            else if (node_kk.Name.ToLower() == "queryword")
                            {
                                rdata.Queryword = node_kk.InnerText;
                            }
                            else if (node_kk.Name.ToLower() == "creativename")
                            {
                                rdata.CreativeName = node_kk.InnerText;
                            }
                        }
                        // The row is added even if some fields failed to parse, so the list length
                        // equals the number of row elements.
                        list.Add(rdata);
                    }
                }
            }
            return list;
        }
        #region 子链统计数据相关方法
        /// <summary>
        /// 子链数量
        /// </summary>
        public bool GetSublinkCount(DateTime startDate, DateTime endDate, string level, long[] idList, out int totalCount, out int totalPage)
        {
            // Unlike the other count methods, this one also accepts an end date. EndDate is sent
            // only when it is on or after startDate, so passing an earlier value such as
            // DateTime.MinValue gives a start-date-only request.
            bool succCount = false;
            totalCount = 0;
            totalPage = 0;
            string idListStr = string.Empty;
            string failName = string.Empty;
            idListStr = TransIdListToJson(idList);
            log.Debug("Report--getSublinkCount(" + idListStr + ")--Start--" + DateTime.Now.ToString());
            string url = host_qihoo + "/report/sublinkCount";
            Dictionary<string, string> postParms = new Dictionary<string, string>();
            postParms.Add("startDate", startDate.ToString("yyyy-MM-dd"));
            if (endDate >= startDate)
                postParms.Add("endDate", endDate.ToString("yyyy-MM-dd"));
            postParms.Add("level", level);
            if (!String.IsNullOrEmpty(idListStr))
            {
                postParms.Add("idList", idListStr);
            }

            HTTPBase httphelper = new HTTPBase();
            httphelper.SystemParams = GetSystemParams_Qihoo(_seheader);
            string response = httphelper.Post(url, postParms);
            log.Debug("Report--getSublinkCount(" + idListStr + ")--End--" + DateTime.Now.ToString());
            string response_log = "[Report.getSublinkCount] - ResultCode=" + httphelper.ResultCode + ", quotacost=" + httphelper.QuotaCost + ", rquota=" + httphelper.QuotaRemain + ",failures=" + failName;
            if (10000 == httphelper.ResultCode)
            {
                succCount = true;
                // The reply root must be report_sublinkCount_response for the counts to be read.
                TransResponse_Count(response, "sublinkCount", out totalCount, out totalPage);
                log.Debug(response_log);
            }
            else
            {
                log.Error(response_log);
            }
            return succCount;

        }
        /// <summary>
        /// 子链统计信息
        /// </summary>
        public OperResult GetSublinkReportData(DateTime startDate, string level, long[] idList, int page)
        {
            // With type "sublink", rows come from report_sublink_response/sublinklist, and Id is
            // read from sublinkid.
            return GetReportData("sublink", startDate, level, idList, page);
        }
        #endregion
        #region 搜索词相关数据
        /// <summary>
        /// 搜索词数量统计
        /// </summary>
        public OperResult GetQuerywordCount(DateTime startDate, DateTime endDate)
        {
            // Sends no level or id filter and always sends both dates, with no ordering check like
            // the one in GetSublinkCount. There is no try/catch, so exceptions from Post reach the
            // caller.
            OperResult result = new OperResult();
            string url = host_qihoo + "/report/querywordCount";
            Dictionary<string, string> postParms = new Dictionary<string, string>();
            postParms.Add("startDate", startDate.ToString("yyyy-MM-dd"));
            postParms.Add("endDate", endDate.ToString("yyyy-MM-dd"));

            HTTPBase httphelper = new HTTPBase();
            httphelper.SystemParams = GetSystemParams_Qihoo(_seheader);
            string response = httphelper.Post(url, postParms);
            int totalCount = 0;
            int totalPage = 0;
            // A failing code returns early with Obj left unset, so callers must check Code before
            // casting Obj.
            if (10000 != httphelper.ResultCode)
            {
                result.Code = AGSTATUS.FAIL;
                result.Message = apiInfoService.GetErrorMessge(httphelper.ResultCode.ToString());
                return result;
            }
            TransResponse_Count(response, "querywordCount", out totalCount, out totalPage);
            // Index 0 is totalPage and index 1 is totalCount; for example, 250 words over 3 pages
            // gives {3, 250}. A malformed reply still yields SUCESS with {0, 0}, because
            // TransResponse_Count swallows the error.
            result.Obj = new int[] { totalPage, totalCount };//防止以前老代码不好改
            result.Code = AGSTATUS.SUCESS;
            return result;
        }
        /// <summary>
        /// 搜索词信息列表
        /// </summary>
        public OperResult GetQueryword(int page, DateTime startDate, DateTime endDate)
        {
            OperResult result = new OperResult();
            string url = host_qihoo + "/report/queryword";
            Dictionary<string, string> postParms = new Dictionary<string, string>();
            // Page is sent first but, like the other fields, goes into the same form dictionary.
            postParms.Add("page", page.ToString());
            postParms.Add("startDate", startDate.ToString("yyyy-MM-dd"));
            postParms.Add("endDate", endDate.ToString("yyyy-MM-dd"));

            HTTPBase httphelper = new HTTPBase();
            httphelper.SystemParams = GetSystemParams_Qihoo(_seheader);
            string response = httphelper.Post(url, postParms);
            if (10000 != httphelper.ResultCode)
            {
                result.Code = AGSTATUS.FAIL;
                result.Message = apiInfoService.GetErrorMessge(httphelper.ResultCode.ToString());
                return result;
            }
            // Parsing is guarded on its own, so a bad reply becomes FAIL without a Message. A
            // non-10000 code, checked above, carries a Message from apiInfoService.
            List<ReportData> list = null;
            try
            {
                // Rows come from report_queryword_response/querywordlist. The queryword element
                // fills Queryword, and Id stays -1 unless a querywordid element is present.
                list = TransResponse_ReportData(response, "queryword");
            }
            catch (Exception ex)
            {
                result.Code = AGSTATUS.FAIL;
                log.Error(ex);
                return result;
            }
            result.Obj = list;
            result.Code = AGSTATUS.SUCESS;
            return result;
        }
        #endregion
    }
}
