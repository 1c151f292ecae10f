/*
 * Fetches conversion and revenue report data from a SOAP revenue service and from a REST tracking
 * endpoint, and copies each response record into the application's AG entity types. Most public
 * methods call a private helper that builds a fresh proxy with GetInstance and calls one service
 * operation with the current account's UserCID. The helper logs the returned status with the
 * joined error text and hands back data only when the status is 1000; some helpers first unpack a
 * zipped protobuf payload. The REST path goes from GetTrackingEventDataForKudu to
 * GetHttpWebResponse, which sends a GET with a token header and reads the JSON reply field by
 * field. Exceptions are caught and logged at each level, so callers get null or an empty list
 * instead of an exception, depending on the method.
 */
#region
using System.Web.Script;
using System;
using System.Collections.Generic;
using System.Linq;
using CustomerReportWebServiceV4.entity;

using System.Web.Services;
using System.Configuration;
using System.Net;
using NorraTor.Function;
using NorraTor.Entity;
using NorraTor.Common;
using NorraTor.DDL.revService;
using LevelClick = NorraTor.Entity.LevelClick;
using LevelRev = NorraTor.Entity.AGLevelREV;
using NewRevDetailDef = NorraTor.DDL.revService.NewRevDetailDef;
using WebServiceError = NorraTor.DDL.revService.WebServiceError;
using ReportOption = NorraTor.DDL.revService.ReportOption;
using UpdateTimeInfo = NorraTor.DDL.revService.UpdateTimeInfo;
using RevDef = NorraTor.DDL.revService.RevDef;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


#region .Net Framework - RestSharp Reference

using RestSharp;

#endregion

using System.Web.Script.Serialization;


#endregion

namespace NorraTor.DDL
{
    /// <summary>
    /// Keeps no per-call state: the only field is the Kudu base address, and every SOAP call builds
    /// its own proxy from configuration and the current user's auth header.
    /// </summary>
    internal class RevServiceDataSource
    {
        /// <summary>
        /// This is read when the object is built; null when the key is missing, so only the Kudu
        /// call fails (inside its try).
        /// </summary>
        public string urlForKudu = ConfigurationSettings.AppSettings["WebServiceAddrForKudu"];

