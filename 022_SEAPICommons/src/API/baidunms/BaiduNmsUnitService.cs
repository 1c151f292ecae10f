/*
 * Reads, adds and updates units through the GroupService, mostly via the SOAP proxy, with one
 * plan-level read sent as a JSON POST. Each successful read or add feeds a cache keyed by plan ID
 * plus normalized unit name, so GetUnitIdByName can answer without a remote call. Results are
 * converted between the proxy's GroupType and the program's SEUnit in both directions. Failures
 * from the response header are mapped back to input units by position. The cache lives only in
 * this instance and is emptied by ClearCache or replaced through the UnitMap setter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace SEAPICommons.API.baidunms
{
    public class BaiduNmsUnitService : BaseService, IUnitService
    {
        /// <summary>
        /// Shared by every proxy from GetService, and also converted back into an SEAuthHeader for
        /// the JSON POST in GetUnitByPlan.
        /// </summary>
        private NMSAPIV2.GroupService.AuthHeader header = null;
        private IAPIInfoService apiInfoService = null;
        private Dictionary<long, long> _planMap = new Dictionary<long, long>();
        /// <summary>
        /// Maps "planId_lowercasedtrimmedname" to a unit ID. Only the first ID seen for a key is
        /// kept, and IDs of 0 or less are never stored.
        /// </summary>
        private Dictionary<string, long> _unitMap = new Dictionary<string, long>();

        //RestApi调用
        private readonly string HOST_URL = (System.Configuration.ConfigurationManager.AppSettings["SEAPI.BaiduNmsHost"] ?? "https://api.baidu.com/json/nms/v2") + "/GroupService";

        public BaiduNmsUnitService(SEAuthHeader seheader)
        {
            header = BuildNMSHeader(seheader);
            apiInfoService = new BaiduNmsAPIInfoService();
        }

        /// <summary>
        /// 构造NMS header头
        /// </summary>
        /// <param name="seheader"></param>
        /// <returns></returns>
        private NMSAPIV2.GroupService.AuthHeader BuildNMSHeader(SEAuthHeader seheader)
        {
            // The same rule applies as for other services: the token is DES-decoded only when the
            // global Decode flag is set.
            bool isNeedDecode = GlobalSetting.GetInstance().Decode;
            NMSAPIV2.GroupService.AuthHeader authHeader = new NMSAPIV2.GroupService.AuthHeader();
            authHeader.username = seheader.User;
            authHeader.password = seheader.Password;
            authHeader.token = isNeedDecode ? CryptoProvider.DesDecode(seheader.Token) : seheader.Token;
            authHeader.clientId = seheader.ClientID;
            authHeader.target = seheader.Target;
            return authHeader;
        }

        /// <summary>
        /// 构造NMS Service
        /// </summary>
        /// <returns></returns>
        private NMSAPIV2.GroupService.GroupService GetService()
        {
            NMSAPIV2.GroupService.GroupService seService = new NMSAPIV2.GroupService.GroupService();
            seService.AuthHeaderValue = header;
            return seService;
        }


        public Dictionary<long, long> PlanMap
        {
            get
            {
                return _planMap;
            }
            set
            {
                _planMap = value;
            }
        }

        /// <summary>
        /// The setter swaps in the caller's dictionary, so later cache updates and ClearCache act
        /// on that shared object.
        /// </summary>
        public Dictionary<string, long> UnitMap
        {
            get
            {
                return _unitMap;
            }
            set
            {
                _unitMap = value;
            }
        }

        public void ClearCache()
        {
            _planMap.Clear();
            _unitMap.Clear();
        }


        /// <summary>
        /// Fetches units by ID through SOAP, logs the status, converts the results and adds them to
        /// the name cache. A null result from the service gives null.
        /// </summary>
        public SEUnit[] GetUnitById(long[] ids)
        {
            NMSAPIV2.GroupService.GroupService seService = GetService();
            NMSAPIV2.GroupService.GroupType[] groupType = seService.getGroupByGroupId(ids);
            NMSAPIV2.GroupService.ResHeader resHeader = seService.ResHeaderValue;
            string infoMsg = "[Baidunms.GetUnitById] - status=" + resHeader.status + ", desc=" + resHeader.desc + ", quota=" + resHeader.quota + ", rquota=" + resHeader.rquota;
            if (resHeader.status == 0) log.Debug(infoMsg);
            else log.Error(infoMsg);
            SEUnit[] seUnit = getSEUnit(groupType);
            adjustUnitMap(seUnit);
            return seUnit;
        }

        /// <summary>
        /// Posts a JSON body for one plan ID and parses the reply by hand. It returns null on an
        /// empty reply, a header status other than 0 or 1, an empty groupTypes array, or any
        /// exception.
        /// </summary>
        public SEUnit[] GetUnitByPlan(long planId)
        {
            #region RestApi方式
            log.Debug("BaiduNmsUnitService--GetUnitByPlan--Start--");
            List<SEUnit> lstUnit = null;
            string url = HOST_URL + "/getGroupByCampaignId";
            try
            {
                //API请求body
                string body = "\"campaignId\":[" + planId + "]";

                BaiduNmsHttpBase httpbase = new BaiduNmsHttpBase();
                // The header is rebuilt from the stored AuthHeader, so the token sent here is the
                // one already decoded in the constructor.
                httpbase.Header = GetHeader(header);
                httpbase.Body = body;
                string result = httpbase.Post(url);

                string infoMsg = "[BaiduNmsUnitService.GetUnitByPlan] - response=" + result;
                log.Debug(infoMsg);

                log.Debug("BaiduNmsUnitService--GetUnitByPlan--End--");

                if (!string.IsNullOrEmpty(result))
                {
                    // A missing header, body or groupTypes key makes the indexer return null and
                    // ToString throw. That lands in the catch below, and the method returns null.
                    JObject jobj = (JObject)JsonConvert.DeserializeObject(result);
                    JObject jheaderObj = (JObject)JsonConvert.DeserializeObject(jobj["header"].ToString());
                    int status = 0;
                    int.TryParse(jheaderObj["status"].ToString(), out status);
                    if (status == 0 || status == 1)
                    {
                        JObject jbodyObj = (JObject)JsonConvert.DeserializeObject(jobj["body"].ToString());
                        JArray jGroupTypes = (JArray)JsonConvert.DeserializeObject(jbodyObj["groupTypes"].ToString());
                        int count = jGroupTypes.Count;
                        if (count != 0)
                        {
                            lstUnit = new List<SEUnit>();
                            SEUnit sunit = null;
                            for (int i = 0; i < count; i++)
                            {
                                sunit = TransUnit(jGroupTypes[i]);
                                // An entry whose groupId does not parse as a long comes back from
                                // TransUnit as null and is skipped rather than failing the whole
                                // list.
                                if (sunit == null) continue;
                                lstUnit.Add(sunit);
                            }
                        }

                        if (lstUnit != null && lstUnit.Count > 0)
                        {
                            // Only a non-empty list reaches the cache and the caller; if every
                            // entry was skipped, the method falls through to return null.
                            adjustUnitMap(lstUnit.ToArray());
                            return lstUnit.ToArray();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so callers see the same null as for an
                // empty result.
                log.Error("BaiduNmsUnitService--Exception:", ex);
            }
            return null;
            #endregion
        }

        /// <summary>
        /// Returns the service's unit IDs for a plan unchanged, which can be null. The IDs are
        /// joined with ", " only for the log line.
        /// </summary>
        public long[] GetUnitIdByPlan(long planId)
        {
            NMSAPIV2.GroupService.GroupService seService = GetService();
            long[] groupId = seService.getGroupIdByCampaignId(planId);
            NMSAPIV2.GroupService.ResHeader resHeader = seService.ResHeaderValue;
            string result = "";
            if (groupId != null)
            {
                for (int i = 0; i < groupId.Length; i++)
                {
                    if (!string.IsNullOrEmpty(result)) result += ", ";
                    result += groupId[i].ToString();
                }
            }
            string infoMsg = "[Baidunms.GetUnitIdByPlan] - result={" + result + "}, planId=" + planId + ", status=" + resHeader.status + ", desc=" + resHeader.desc + ", quota=" + resHeader.quota + ", rquota=" + resHeader.rquota;
            if (resHeader.status == 0) log.Debug(infoMsg);
            else log.Error(infoMsg);
            return groupId;
        }

        public OperResult AddUnit(SEUnit unit)
        {
            return AddUnit(new SEUnit[] { unit });
        }

        /// <summary>
        /// Sends the units to the service. The array is passed by ref, so after the call it holds
        /// what the service returned, which are the objects whose IDs are logged, cached and
        /// returned in Obj.
        /// </summary>
        public OperResult AddUnit(SEUnit[] unit)
        {
            OperResult result = new OperResult();
            NMSAPIV2.GroupService.GroupService seService = GetService();
            NMSAPIV2.GroupService.GroupType[] groupType = getGroupType(unit);
            seService.addGroup(ref groupType);
            NMSAPIV2.GroupService.ResHeader resHeader = seService.ResHeaderValue;

            string addedGroupIds = "";
            string failureMessages = "";
            if (groupType != null)
            {
                for (int i = 0; i < groupType.Length; i++)
                {
                    if (!string.IsNullOrEmpty(addedGroupIds)) addedGroupIds += ", ";
                    addedGroupIds += groupType[i].groupId.ToString();
                }
            }

            if (resHeader.failures != null && resHeader.failures.Length > 0)
            {
                foreach (NMSAPIV2.GroupService.Failure failure in resHeader.failures)
                {
                    if (!string.IsNullOrEmpty(failureMessages)) failureMessages += "|";
                    failureMessages += failure.message + "(" + failure.content + ")";
                    OperFailure operFail = new OperFailure();
                    operFail.FailureCode = failure.code;
                    operFail.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());
                    // The failure position is turned into an index into the caller's input array.
                    // Any value below 0 means the failure cannot be tied to a unit, and FailureObj
                    // stays unset.
                    int digital = apiInfoService.GetFailurePosition(failure.position);
                    if (digital > -1)
                    {
                        operFail.FailureObj = unit[digital];
                    }
                    result.FailureCollection.Add(operFail);
                }
            }
            string infoMsg = "[Baidunms.AddUnit] - result={" + addedGroupIds + "}, status=" + resHeader.status + ", desc=" + resHeader.desc + ", quota=" + resHeader.quota + ", rquota=" + resHeader.rquota + ", failures=" + failureMessages;
            // Newly created units are cached from the returned array before logging, so their
            // names can be looked up by ID at once.
            adjustUnitMap(groupType);

            if (resHeader.status == 0) log.Debug(infoMsg);
            else log.Error(infoMsg);
            SEUnit[] seUnit = getSEUnit(groupType);
            result.Rquota = resHeader.rquota;
            result.Code = (AGSTATUS)resHeader.status;
            result.Obj = seUnit;
            result.Message = failureMessages;
            return result;
        }

        public OperResult UpdateUnit(SEUnit unit)
        {
            return UpdateUnit(new SEUnit[] { unit });
        }

        /// <summary>
        /// Works like AddUnit without the ID log. It does not update the name cache, so a renamed
        /// unit stays under its old key until the cache is cleared.
        /// </summary>
        public OperResult UpdateUnit(SEUnit[] unit)
        {
            OperResult result = new OperResult();
            NMSAPIV2.GroupService.GroupService seService = GetService();
            NMSAPIV2.GroupService.GroupType[] groupType = getGroupType(unit);
            seService.updateGroup(ref groupType);
            NMSAPIV2.GroupService.ResHeader resHeader = seService.ResHeaderValue;

            string failureMessages = "";
            if (resHeader.failures != null && resHeader.failures.Length > 0)
            {
                foreach (NMSAPIV2.GroupService.Failure failure in resHeader.failures)
                {
                    if (!string.IsNullOrEmpty(failureMessages)) failureMessages += "|";
                    failureMessages += failure.message + "(" + failure.content + ")";
                    OperFailure operFail = new OperFailure();
                    operFail.FailureCode = failure.code;
                    operFail.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());
                    int digital = apiInfoService.GetFailurePosition(failure.position);
                    if (digital > -1)
                    {
                        operFail.FailureObj = unit[digital];
                    }
                    result.FailureCollection.Add(operFail);
                }
            }
            string infoMsg = "[Baidunms.UpdateUnit] - result={---}" + ", status=" + resHeader.status + ", desc=" + resHeader.desc + ", quota=" + resHeader.quota + ", rquota=" + resHeader.rquota + ", failures=" + failureMessages;

            if (resHeader.status == 0) log.Debug(infoMsg);
            else log.Error(infoMsg);
            SEUnit[] seUnit = getSEUnit(groupType);
            result.Rquota = resHeader.rquota;
            result.Code = (AGSTATUS)resHeader.status;
            result.Svalue = string.Empty;
            result.Message = failureMessages;
            result.Obj = seUnit;
            return result;
        }

        public OperResult DeleteUnit(SEUnit[] unit)
        {
            return new OperResult();
        }

        /// <summary>
        /// Looks up the cache only and returns 0 when the plan and name pair was never loaded by
        /// GetUnitById, GetUnitByPlan or AddUnit.
        /// </summary>
        public long GetUnitIdByName(long planId, string unitName)
        {
            long unitId = 0;
            string key = buildKey(planId, unitName);
            if (_unitMap.ContainsKey(key))
            {
                _unitMap.TryGetValue(key, out unitId);
                return unitId;
            }
            else
            {
                return 0;
            }
        }


        private void adjustPlanMap(long planId)
        {
            if (!_planMap.ContainsKey(planId) && planId > 0)
            {
                _planMap.Add(planId, planId);
            }
        }

        /// <summary>
        /// Adds each unit under its plan and name key, skipping keys already present and IDs of 0
        /// or less, so repeat loads never throw on duplicates.
        /// </summary>
        private void adjustUnitMap(SEUnit[] uns)
        {
            if (uns == null || uns.Length <= 0) return;
            foreach (SEUnit un in uns)
            {
                if (!_unitMap.ContainsKey(buildKey(un.PlanId, un.UnitName)) && un.UnitId > 0)
                {
                    _unitMap.Add(buildKey(un.PlanId, un.UnitName), un.UnitId);
                }
            }
        }

        private void adjustUnitMap(NMSAPIV2.GroupService.GroupType[] uns)
        {
            if (uns == null || uns.Length <= 0) return;
            foreach (NMSAPIV2.GroupService.GroupType un in uns)
            {
                if (!_unitMap.ContainsKey(buildKey(un.campaignId, un.groupName)) && un.groupId > 0)
                {
                    _unitMap.Add(buildKey(un.campaignId, un.groupName), un.groupId);
                }
            }
        }

        /// <summary>
        /// Example: plan 12 with name " Shoes " gives "12_shoes". A null name throws, because
        /// ToLower is called on it.
        /// </summary>
        private string buildKey(long planid, string unitname)
        {
            return planid + "_" + unitname.ToLower().Trim();
        }

        /// <summary>
        /// A null array gives null; otherwise there is one SEUnit per GroupType in the same order,
        /// with price mapped to MaxPrice.
        /// </summary>
        private SEUnit[] getSEUnit(NMSAPIV2.GroupService.GroupType[] groupType)
        {
            if (groupType == null) return null;
            SEUnit[] seUnit = new SEUnit[groupType.Length];
            for (int i = 0; i < groupType.Length; i++)
            {
                seUnit[i] = new SEUnit();
                seUnit[i].PlanId = groupType[i].campaignId;
                seUnit[i].UnitId = groupType[i].groupId;
                seUnit[i].UnitName = groupType[i].groupName;
                seUnit[i].MaxPrice = groupType[i].price;
                seUnit[i].Status = groupType[i].status;
                seUnit[i].Type = groupType[i].type;
            }
            return seUnit;
        }

        /// <summary>
        /// Both Specified flags are always set, so the ID and price go out on every request even
        /// when they hold default values. MaxPrice is cast to int for the proxy's price field.
        /// </summary>
        private NMSAPIV2.GroupService.GroupType[] getGroupType(SEUnit[] seUnit)
        {
            if (seUnit == null) return null;
            NMSAPIV2.GroupService.GroupType[] groupType = new NMSAPIV2.GroupService.GroupType[seUnit.Length];
            for (int i = 0; i < seUnit.Length; i++)
            {
                groupType[i] = new NMSAPIV2.GroupService.GroupType();
                groupType[i].groupId = seUnit[i].UnitId;
                groupType[i].groupIdSpecified = true;
                groupType[i].campaignId = seUnit[i].PlanId;
                groupType[i].groupName = seUnit[i].UnitName;
                groupType[i].price = (int)seUnit[i].MaxPrice;
                groupType[i].priceSpecified = true;
            }
            return groupType;
        }

        /// <summary>
        /// Only groupId is required to parse. If campaignId, status or price fail to parse, those
        /// fields keep their defaults, and groupName is taken as text.
        /// </summary>
        private SEUnit TransUnit(JToken junit)
        {
            SEUnit sunit = null;
            long digital = 0;
            if (long.TryParse(junit["groupId"].ToString(), out digital))
            {
                sunit = new SEUnit();
                sunit.UnitId = digital;

                long planId = 0;
                if (long.TryParse(junit["campaignId"].ToString(), out planId))
                {
                    sunit.PlanId = planId;
                }

                sunit.UnitName = junit["groupName"].ToString();

                int status = 0;
                if (int.TryParse(junit["status"].ToString(), out status))
                {
                    sunit.Status = status;
                }

                int price = 0;
                if (int.TryParse(junit["price"].ToString(), out price) )
                {
                    sunit.MaxPrice = price;
                }
            }

            return sunit;
        }

        /// <summary>
        /// Copies the five credential fields back into the program's header type for use by
        /// BaiduNmsHttpBase.
        /// </summary>
        private SEAuthHeader GetHeader(NMSAPIV2.GroupService.AuthHeader authHeader)
        {
            SEAuthHeader seAuthHeader = new SEAuthHeader();
            seAuthHeader.User = authHeader.username;
            seAuthHeader.Password = authHeader.password;
            seAuthHeader.Token = authHeader.token;
            seAuthHeader.Target = authHeader.target;
            seAuthHeader.ClientID = authHeader.clientId;

            return seAuthHeader;
        }


        public SEUnit[] GetUnitById(long[] ids, int type)
        {
            return null;
        }
    }
}