        /// <summary>
        /// 转化改变 AGRevLevelData
        /// </summary>
        /// <param name="accids"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="grainName"></param>
        /// <param name="rptType"></param>
        /// <returns></returns>
        public List<AGRevLevelData> GetAGRevRouteData(int[] accids, DateTime startDate, DateTime endDate, string grainName, string rptType)
        {
            // Returns null in three cases: the helper returns null, or any exception is thrown
            // while mapping. For example, an item whose LevelRevList is null throws on Count, so
            // the whole call yields null rather than a partial list.
            try
            {
                var resList = this.getAGRevRoute(accids, startDate, endDate, grainName, rptType);
                if (resList != null)
                {
                    var list = new List<AGRevLevelData>();
                    foreach (var item in resList)
                    {
                        AGRevLevelData agRevLevelData = new AGRevLevelData();
                        agRevLevelData.Cid = item.cid;
                        agRevLevelData.EndDiff = item.enddiff;
                        List<LevelRev> levelRevList = new List<LevelRev>();
                        // Each level entry is copied one to one, so the output keeps the service's
                        // level order and count.
                        for (int i = 0; i < item.LevelRevList.Count; i++)
                        {
                            LevelRev levelRev = new LevelRev();
                            levelRev.Level = item.LevelRevList[i].level;
                            levelRev.Orev = item.LevelRevList[i].orev;
                            levelRev.REV = item.LevelRevList[i].rev;
                            levelRevList.Add(levelRev);
                        }
                        agRevLevelData.LevelRevList = levelRevList;
                        agRevLevelData.StartDiff = item.startdiff;
                        agRevLevelData.Uid = item.uid;
                        // Ukey is filled from the record's src3 field, not from a field named
                        // ukey.
                        agRevLevelData.Ukey = item.src3;
                        agRevLevelData.Uname = item.uname;
                        list.Add(agRevLevelData);
                    }
                    return list;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetAGRevRouteData()时发生错误！", ex);
            }
            return null;
        }

        /// <summary>
        /// Builds a ReportOption from the grain and report-type strings and calls GetZipRevRoute.
        /// If GetInstance returned null, the call throws, the exception is caught and logged, and
        /// null is returned.
        /// </summary>
        private List<RevLevelDataRes> getAGRevRoute(int[] accids, DateTime startDate, DateTime endDate,
            string grainName, string rptType)
        {
            try
            {
                List<RevLevelDataRes> resList = null;
                var proxy = GetInstance();
                ReportOption req = new ReportOption();
                // The grain names must match one of the four literals exactly. Any other value
                // leaves reportStatLevel at whatever default ReportOption gives it, and the
                // request is still sent.
                switch (grainName)
                {
                    case "计划":
                        req.reportStatLevel = STAT_LEVEL.AD1;
                        break;
                    case "单元":
                        req.reportStatLevel = STAT_LEVEL.AD2;
                        break;
                    case "关键词":
                        req.reportStatLevel = STAT_LEVEL.AD3;
                        break;
                    case "创意":
                        req.reportStatLevel = STAT_LEVEL.IDEA;
                        break;
                }
                // The report-type codes map "5" to DAY, "4" to WEEK, "3" to MONTH and "8" to SUM.
                // An unmatched code leaves reportTimeLevel at its default.
                switch (rptType)
                {
                    case "5":
                        req.reportTimeLevel = TIME_LEVEL.DAY;
                        break;
                    case "4":
                        req.reportTimeLevel = TIME_LEVEL.WEEK;
                        break;
                    case "3":
                        req.reportTimeLevel = TIME_LEVEL.MONTH;
                        break;
                    case "8":
                        req.reportTimeLevel = TIME_LEVEL.SUM;
                        break;
                }
                req.accidList = accids;
                req.startDate = startDate;
                req.endDate = endDate;
                req.revDateMode = 1;
                // The status and errors are logged before the status check, so failed calls still
                // leave a debug line. A null res would throw here and be handled by the catch.
                var res = proxy.GetZipRevRoute(req, UserInfoHelper.GetInstance().Account.UserCID);
                CLLog.Debug("[RevServiceDataSource.getAGRevRoute] - RetCode=" + res.status.ToString() +
                    ", ErrorMessage=" + GetErrorMessage(res.errors));
                // Any status other than 1000, or a null payload, falls through to the final return
                // null.
                if (res.status == 1000 && res.value != null)
                {
                    // The raw payload is handed to CLFunction.UnzipProtoBuf, typed as a list of
                    // RevLevelDataRes. Its result is returned as is, which may itself be null.
                    resList = CLFunction.UnzipProtoBuf<List<RevLevelDataRes>>(res.value);
                    return resList;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行getAGRevRoute()时发生错误！", ex);
            }
            return null;
        }
        /// <summary>
        /// 获取自定义转化事件数据
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="eids"></param>
        /// <returns></returns>
        public List<AGTrackingEvt> GetTrackingEventData(DateTime startDate, DateTime endDate, int[] eids, string preSymbol)
        {
            try
            {
                var resList = getTrackingEvent(startDate,endDate, eids);
                if (resList!=null)
                {
                    List<AGTrackingEvt> retList = new List<AGTrackingEvt>();
                    // i counts every item, not only those without an rkey. This keeps generated
                    // keys tied to the item's position in the response.
                    int i = 0;
                    foreach (var item in resList)
                    {
                        AGTrackingEvt agItem = new AGTrackingEvt();
                        string rkey = item.rkey;
                        if (String.IsNullOrEmpty(item.rkey))
                        {
                            // A missing or empty rkey becomes preSymbol plus the position. With
                            // preSymbol "x", an empty rkey on the third item gives "x2".
                            rkey = preSymbol + i;
                        }
                        agItem.Rkey = rkey;
                        agItem.Ukey = item.ukey;
                        agItem.EvtDateTime = item.evtdatetime;
                        agItem.EvenTid = item.eventid;
                        agItem.Evtp1 = item.evtp1;
                        agItem.Evtp2 = item.evtp2;
                        agItem.Evtp3 = item.evtp3;
                        agItem.Evtp4 = item.evtp4;
                        agItem.IndateTime = item.indatetime;
                        agItem.AccName = item.accname;
                        // The description fields shift by one: media goes to Des2, and des1 to
                        // des3 go to Des3 to Des5. The route and Kudu mappings below follow the
                        // same layout.
                        agItem.Des2 = item.media;
                        agItem.Des3 = item.des1;
                        agItem.Des4 = item.des2;
                        agItem.Des5 = item.des3;
                        agItem.Uname = item.uname;
                        retList.Add(agItem);
                        i++;
                    }
                    return retList;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行getTrackingEventData()时发生错误！", ex);
            }
            return null;
        }

        /// <summary>
        /// Always returns a list instance unless the callee returns null. Both out parameters are
        /// assigned before the try, so they are set even when an exception is thrown before the
        /// call.
        /// </summary>
        public List<AGTrackingEvt> GetTrackingEventDataForKudu(DateTime startDate, DateTime endDate, int eid, int days, int page, out int allPageNum, out List<LevelClick> levelClickList)
        {
            List<AGTrackingEvt> retList = new List<AGTrackingEvt>();
            allPageNum = 0;
            levelClickList = new List<LevelClick>();
            try
            {
                var cid = UserInfoHelper.GetInstance().Account.UserCID;
                var device = 2;
                string headertoken = UserInfoHelper.GetInstance().Account.AuthHeader.Token;
                // The page size is fixed at 1000 here. This is also the divisor GetHttpWebResponse
                // uses to compute allPageNum.
                int size = 1000;
                // The callee resets both out values itself and returns null if it catches an
                // exception. In that case retList becomes null and is returned as such.
                retList = GetHttpWebResponse(urlForKudu, cid, device, days, startDate, endDate, headertoken, size, page, eid, out allPageNum, out levelClickList);
            }
            catch (Exception ex)
            {
                CLLog.Error("执行getTrackingEventData()时发生错误！", ex);
            }
            return retList;
        }

        /// <summary>
        /// Returns an empty list when the HTTP status is not OK, the body is empty or not a JSON
        /// object, or code is not "0". It returns null only when an exception is caught.
        /// levelClickList may already hold entries added before such an exception.
        /// </summary>
        public List<AGTrackingEvt> GetHttpWebResponse(string url, int cid, int device, int days, DateTime startDate, DateTime endDate, string headertoken, int size, int page, int eid , out int allPageNum, out List<LevelClick> levelClickList)
        {
            List<AGTrackingEvt> retList = new List<AGTrackingEvt>();
            allPageNum = 0;
            levelClickList = new List<LevelClick>();
            try
            {
                // The path and query are relative to url, which is the configured Kudu base
                // address, so the base must end where "trackingdetailed/get" can be appended.
                var client = new RestClient(url);
                var serializer = new JavaScriptSerializer();
                // Both dates are sent as yyyy-MM-dd, so any time-of-day part is dropped before the
                // request.
                var request = new RestRequest(String.Format("trackingdetailed/get?cid={0}&days={1}&startDate={2}&endDate={3}&device={4}&page={5}&size={6}&eid={7}", cid, days, startDate.ToString("yyyy-MM-dd"), endDate.ToString("yyyy-MM-dd"), device,page,size,eid), Method.GET);
                request.AddHeader("token", headertoken);
                var response = client.Execute(request);
                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    var obj = DeserializeJsonObject(response.Content);
                    // If the reply has no "code" property, ToString is called on null, and the
                    // resulting exception is handled by the catch below.
                    if (obj != null && obj["code"].ToString() == "0")
                    {
                        int total = 0;
                        // An unparsable total leaves total at 0, which makes allPageNum 0.
                        Int32.TryParse(obj["data"]["total"].ToString(), out total);
                        // Rounds up to whole pages. For example, a total of 2500 with size 1000
                        // gives 2.5, which becomes 3; a total of 0 gives 0.
                        allPageNum = (int)Math.Ceiling((double)total / size);

                        // A missing "list" or "levellist" property yields null. The checks below
                        // then skip that section, and the other section is still read.
                        var dataNodes = obj["data"]["list"];
                        var levelClickNodes = obj["data"]["levellist"];
                        if (dataNodes != null && dataNodes.Count() > 0)
                        {
                            for (int i = 0; i < dataNodes.Count(); i++)
                            {
                                AGTrackingEvt agItem = new AGTrackingEvt();
                                int accid = 0;
                                // Each named property must be present, because ToString on a
                                // missing one throws and aborts the whole parse. Numeric fields
                                // that fail to parse stay 0.
                                Int32.TryParse(dataNodes[i]["accid"].ToString(), out accid);
                                agItem.Accid = accid;
                                agItem.AccName = dataNodes[i]["accname"].ToString();
                                agItem.Channel = dataNodes[i]["channelname"].ToString();
                                agItem.Des2 = dataNodes[i]["medianame"].ToString();
                                agItem.Des3 = dataNodes[i]["campaignname"].ToString();
                                agItem.Des4 = dataNodes[i]["adgroupname"].ToString();
                                agItem.Des5 = dataNodes[i]["adname"].ToString();
                                agItem.SearchWord = dataNodes[i]["searchword"].ToString();
                                agItem.Src3 = dataNodes[i]["src3"].ToString();
                                agItem.Evtp1 = dataNodes[i]["evtp1"].ToString();
                                agItem.Evtp2 = dataNodes[i]["evtp2"].ToString();
                                agItem.Evtp3 = dataNodes[i]["evtp3"].ToString();
                                agItem.Evtp4 = dataNodes[i]["evtp4"].ToString();
                                agItem.Rkey = dataNodes[i]["rkey"].ToString();
                                int eventId = 0;
                                Int32.TryParse(dataNodes[i]["eventid"].ToString(), out eventId);
                                agItem.EvenTid = eventId;
                                DateTime evtDateTime = DateTime.MinValue;
                                // A date string that cannot be parsed leaves DateTime.MinValue.
                                // Parsing uses the current culture's rules.
                                DateTime.TryParse(dataNodes[i]["evtdatetime"].ToString(), out evtDateTime);
                                agItem.EvtDateTime = evtDateTime;
                                DateTime inDatetime = DateTime.MinValue;
                                DateTime.TryParse(dataNodes[i]["indatetime"].ToString(), out inDatetime);
                                agItem.IndateTime = inDatetime;
                                retList.Add(agItem);
                            }
                        }
                        // Level clicks are read independently of the event list, so one can be
                        // filled while the other is empty.
                        if (levelClickNodes != null && levelClickNodes.Count() > 0)
                        {
                            for (int i = 0; i < levelClickNodes.Count(); i++)
                            {
                                LevelClick lv = new LevelClick();
                                int accid = 0;
                                Int32.TryParse(levelClickNodes[i]["accid"].ToString(), out accid);
                                lv.Accid = accid;
                                lv.AccName = levelClickNodes[i]["accname"].ToString();
                                lv.Channel = levelClickNodes[i]["channelname"].ToString();
                                lv.Des2 = levelClickNodes[i]["medianame"].ToString();
                                lv.Des3 = levelClickNodes[i]["campaignname"].ToString();
                                lv.Des4 = levelClickNodes[i]["adgroupname"].ToString();
                                lv.Des5 = levelClickNodes[i]["adname"].ToString();
                                // Eventrkey carries the rkey of the event this click level belongs
                                // to. This is the only link between the two lists built by this
                                // method.
                                lv.Eventrkey = levelClickNodes[i]["eventrkey"].ToString();
                                int clickLevel = 0;
                                Int32.TryParse(levelClickNodes[i]["clicklevel"].ToString(), out clickLevel);
                                lv.Level = clickLevel;
                                DateTime inDatetime = DateTime.MinValue;
                                DateTime.TryParse(levelClickNodes[i]["indatetime"].ToString(), out inDatetime);
                                lv.IndateTime = inDatetime;
                                levelClickList.Add(lv);
                            }
                        }
                    }
                }
                return retList;
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetHttpWebResponse()时发生错误！", ex);
                return null;
            }
        }

        /// <summary>
        /// 解析Json
        /// </summary>
        /// <param name="jsonStr"></param>
        /// <returns></returns>
        private JObject DeserializeJsonObject(string jsonStr)
        {
            // Returns null for a null or empty string, for invalid JSON, and for JSON whose top
            // level is not an object. In the last case the JObject cast throws inside the try, and
            // the exception is logged with the raw text.
            JObject jsonObj = null;
            try
            {
                if (!String.IsNullOrEmpty(jsonStr))
                {
                    jsonObj = (JObject)JsonConvert.DeserializeObject(jsonStr);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("无法转换JSON,jsonStr:" + jsonStr, ex);
            }
            return jsonObj;
        }

        /// <summary>
        /// Follows the same pattern as getAGRevRoute. The eids are sent as given, and a null proxy
        /// or response ends in the catch and a null result.
        /// </summary>
        private List<TrackEvtDataRes> getTrackingEvent(DateTime startDate, DateTime endDate, int[] eids)
        {
            try
            {
                List<TrackEvtDataRes> resList = null;
                var proxy = GetInstance();
                var res = proxy.GetZipTrackingEvent(startDate, endDate, eids, UserInfoHelper.GetInstance().Account.UserCID,2);
                CLLog.Debug("[RevServiceDataSource.getTrackingEvent] - RetCode=" + res.status.ToString() +
                    ", ErrorMessage=" + GetErrorMessage(res.errors));
                if (res.status == 1000 && res.value != null)
                {
                    // The payload is unpacked as a list of TrackEvtDataRes, the type
                    // GetTrackingEventData maps field by field.
                    resList = CLFunction.UnzipProtoBuf<List<TrackEvtDataRes>>(res.value);
                    return resList;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行getTrackingEvent()时发生错误！", ex);
            }
            return null;
        }
        /// <summary>
        /// 获取自定义转化事件数据clicklevel
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="eids"></param>
        /// <returns></returns>
        public List<ClickLevel> GetTrackingEventRouteData(DateTime startDate, DateTime endDate, int[] eids)
        {
            try
            {
                // Returns null when the helper returns null or when mapping throws. Otherwise it
                // returns one ClickLevel per response item, in response order.
                var resList = getTrackingEventRoute(startDate, endDate, eids);
                DateTime startdate = startDate.Date;
                DateTime enddate = DateTime.MinValue;
                if (resList != null)
                {
                    List<ClickLevel> retList = new List<ClickLevel>();
                    foreach (var item in resList)
                    {
                        ClickLevel clickLevel = new ClickLevel();
                        clickLevel.Rkey = item.rkey;
                        List<LevelClick> levelClickList = new List<LevelClick>();
                        // A null LevelClicklist on an item gives that ClickLevel an empty list
                        // rather than null, so callers can iterate without a check.
                        if (item.LevelClicklist != null)
                        {
                            foreach (var subItem in item.LevelClicklist)
                            {
                                LevelClick levelClick = new LevelClick();
                                levelClick.Level = subItem.level;
                                levelClick.IndateTime = subItem.indatetime;
                                levelClick.AccName = subItem.accname;
                                levelClick.Des2 = subItem.media;
                                levelClick.Des3 = subItem.des1;
                                levelClick.Des4 = subItem.des2;
                                levelClick.Des5 = subItem.des3;
                                levelClick.Uname = subItem.uname;
                                levelClickList.Add(levelClick);
                            }
                        }
                        clickLevel.LevelClickList = levelClickList;
                        retList.Add(clickLevel);
                    }
                    return retList;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行getTrackingEventRouteData()时发生错误！", ex);
            }
            return null;
        }

        /// <summary>
        /// Uses the V1 route operation and unpacks its payload as ClickLevelDataResV1. Any other
        /// status or a null payload gives null.
        /// </summary>
        private List<ClickLevelDataResV1> getTrackingEventRoute(DateTime startDate, DateTime endDate, int[] eids)
        {
            try
            {
                List<ClickLevelDataResV1> resList = null;
                var proxy = GetInstance();
                var res = proxy.GetZipTrackingEventRouteV1(startDate, endDate, eids, UserInfoHelper.GetInstance().Account.UserCID, 2);
                CLLog.Debug("[RevServiceDataSource.GetZipTrackingEventRouteV1] - RetCode=" + res.status.ToString() +
                    ", ErrorMessage=" + GetErrorMessage(res.errors));
                if (res.status == 1000 && res.value != null)
                {
                    resList = CLFunction.UnzipProtoBuf<List<ClickLevelDataResV1>>(res.value);
                    return resList;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行getTrackingEventRoute()时发生错误！", ex);
            }
            return null;
        }

        private void getTime(ref DateTime startTime,ref DateTime endTime,string trackingEvtTimeLevel)
        {
            // Each known code moves startTime back from its own date. endTime is then set from the
            // already-moved startTime. For example, with "0" a start on day D becomes D minus 6,
            // and endTime becomes that same day. Codes outside "0" to "5" leave both values
            // unchanged.
            switch (trackingEvtTimeLevel)
            {
                case("0"):  //近7日
                    startTime = startTime.Date.AddDays(-6);
                    endTime = startTime.Date;
                    break;
                case ("1"):   //近14日
                    startTime = startTime.Date.AddDays(-13);
                    endTime = startTime.Date;
                    break;
                case("2"):  //近30日
                    startTime = startTime.Date.AddMonths(-1).AddDays(1);
                    endTime = startTime.Date;
                    break;
                case ("3"):  //近60日
                    startTime = startTime.Date.AddMonths(-2).AddDays(1);
                    endTime = startTime.Date;
                    break;
                case ("4"):  //近180天
                    startTime = startTime.Date.AddMonths(-6).AddDays(1);
                    endTime = startTime.Date;
                    break;
                case ("5"):  //近365天
                    startTime = startTime.Date.AddYears(-1).AddDays(1);
                    endTime = startTime.Date;
                    break;
            }
        }

        /// <summary>
        /// 转化自定义事件（日、周、月报表）
        /// </summary>
        /// <returns></returns>
        public List<AGRevDef> GetCustomCols()
        {
            // Never returns null. A failed call, a null or empty definition array, or an exception
            // during mapping all give an empty list, or the part built so far.
            List<AGRevDef> retList = new List<AGRevDef>();
            try
            {
                var resultList = this.getCustomCols();
                if(resultList != null && resultList.Length>0)
                {
                    for (int i = 0; i < resultList.Length; i++)
                    {
                        AGRevDef agItem = new AGRevDef();
                        agItem.Cal = resultList[i].cal;
                        agItem.Eid = resultList[i].eid;
                        agItem.Name= resultList[i].name;
                        agItem.RevIndex = resultList[i].revIndex;
                        agItem.ValType = resultList[i].valtype;
                        retList.Add(agItem);
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetCustomCols()时发生错误！", ex);
            }
            return retList;
        }

        /// <summary>
        /// Only the status is checked here, so a status of 1000 with a null value returns null.
        /// GetCustomCols guards against that case.
        /// </summary>
        private RevDef[] getCustomCols()
        {
            try
            {
                var proxy = GetInstance();
                var res = proxy.GetRevDef(UserInfoHelper.GetInstance().Account.UserCID);
                CLLog.Debug("[RevServiceDataSource.getCustomCols] - RetCode=" + res.status.ToString() +
                    ", ErrorMessage=" + GetErrorMessage(res.errors));
                if (res.status == 1000)
                {
                    return res.value ;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行getCustomCols()时发生错误！", ex);
            }
            return null;
        }

        /// <summary>
        /// 生成组合的转化事件
        /// </summary>
        /// <returns></returns>
        public List<AGNewRevDetailDef> GetEidColumns()
        {
            // Like GetCustomCols, this always returns a list, empty when the helper gives null or
            // an empty array.
            List<AGNewRevDetailDef> retList = new List<AGNewRevDetailDef>();
            try
            {
                var resultList = this.getEidColumns();
                if (resultList != null && resultList.Length > 0)
                {
                    for (int i = 0; i < resultList.Length; i++)
                    {
                        AGNewRevDetailDef agItem = new AGNewRevDetailDef();
                        agItem.Eid = resultList[i].eid;
                        agItem.Ename = resultList[i].ename;
                        agItem.Evtp1 = resultList[i].evtp1;
                        agItem.Evtp2 = resultList[i].evtp2;
                        agItem.Evtp3 = resultList[i].evtp3;
                        agItem.Evtp4 = resultList[i].evtp4;
                        agItem.ValType1 = resultList[i].valtype1;
                        agItem.ValType2 = resultList[i].valtype2;
                        agItem.ValType3 = resultList[i].valtype3;
                        agItem.ValType4 = resultList[i].valtype4;
                        retList.Add(agItem);
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetEidColumns()时发生错误！", ex);
            }
            return retList;
        }

        /// <summary>
        /// Returns the service's array unchanged on status 1000, possibly null, and null in every
        /// other case.
        /// </summary>
        private NewRevDetailDef[] getEidColumns()
        {
            try
            {
                var proxy = GetInstance();
                var res = proxy.GetRevDetailDef(UserInfoHelper.GetInstance().Account.UserCID);
                CLLog.Debug("[RevServiceDataSource.getEidColumns] - RetCode=" + res.status.ToString() +
                    ", ErrorMessage=" + GetErrorMessage(res.errors));
                if (res.status == 1000)
                {
                    return res.value;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行getEidColumns()时发生错误！", ex);
            }
            return null;
        }

        /// <summary>
        /// Only Cid and RptDate from each input entry are sent. The reply supplies Cid, Accid,
        /// RptDate and UpdateTime for each returned entry. A null input array throws on Length and
        /// ends in the catch, so the method returns null.
        /// </summary>
        public AGUpdateTimeInfo[] GetRevMinUpdateTimeByDate(AGUpdateTimeInfo[] agUpdateTime)
        {
            try
            {
                List<UpdateTimeInfo> listUpdateTime = new List<UpdateTimeInfo>();
                for (int i = 0; i < agUpdateTime.Length; i++)
                {
                    UpdateTimeInfo updateTimeInfo = new UpdateTimeInfo();
                    updateTimeInfo.cid = agUpdateTime[i].Cid;
                    updateTimeInfo.rptDate = agUpdateTime[i].RptDate;
                    listUpdateTime.Add(updateTimeInfo);
                }
                var proxy = GetInstance();
                var res = proxy.GetRevMinUpdateTimeByDate(listUpdateTime.ToArray(), UserInfoHelper.GetInstance().Account.UserCID);
                CLLog.Debug("[RevServiceDataSource.GetRevMinUpdateTimeByDate] - RetCode=" + res.status.ToString() +
                    ", ErrorMessage=" + GetErrorMessage(res.errors));
                if (res.status == 1000 && res.value != null)
                {
                    List<AGUpdateTimeInfo> AGupdateTimeInfoList = new List<AGUpdateTimeInfo>();
                    // The output array has one entry per element of res.value. Its length can
                    // differ from the input's, since it depends only on the reply.
                    for (int i = 0; i < res.value.Length; i++)
                    {
                        AGUpdateTimeInfo tempAGUpdateTimeInfo = new AGUpdateTimeInfo();
                        tempAGUpdateTimeInfo.Cid = res.value[i].cid;
                        tempAGUpdateTimeInfo.Accid = res.value[i].accid;
                        tempAGUpdateTimeInfo.RptDate = res.value[i].rptDate;
                        tempAGUpdateTimeInfo.UpdateTime = res.value[i].updateTime;
                        AGupdateTimeInfoList.Add(tempAGUpdateTimeInfo);
                    }
                    return AGupdateTimeInfoList.ToArray();
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetUpdateTime()时发生错误！", ex);
            }
            return null;
        }

        /// <summary>
        /// Joins every error into one string for logging. For example, two errors with codes 1 and
        /// 2 and messages a and b give "[errorCode:1,errmsg:a];[errorCode:2,errmsg:b];". A null or
        /// empty array gives an empty string.
        /// </summary>
        private string GetErrorMessage(WebServiceError[] errors)
        {
            if (errors == null)
                return string.Empty;
            string message = string.Empty;
            foreach (WebServiceError error in errors)
            {
                message += "[errorCode:" + error.errorCode + ",errmsg:" + error.errmsg + "];";
            }
            return message;
        }

        /// <summary>
        /// Reads RevWebServiceAddr on every call, so a configuration change takes effect on the
        /// next request. A missing key makes ToString throw; the exception is logged and null is
        /// returned. An empty value is logged at info level and also returns null.
        /// </summary>
        private RevWebService GetInstance()
        {
            RevWebService proxy = null;
            try
            {
                String url = ConfigurationSettings.AppSettings["RevWebServiceAddr"].ToString();
                if (!String.IsNullOrEmpty(url))
                {
                    proxy = new RevWebService();
                    // The timeout is in milliseconds: 5 × 60 × 1000 = 300000, which is five
                    // minutes per call.
                    proxy.Timeout = 5 * 60 * 1000;
                    proxy.Url = url;
                    // The SOAP header carries the current account's user id, product id and token.
                    // It is built fresh for each proxy, so it reflects the account at the time of
                    // the call.
                    MySoapHeader myHeader = new MySoapHeader();
                    myHeader.Username = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
                    myHeader.ProductId = UserInfoHelper.GetInstance().Account.AuthHeader.ProductID;
                    myHeader.Token = UserInfoHelper.GetInstance().Account.AuthHeader.Token;
                    proxy.MySoapHeaderValue = myHeader;
                }
                else
                {
                    CLLog.Info("NorraTor.DDL.revService.RevWebService URL is null.");
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            return proxy;
        }
    }
}
