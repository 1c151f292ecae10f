/*
 * Wraps the Qihoo advertising HTTP API for three kinds of ad extensions (sublinks, phone numbers
 * and images), translating between the shared SE* entity types and the provider's JSON. Each
 * public operation builds a parameter dictionary holding format=json plus one JSON-serialized
 * payload, sends it through a new HTTPBase whose system params come from the stored auth header,
 * and picks a PC or mobile endpoint from the device argument. Query responses are deserialized
 * into DTOs and mapped to SE* arrays. Write responses are mapped to an OperResult that sorts each
 * input item into success or failure. The interface members this service does not provide throw
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using Newtonsoft.Json.Linq;
using System.IO;
using Newtonsoft.Json;
using SEAPICommons.API.qihoo;

namespace SEAPICommons.API.Qihoo
{
    /// <summary>
    /// Instance state is only the two fields set in the constructor, and neither changes
    /// afterwards. Each call creates its own HTTPBase, so calls share nothing but the auth header
    /// and the error-message lookup, and every request an instance makes authenticates with that
    /// one header.
    /// </summary>
    public class QihooNewCreativeService : QihooBaseService, INewCreativeService
    {
        /// <summary>
        /// Passed to GetSystemParams_Qihoo for every request. It is assigned once here and never
        /// replaced, so changing credentials means building a new service.
        /// </summary>
        private SEAuthHeader header = null;
        /// <summary>
        /// Turns numeric error codes, taken either from HTTPBase.ResultCode or from a response's
        /// failures array, into the FailureMessage text that callers see.
        /// </summary>
        private IAPIInfoService apiInfoService = null;
        /// <summary>
        /// The header is stored as given. It is first used when a request is built, not here.
        /// </summary>
        public QihooNewCreativeService(SEAuthHeader seheader)
        {
            header = seheader;
            apiInfoService = new QihooAPIInfoService();
        }
        #region 推广链接sublink
        /// <summary>
        /// 根据推广链接Ids获取对应的推广链接
        /// </summary>
        /// <param name="idList">推广链接Id列表</param>
        /// <param name="device">端口类型 0：PC，1：移动</param>
        public SESublinkType[] GetSublinkBySublinkId(long[] idList, int device)
        {
            // An unrecognised device value and an empty id list both return null before any
            // request is sent. A caller therefore gets the same null for bad input, for a failed
            // call and for a response with no items.
            if (device != (int)DEVICE_TYPE.PC && device != (int)DEVICE_TYPE.MOBILE) return null;
            if (idList == null || idList.Length == 0) return null;
            Dictionary<string, string> searchNameValue = new Dictionary<string, string>();
            searchNameValue.Add("format", "json");
            // The ids are sent as a single JSON array string under idList, e.g. new long[]{11,12}
            // becomes "[11,12]".
            searchNameValue.Add("idList", JsonConvert.SerializeObject(idList));
            // A fresh request object per call, so the ResultCode, QuotaCost and QuotaRemain read
            // below describe this request only.
            HTTPBase request = new HTTPBase();
            request.SystemParams = GetSystemParams_Qihoo(header);
            // PC and mobile sublinks live under different paths on the same host. The device check
            // above ensures that anything not PC here is mobile.
            string jsonText = request.Get(device == (int)DEVICE_TYPE.PC ? host_qihoo + "/sublink/getInfoByIdList" : host_qihoo + "/mobile/getSublinkInfoByIdList", searchNameValue);
            // Queries treat only result code 10000 as usable. The write methods below also accept
            // 10001 and then judge each item from the response body.
            if (request.ResultCode == 10000)
            {
                return ConvertToSublinkType(jsonText, device);
            }
            else
            {
                // The failure is visible only in the log, with the quota figures. The caller just
                // receives null.
                BaseService.log.Error("[Qihoo.GetSublinkBySublinkId] - ResultCode=" + request.ResultCode + ", quotacost=" + request.QuotaCost + ", rquota=" + request.QuotaRemain);
                return null;
            }
        }
        /// <summary>
        /// PC and mobile responses name their list property differently (sublinkList versus
        /// mobileSublinkIdList), so the device value chooses both the DTO type and which overload
        /// below does the mapping.
        /// </summary>
        private SESublinkType[] ConvertToSublinkType(string jsonText, int device)
        {
            if (string.IsNullOrEmpty(jsonText)) return null;
            if (device == (int)DEVICE_TYPE.PC)
            {
                SublinkList sublinklist = JsonConvert.DeserializeObject<SublinkList>(jsonText);
                // A missing or empty list yields null rather than an empty array, which matches
                // what the public method returns on failure.
                if (sublinklist == null || sublinklist.sublinkList == null || sublinklist.sublinkList.Count == 0) return null;
                return ConvertToSublinkType(sublinklist.sublinkList);
            }
            else if (device == (int)DEVICE_TYPE.MOBILE)
            {
                MobileSublinkList mobileSublinkList = JsonConvert.DeserializeObject<MobileSublinkList>(jsonText);
                if (mobileSublinkList == null || mobileSublinkList.mobileSublinkIdList == null || mobileSublinkList.mobileSublinkIdList.Count == 0) return null;
                return ConvertToSublinkType(mobileSublinkList.mobileSublinkIdList);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Each PC sublink becomes one SESublinkType carrying a single SESublinkInfo with its text
        /// as Description and its link as DestinationUrl. Pause is true only when sysStatus is
        /// exactly "pause"; any other value, e.g. "enable", gives false. SysStatus and AuditStatus
        /// are left unset on this path.
        /// </summary>
        private SESublinkType[] ConvertToSublinkType(List<Sublink> sublinkList)
        {
            if (sublinkList == null || sublinkList.Count == 0) return null;
            List<SESublinkType> sesublinkList = new List<SESublinkType>();
            foreach (Sublink sublink in sublinkList)
            {
                SESublinkType sesublink = new SESublinkType();
                sesublink.SublinkId = sublink.id;
                sesublink.AdgroupId = sublink.groupId;
                sesublink.SublinkInfos = new SESublinkInfo[] { new SESublinkInfo() { Description = sublink.text, DestinationUrl = sublink.link } };
                sesublink.Pause = sublink.sysStatus.Equals("pause");
                sesublinkList.Add(sesublink);
            }
            return sesublinkList.ToArray();
        }
        /// <summary>
        /// The mobile mapping differs from the PC one: it copies sysStatus and auditStatus raw into
        /// SysStatus and AuditStatus and leaves Pause at its default, so callers reading mobile
        /// results must look at SysStatus.
        /// </summary>
        private SESublinkType[] ConvertToSublinkType(List<MobileSublink> sublinkList)
        {
            if (sublinkList == null || sublinkList.Count == 0) return null;
            List<SESublinkType> sesublinkList = new List<SESublinkType>();
            foreach (MobileSublink sublink in sublinkList)
            {
                SESublinkType sesublink = new SESublinkType();
                sesublink.SublinkId = sublink.id;
                sesublink.AdgroupId = sublink.groupId;
                sesublink.SublinkInfos = new SESublinkInfo[] { new SESublinkInfo() { Description = sublink.text, DestinationUrl = sublink.link } };
                sesublink.SysStatus = sublink.sysStatus;
                sesublink.AuditStatus = sublink.auditStatus;
                sesublinkList.Add(sesublink);
            }
            return sesublinkList.ToArray();
        }
        /// <summary>
        /// 添加推广链接
        /// </summary>
        /// <param name="sublinkList">推广链接列表</param>
        /// <param name="device">端口类型 0：PC，1：移动</param>
        public OperResult AddSublink(SESublinkType[] sublinkList, int device)
        {
            // Null is returned only for an unknown device or an empty list, or when the response
            // body is empty. Once a request goes out and returns text, the caller always gets an
            // OperResult.
            if (device != (int)DEVICE_TYPE.PC && device != (int)DEVICE_TYPE.MOBILE) return null;
            if (sublinkList == null || sublinkList.Length == 0) return null;
            Dictionary<string, string> searchNameValue = new Dictionary<string, string>();
            searchNameValue.Add("format", "json");
            // ConvertToAddArrayList emits one entry per input, in input order. The response's id
            // array is read back by position against sublinkList, so this order is what ties each
            // returned id to its input.
            searchNameValue.Add("sublinks", JsonConvert.SerializeObject(ConvertToAddArrayList(sublinkList)));
            HTTPBase request = new HTTPBase();
            request.SystemParams = GetSystemParams_Qihoo(header);
            // Adds are sent as POST, to /sublink/add for PC and to /mobile/addSublink for mobile.
            string jsonText = request.Post(device == (int)DEVICE_TYPE.PC ? host_qihoo + "/sublink/add" : host_qihoo + "/mobile/addSublink", searchNameValue);
            // Both 10000 and 10001 lead to per-item parsing, where ConvertToAddOperResult decides
            // success item by item from the returned ids. It returns null if the body is empty.
            if (request.ResultCode == 10000 || request.ResultCode == 10001)
            {
                return ConvertToAddOperResult(sublinkList, jsonText, device);
            }
            else
            {
                // Any other code fails the whole batch. Every input gets the same message from the
                // request's ResultCode (with no trailing ';', unlike per-item messages), and Obj
                // stays unset.
                BaseService.log.Error("[Qihoo.AddSublink] - ResultCode=" + request.ResultCode + ", quotacost=" + request.QuotaCost + ", rquota=" + request.QuotaRemain);
                OperResult result = new OperResult();
                result.Code = AGSTATUS.FAIL;
                foreach (SESublinkType o in sublinkList)
                {
                    // FailureCollection is created on first use throughout this class. It
                    // therefore stays null, rather than empty, in any result where no item failed.
                    if (result.FailureCollection == null) result.FailureCollection=new OperFailureCollection();
                    result.FailureCollection.Add(new OperFailure()
                    {
                        FailureMessage = apiInfoService.GetErrorMessge(request.ResultCode.ToString()),
                        FailureObj = o
                    });
                }
                return result;
            }
        }
        /// <summary>
        /// Gathers the messages that belong to the input at position index. Each failure's
        /// description is split on '.' and its last segment, if it parses as an int, is read as an
        /// item position. Every match is looked up and appended with ';', e.g. descriptions "x.2"
        /// and "y.2" for index 2 give "msgA;msgB;". It returns null for a negative index or no
        /// failures, and an empty string when nothing matches.
        /// </summary>
        private string GetCombinedErrorMessage(int index, Failure[] failureArr)
        {
            if (index < 0 || failureArr == null || failureArr.Length == 0) return null;
            string combinedMessage = string.Empty;
            foreach (Failure item in failureArr)
            {
                string[] tmpArr = item.description.Split(new char[] { '.' });
                if (tmpArr.Length == 0)
                {
                    continue;
                }
                int tmpInd = 0;
                // Descriptions whose last segment is not a whole number, such as "x.abc", never
                // match any index and are skipped.
                if (int.TryParse(tmpArr[tmpArr.Length - 1], out tmpInd))
                {
                    if (index == tmpInd)
                    {
                        combinedMessage += apiInfoService.GetErrorMessge(item.code.ToString()) + ";";
                    }
                }
            }
            return combinedMessage;
        }

        /// <summary>
        /// The response id array runs parallel to the request: element i is the new id for
        /// sublinkList[i], and a value of 0 or less marks item i as failed. Code is SUCESS when
        /// every input got an id, FAIL when none did, and PARTIAL_FAIL otherwise. Obj holds only
        /// the successful items and is left unset on FAIL. E.g. ids [501, 0, 502] for three inputs
        /// give PARTIAL_FAIL, two items in Obj and one failure for index 1.
        /// </summary>
        private OperResult ConvertToAddOperResult(SESublinkType[] sublinkList, string jsonText, int device)
        {
            if (string.IsNullOrEmpty(jsonText)) return null;
            if (device == (int)DEVICE_TYPE.PC)
            {
                SublinkIdList sublinkIdList = JsonConvert.DeserializeObject<SublinkIdList>(jsonText);
                OperResult result = new OperResult();
                List<SESublinkType> successSublinkList = new List<SESublinkType>();
                for (int i = 0; i < sublinkIdList.sublinkIdList.Length; i++)
                {
                    long tmpsubid = sublinkIdList.sublinkIdList[i];
                    if (tmpsubid > 0)
                    {
                        // The assigned id is written into the caller's own object, so after the
                        // call the input array carries the new ids for the items that succeeded.
                        sublinkList[i].SublinkId = tmpsubid;
                        successSublinkList.Add(sublinkList[i]);
                    }
                    else
                    {
                        if (result.FailureCollection == null) result.FailureCollection = new OperFailureCollection();
                        // A failed item has no id yet, so its message is found by position through
                        // GetCombinedErrorMessage, not by id.
                        result.FailureCollection.Add(new OperFailure()
                        {
                            FailureMessage = GetCombinedErrorMessage(i, sublinkIdList.failures),
                            FailureObj = sublinkList[i],
                        });
                    }
                }
                // The comparison uses the input length, not the response length, so a response
                // with fewer ids than inputs can never be reported as SUCESS.
                if (successSublinkList.Count == sublinkList.Length)
                {
                    result.Code = AGSTATUS.SUCESS;
                    result.Obj = successSublinkList.ToArray();
                }
                else
                {
                    if (successSublinkList.Count == 0)
                    {
                        result.Code = AGSTATUS.FAIL;
                    }
                    else
                    {
                        result.Code = AGSTATUS.PARTIAL_FAIL;
                        result.Obj = successSublinkList.ToArray();
                    }
                }
                return result;
            }
            else if (device == (int)DEVICE_TYPE.MOBILE)
            {
                // The mobile branch uses the same position-based mapping and status rules as the
                // PC branch, reading mobileSublinkIdList and its own failures array instead.
                MobileSublinkIdList mobileSublinkIdList = JsonConvert.DeserializeObject<MobileSublinkIdList>(jsonText);
                OperResult result = new OperResult();
                List<SESublinkType> successSublinkList = new List<SESublinkType>();
                for (int i = 0; i < mobileSublinkIdList.mobileSublinkIdList.Length; i++)
                {
                    long tmpsubid = mobileSublinkIdList.mobileSublinkIdList[i];
                    if (tmpsubid > 0)
                    {
                        sublinkList[i].SublinkId = tmpsubid;
                        successSublinkList.Add(sublinkList[i]);
                    }
                    else
                    {
                        if (result.FailureCollection == null) result.FailureCollection = new OperFailureCollection();
                        result.FailureCollection.Add(new OperFailure()
                        {
                            FailureMessage = GetCombinedErrorMessage(i, mobileSublinkIdList.failures),
                            FailureObj = sublinkList[i],
                        });
                    }
                }
                // The same three-way status choice as the PC branch; Obj is an array of the
                // successful items except on FAIL.
                if (successSublinkList.Count == sublinkList.Length)
                {
                    result.Code = AGSTATUS.SUCESS;
                    result.Obj = successSublinkList.ToArray();
                }
                else
                {
                    if (successSublinkList.Count == 0)
                    {
                        result.Code = AGSTATUS.FAIL;
                    }
                    else
                    {
                        result.Code = AGSTATUS.PARTIAL_FAIL;
                        result.Obj = successSublinkList.ToArray();
                    }
                }
                return result;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Builds the anonymous objects serialized as the "sublinks" parameter. Only
        /// SublinkInfos[0] is sent; any further entries are ignored. Items whose SublinkInfos array
        /// is empty are still sent, without text or link, so positions match the response.
        /// </summary>
        private System.Collections.ArrayList ConvertToAddArrayList(SESublinkType[] sublinkList)
        {
            if (sublinkList == null || sublinkList.Length == 0) return null;
            System.Collections.ArrayList subArray = new System.Collections.ArrayList();
            foreach (SESublinkType sublink in sublinkList)
            {
                SESublinkInfo info = sublink.SublinkInfos.Length == 0 ? new SESublinkInfo() : sublink.SublinkInfos[0];
                // sysStatus is left out of the JSON object entirely unless PauseSpecified is set.
                // When it is set, Pause true sends "pause" and false sends "enable".
                if (sublink.PauseSpecified)
                    subArray.Add(new
                    {
                        groupId = sublink.AdgroupId,
                        text = info.Description,
                        link = info.DestinationUrl,
                        sysStatus = sublink.Pause ? "pause" : "enable"
                    });
                else
                    subArray.Add(new
                    {
                        groupId = sublink.AdgroupId,
                        text = info.Description,
                        link = info.DestinationUrl,
                    });
            }
            return subArray;
        }
        /// <summary>
        /// 更新推广链接
        /// </summary>
        /// <param name="sublinkList">推广链接列表</param>
        /// <param name="device">端口类型 0：PC，1：移动</param>
        public OperResult UpdateSublink(SESublinkType[] sublinkList, int device)
        {
            // The input checks and return behaviour match AddSublink, but items are identified by
            // SublinkId instead of AdgroupId.
            if (device != (int)DEVICE_TYPE.PC && device != (int)DEVICE_TYPE.MOBILE) return null;
            if (sublinkList == null || sublinkList.Length == 0) return null;
            Dictionary<string, string> searchNameValue = new Dictionary<string, string>();
            searchNameValue.Add("format", "json");
            // ConvertToUpdateArrayList leaves out any sublink that has no SublinkInfos, so the
            // payload can hold fewer entries than sublinkList. Results are matched by id
            // afterwards, not by position.
            searchNameValue.Add("sublinks", JsonConvert.SerializeObject(ConvertToUpdateArrayList(sublinkList)));
            HTTPBase request = new HTTPBase();
            request.SystemParams = GetSystemParams_Qihoo(header);
            string jsonText = request.Post(device == (int)DEVICE_TYPE.PC ? host_qihoo + "/sublink/update" : host_qihoo + "/mobile/updateSublink", searchNameValue);
            // As with adds, 10000 and 10001 both lead to per-item parsing of the body; any other
            // code fails every input.
            if (request.ResultCode == 10000 || request.ResultCode == 10001)
            {
                return ConvertToUpdateOperResult(sublinkList, jsonText, device);
            }
            else
            {
                // The whole batch fails with one message taken from ResultCode, repeated for every
                // input.
                BaseService.log.Error("[Qihoo.UpdateSublink] - ResultCode=" + request.ResultCode + ", quotacost=" + request.QuotaCost + ", rquota=" + request.QuotaRemain);
                OperResult result = new OperResult();
                result.Code = AGSTATUS.FAIL;
                foreach (SESublinkType o in sublinkList)
                {
                    if (result.FailureCollection == null) result.FailureCollection=new OperFailureCollection();
                    result.FailureCollection.Add(new OperFailure()
                    {
                        FailureMessage = apiInfoService.GetErrorMessge(request.ResultCode.ToString()),
                        FailureObj = o
                    });
                }
                return result;
            }
        }
        /// <summary>
        /// Update results are matched by id. The response reports affectedRecords and a list of
        /// failed ids. If affectedRecords equals the input count, Code is SUCESS and Obj is the
        /// caller's own array. Otherwise Code is FAIL for zero affected and PARTIAL_FAIL for
        /// anything else, every input whose SublinkId is in the failed-id list becomes a failure,
        /// and the rest go into a List that becomes Obj. So Obj is an array on full success but a
        /// List here.
        /// </summary>
        private OperResult ConvertToUpdateOperResult(SESublinkType[] sublinkList, string jsonText, int device)
        {
            if (string.IsNullOrEmpty(jsonText)) return null;
            if (device == (int)DEVICE_TYPE.PC)
            {
                UpdateByIdList updateByIdList = JsonConvert.DeserializeObject<UpdateByIdList>(jsonText);
                OperResult result = new OperResult();
                // Success is judged only by the count. When it matches, the failed-id list is not
                // consulted at all.
                if (updateByIdList.affectedRecords == sublinkList.Length)
                {
                    result.Code = AGSTATUS.SUCESS;
                    result.Obj = sublinkList;
                }
                else
                {
                    result.Code = updateByIdList.affectedRecords == 0 ? AGSTATUS.FAIL : AGSTATUS.PARTIAL_FAIL;
                    List<SESublinkType> successSublinkList = new List<SESublinkType>();
                    List<long> failKeywordIds = updateByIdList.FailKeywordIds;
                    foreach (SESublinkType o in sublinkList)
                    {
                        // An input that is not in the failed-id list counts as updated, even when
                        // FAIL was chosen because affectedRecords is 0.
                        if (failKeywordIds.Contains(o.SublinkId))
                        {
                            if (result.FailureCollection == null) result.FailureCollection = new OperFailureCollection();
                            // The message is looked up by the id's position in the failed-id list,
                            // and that position is used as an index into failures; e.g. a failed
                            // id at position 1 reads failures[1].
                            result.FailureCollection.Add(new OperFailure()
                            {
                                FailureMessage = GetErrorMessageByIndex(failKeywordIds.IndexOf(o.SublinkId), updateByIdList.failures),
                                FailureObj = o
                            });
                        }
                        else
                        {
                            successSublinkList.Add(o);
                        }
                    }
                    result.Obj = successSublinkList;
                }
                return result;
            }
            else if (device == (int)DEVICE_TYPE.MOBILE)
            {
                // The mobile response DTO exposes its failed ids as FailIds. Classification and
                // Obj handling are otherwise identical to the PC branch.
                MobileSublinkUpdateOfIdList updateByIdList = JsonConvert.DeserializeObject<MobileSublinkUpdateOfIdList>(jsonText);
                OperResult result = new OperResult();
                if (updateByIdList.affectedRecords == sublinkList.Length)
                {
                    result.Code = AGSTATUS.SUCESS;
                    result.Obj = sublinkList;
                }
                else
                {
                    result.Code = updateByIdList.affectedRecords == 0 ? AGSTATUS.FAIL : AGSTATUS.PARTIAL_FAIL;
                    List<SESublinkType> successSublinkList = new List<SESublinkType>();
                    List<long> failKeywordIds = updateByIdList.FailIds;
                    foreach (SESublinkType o in sublinkList)
                    {
                        if (failKeywordIds.Contains(o.SublinkId))
                        {
                            if (result.FailureCollection == null) result.FailureCollection = new OperFailureCollection();
                            result.FailureCollection.Add(new OperFailure()
                            {
                                FailureMessage = GetErrorMessageByIndex(failKeywordIds.IndexOf(o.SublinkId), updateByIdList.failures),
                                FailureObj = o
                            });
                        }
                        else
                        {
                            successSublinkList.Add(o);
                        }
                    }
                    result.Obj = successSublinkList;
                }
                return result;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Returns the message for failureArr[index] followed by ';'. It returns null when index is
        /// negative, or past the end (e.g. index 3 with three failures), or when failureArr is null
        /// or empty. Unlike GetCombinedErrorMessage it never reads descriptions and yields at most
        /// one message.
        /// </summary>
        private string GetErrorMessageByIndex(int index, Failure[] failureArr)
        {
            if (index < 0 || failureArr == null || failureArr.Length == 0 || index > failureArr.Length - 1) return null;
            return apiInfoService.GetErrorMessge(failureArr[index].code.ToString()) + ";";
        }

        /// <summary>
        /// Update entries carry id, text and link taken from SublinkInfos[0], and sysStatus only
        /// when PauseSpecified is set. Items with an empty SublinkInfos array are not sent at all.
        /// </summary>
        private System.Collections.ArrayList ConvertToUpdateArrayList(SESublinkType[] sublinkList)
        {
            if (sublinkList == null || sublinkList.Length == 0) return null;
            System.Collections.ArrayList subArray = new System.Collections.ArrayList();
            foreach (SESublinkType sublink in sublinkList)
            {
                if (sublink.SublinkInfos.Length == 0) continue;
                if (sublink.PauseSpecified)
                    subArray.Add(new
                    {
                        id = sublink.SublinkId,
                        text = sublink.SublinkInfos[0].Description,
                        link = sublink.SublinkInfos[0].DestinationUrl,
                        sysStatus = sublink.Pause ? "pause" : "enable"
                    });
                else
                    subArray.Add(new
                    {
                        id = sublink.SublinkId,
                        text = sublink.SublinkInfos[0].Description,
                        link = sublink.SublinkInfos[0].DestinationUrl,
                    });
            }
            return subArray;
        }
        /// <summary>
        /// 删除推广链接
        /// </summary>
        /// <param name="sublinkList">推广链接列表</param>
        /// <param name="device">端口类型 0：PC，1：移动</param>
        public OperResult DeleteSublink(SESublinkType[] sublinkList, int device)
        {
            // A delete sends only the ids; every other field of each SESublinkType is ignored.
            if (device != (int)DEVICE_TYPE.PC && device != (int)DEVICE_TYPE.MOBILE) return null;
            if (sublinkList == null || sublinkList.Length == 0) return null;
            Dictionary<string, string> searchNameValue = new Dictionary<string, string>();
            searchNameValue.Add("format", "json");
            // GetSublinkIdList preserves input order. The delete parser relies on that order when
            // it pairs inputs with failures by index in the FAIL case.
            searchNameValue.Add("idList", JsonConvert.SerializeObject(GetSublinkIdList(sublinkList)));
            HTTPBase request = new HTTPBase();
            request.SystemParams = GetSystemParams_Qihoo(header);
            string jsonText = request.Post(device == (int)DEVICE_TYPE.PC ? host_qihoo + "/sublink/deleteByIdList" : host_qihoo + "/mobile/deleteSublinkByIdList", searchNameValue);
            if (request.ResultCode == 10000 || request.ResultCode == 10001)
            {
                // Delete responses share one shape for PC and mobile, so the device value is not
                // passed on.
                return ConvertToDeleteOperResult(sublinkList, jsonText);
            }
            else
            {
                // The whole batch fails, with every input given the message for the request's
                // ResultCode.
                BaseService.log.Error("[Qihoo.DeleteSublink] - ResultCode=" + request.ResultCode + ", quotacost=" + request.QuotaCost + ", rquota=" + request.QuotaRemain);
                OperResult result = new OperResult();
                result.Code = AGSTATUS.FAIL;
                foreach (SESublinkType o in sublinkList)
                {
                    if (result.FailureCollection == null) result.FailureCollection=new OperFailureCollection();
                    result.FailureCollection.Add(new OperFailure()
                    {
                        FailureMessage = apiInfoService.GetErrorMessge(request.ResultCode.ToString()),
                        FailureObj = o
                    });
                }
                return result;
            }
        }
        /// <summary>
        /// The outcome depends on affectedRecords. If it equals the input count, Code is SUCESS and
        /// Obj is the caller's array. If it is zero, Code is FAIL and every input is paired with
        /// failures[i] by position, with a null message once i runs past the failures. For any
        /// other value, Code is PARTIAL_FAIL and an input fails when some failure description
        /// contains its id as text. E.g. 3 inputs, 2 affected and one description mentioning id 77:
        /// the item with id 77 fails and the other two form Obj.
        /// </summary>
        private OperResult ConvertToDeleteOperResult(SESublinkType[] sublinkList, string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText)) return null;
            AffectedRecords affectedRecords = JsonConvert.DeserializeObject<AffectedRecords>(jsonText);
            OperResult result = new OperResult();
            if (affectedRecords.affectedRecords == sublinkList.Length)
            {
                result.Code = AGSTATUS.SUCESS;
                result.Obj = sublinkList;
            }
            else
            {
                if (affectedRecords.affectedRecords == 0)
                {
                    result.Code = AGSTATUS.FAIL;
                    for (int i = 0; i < sublinkList.Length; i++)
                    {
                        SESublinkType s = sublinkList[i];
                        if (result.FailureCollection == null) result.FailureCollection=new OperFailureCollection();
                        result.FailureCollection.Add(new OperFailure()
                        {
                            FailureMessage = GetErrorMessageByIndex(i, affectedRecords.failures),
                            FailureObj = s
                        });
                    }
                }
                else
                {
                    result.Code = AGSTATUS.PARTIAL_FAIL;
                    List<SESublinkType> successSublinkList = new List<SESublinkType>();
                    foreach (SESublinkType s in sublinkList)
                    {
                        bool noError = false;
                        foreach (Failure item in affectedRecords.failures)
                        {
                            // The first failure whose description contains the id's decimal text
                            // is recorded, and the search then stops, so each input gets at most
                            // one failure entry.
                            if (item.description.Contains(s.SublinkId.ToString()))
                            {
                                if (result.FailureCollection == null) result.FailureCollection=new OperFailureCollection();
                                result.FailureCollection.Add(new OperFailure()
                                {
                                    FailureMessage = apiInfoService.GetErrorMessge(item.code.ToString()) + ";",
                                    FailureObj = s
                                });
                                // Set once a failure has been recorded for this input. Inputs that
                                // finish the inner loop with it still false are counted as
                                // deleted.
                                noError = true;
                                break;
                            }
                        }
                        if (!noError)
                        {
                            successSublinkList.Add(s);
                        }
                    }
                    result.Obj = successSublinkList;
                }
            }
            return result;
        }
        /// <summary>
        /// Collects SublinkId from each item in input order, with duplicates and zero ids kept as
        /// they are.
        /// </summary>
        private List<long> GetSublinkIdList(SESublinkType[] sublinkList)
        {
            if (sublinkList == null || sublinkList.Length == 0) return null;
            List<long> subIdList = new List<long>();
            foreach (SESublinkType sublink in sublinkList)
            {
                subIdList.Add(sublink.SublinkId);
            }
            return subIdList;
        }
        #endregion
        #region 移动推广链接
        #region 电话
        /// <summary>
        /// 根据电话ID查询电话
        /// </summary>
        /// <param name="ids">电话ID列表</param>
        public SEPhoneType[] GetPhoneByPhoneId(long[] ids)
        {
            // Phones exist only on the mobile API, so there is no device argument and a single
            // fixed path is used. Empty input and any result code other than 10000 both give null.
            if (ids == null || ids.Length == 0) return null;
            Dictionary<string, string> searchNameValue = new Dictionary<string, string>();
            searchNameValue.Add("format", "json");
            searchNameValue.Add("idList", JsonConvert.SerializeObject(ids));
            HTTPBase request = new HTTPBase();
            request.SystemParams = GetSystemParams_Qihoo(header);
            string jsonText = request.Get(host_qihoo + "/mobile/getPhoneInfoByIdList", searchNameValue);
            if (request.ResultCode == 10000)
            {
                return ConvertToPhoneType(jsonText);
            }
            else
            {
                BaseService.log.Error("[Qihoo.GetPhoneByPhoneId] - ResultCode=" + request.ResultCode + ", quotacost=" + request.QuotaCost + ", rquota=" + request.QuotaRemain);
                return null;
            }
        }
        /// <summary>
        /// Returns null for empty text or for a missing or empty mobileSublinkPhoneList.
        /// </summary>
        private SEPhoneType[] ConvertToPhoneType(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText)) return null;
            MobilePhoneList mobilePhoneList = JsonConvert.DeserializeObject<MobilePhoneList>(jsonText);
            if (mobilePhoneList == null || mobilePhoneList.mobileSublinkPhoneList == null || mobilePhoneList.mobileSublinkPhoneList.Count == 0) return null;
            return ConvertToPhoneType(mobilePhoneList.mobileSublinkPhoneList);
        }
        /// <summary>
        /// PhoneNum takes the phone string and AuditStatus is copied raw. Pause is true only when
        /// sysStatus is exactly "pause".
        /// </summary>
        private SEPhoneType[] ConvertToPhoneType(List<MobilePhone> mobilePhoneList)
        {
            if (mobilePhoneList == null || mobilePhoneList.Count == 0) return null;
            List<SEPhoneType> sePhoneList = new List<SEPhoneType>();
            foreach (MobilePhone phone in mobilePhoneList)
            {
                SEPhoneType sePhone = new SEPhoneType();
                sePhone.PhoneId = phone.id;
                sePhone.AdgroupId = phone.groupId;
                sePhone.PhoneNum = phone.phone;
                sePhone.Pause = phone.sysStatus.Equals("pause");
                sePhone.AuditStatus = phone.auditStatus;
                sePhoneList.Add(sePhone);
            }
            return sePhoneList.ToArray();
        }
        /// <summary>
        /// 添加电话
        /// </summary>
        public OperResult AddPhone(SEPhoneType[] phoneList)
        {
            // This follows the AddSublink flow without a device choice: phones are always posted
            // to /mobile/addPhone under the "phones" parameter.
            if (phoneList == null || phoneList.Length == 0) return null;
            Dictionary<string, string> searchNameValue = new Dictionary<string, string>();
            searchNameValue.Add("format", "json");
            searchNameValue.Add("phones", JsonConvert.SerializeObject(ConvertToAddArrayList(phoneList)));
            HTTPBase request = new HTTPBase();
            request.SystemParams = GetSystemParams_Qihoo(header);
            string jsonText = request.Post(host_qihoo + "/mobile/addPhone", searchNameValue);
            if (request.ResultCode == 10000 || request.ResultCode == 10001)
            {
                // The phone overload of ConvertToAddOperResult is picked by the SEPhoneType[]
                // argument type.
                return ConvertToAddOperResult(phoneList, jsonText);
            }
            else
            {
                // The whole batch fails, with every phone given the message for the request's
                // ResultCode.
                BaseService.log.Error("[Qihoo.AddPhone] - ResultCode=" + request.ResultCode + ", quotacost=" + request.QuotaCost + ", rquota=" + request.QuotaRemain);
                OperResult result = new OperResult();
                result.Code = AGSTATUS.FAIL;
                foreach (SEPhoneType o in phoneList)
                {
                    if (result.FailureCollection == null) result.FailureCollection=new OperFailureCollection();
                    result.FailureCollection.Add(new OperFailure()
                    {
                        FailureMessage = apiInfoService.GetErrorMessge(request.ResultCode.ToString()),
                        FailureObj = o
                    });
                }
                return result;
            }
        }
        /// <summary>
        /// Uses the same position-based rule as the sublink add. A value above 0 at
        /// mobileSublinkPhoneIdList[i] becomes the PhoneId of phoneList[i], written into the
        /// caller's object. Any other value fails item i, with messages from
        /// GetCombinedErrorMessage. Code and Obj follow the same SUCESS / FAIL / PARTIAL_FAIL
        /// choice against phoneList.Length.
        /// </summary>
        private OperResult ConvertToAddOperResult(SEPhoneType[] phoneList, string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText)) return null;
            MobilePhoneIdList phoneIdList = JsonConvert.DeserializeObject<MobilePhoneIdList>(jsonText);
            OperResult result = new OperResult();
            List<SEPhoneType> successPhoneList = new List<SEPhoneType>();
            for (int i = 0; i < phoneIdList.mobileSublinkPhoneIdList.Length; i++)
            {
                long tmpsubid = phoneIdList.mobileSublinkPhoneIdList[i];
                if (tmpsubid > 0)
                {
                    phoneList[i].PhoneId = tmpsubid;
                    successPhoneList.Add(phoneList[i]);
                }
                else
                {
                    if (result.FailureCollection == null) result.FailureCollection = new OperFailureCollection();
                    result.FailureCollection.Add(new OperFailure()
                            {
                                FailureMessage = GetCombinedErrorMessage(i,phoneIdList.failures),
                                FailureObj = phoneList[i],
                            });
                }
            }
            if (successPhoneList.Count == phoneList.Length)
            {
                result.Code = AGSTATUS.SUCESS;
                result.Obj = successPhoneList.ToArray();
            }
            else
            {
                if (successPhoneList.Count == 0)
                {
                    result.Code = AGSTATUS.FAIL;
                }
                else
                {
                    result.Code = AGSTATUS.PARTIAL_FAIL;
                    result.Obj = successPhoneList.ToArray();
                }
            }
            return result;
        }
        /// <summary>
        /// Every input yields an entry, in order, carrying groupId and phone, with sysStatus added
        /// only when PauseSpecified. Keeping one entry per input keeps positions aligned with the
        /// returned id array.
        /// </summary>
        private System.Collections.ArrayList ConvertToAddArrayList(SEPhoneType[] phoneList)
        {
            if (phoneList == null || phoneList.Length == 0) return null;
            System.Collections.ArrayList phoneArray = new System.Collections.ArrayList();
            foreach (SEPhoneType phone in phoneList)
            {
                if (phone.PauseSpecified)
                    phoneArray.Add(new
                    {
                        groupId = phone.AdgroupId,
                        phone = phone.PhoneNum,
                        sysStatus = phone.Pause ? "pause" : "enable"
                    });
                else
                    phoneArray.Add(new
                    {
                        groupId = phone.AdgroupId,
                        phone = phone.PhoneNum,
                    });
            }
            return phoneArray;
        }
        /// <summary>
        /// 更新电话
        /// </summary>
        public OperResult UpdatePhone(SEPhoneType[] phoneList)
        {
            // Phones are updated by PhoneId through /mobile/updatePhone. Only 10000 and 10001 lead
            // to per-item results.
            if (phoneList == null || phoneList.Length == 0) return null;
            Dictionary<string, string> searchNameValue = new Dictionary<string, string>();
            searchNameValue.Add("format", "json");
            searchNameValue.Add("phones", JsonConvert.SerializeObject(ConvertToUpdateArrayList(phoneList)));
            HTTPBase request = new HTTPBase();
            request.SystemParams = GetSystemParams_Qihoo(header);
            string jsonText = request.Post(host_qihoo + "/mobile/updatePhone", searchNameValue);
            if (request.ResultCode == 10000 || request.ResultCode == 10001)
            {
                return ConvertToUpdateOperResult(phoneList, jsonText);
            }
            else
            {
                BaseService.log.Error("[Qihoo.UpdatePhone] - ResultCode=" + request.ResultCode + ", quotacost=" + request.QuotaCost + ", rquota=" + request.QuotaRemain);
                OperResult result = new OperResult();
                result.Code = AGSTATUS.FAIL;
                foreach (SEPhoneType o in phoneList)
                {
                    if (result.FailureCollection == null) result.FailureCollection=new OperFailureCollection();
                    result.FailureCollection.Add(new OperFailure()
                    {
                        FailureMessage = apiInfoService.GetErrorMessge(request.ResultCode.ToString()),
                        FailureObj = o
                    });
                }
                return result;
            }
        }
        /// <summary>
        /// Uses the same id-based rule as the sublink update. If affectedRecords matches the input
        /// count, every phone succeeds. Otherwise phones whose PhoneId appears in FailIds fail,
        /// with a message taken from failures at the same index, and the rest go into a List
        /// assigned to Obj.
        /// </summary>
        private OperResult ConvertToUpdateOperResult(SEPhoneType[] phoneList, string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText)) return null;
            MobilePhoneUpdateOfIdList updateByIdList = JsonConvert.DeserializeObject<MobilePhoneUpdateOfIdList>(jsonText);
            OperResult result = new OperResult();
            if (updateByIdList.affectedRecords == phoneList.Length)
            {
                result.Code = AGSTATUS.SUCESS;
                result.Obj = phoneList;
            }
            else
            {
                result.Code = updateByIdList.affectedRecords == 0 ? AGSTATUS.FAIL : AGSTATUS.PARTIAL_FAIL;
                List<SEPhoneType> successPhoneList = new List<SEPhoneType>();
                List<long> failKeywordIds = updateByIdList.FailIds;
                foreach (SEPhoneType o in phoneList)
                {
                    if (failKeywordIds.Contains(o.PhoneId))
                    {
                        if (result.FailureCollection == null) result.FailureCollection=new OperFailureCollection();
                        result.FailureCollection.Add(new OperFailure()
                        {
                            FailureMessage = GetErrorMessageByIndex(failKeywordIds.IndexOf(o.PhoneId), updateByIdList.failures),
                            FailureObj = o
                        });
                    }
                    else
                    {
                        successPhoneList.Add(o);
                    }
                }
                result.Obj = successPhoneList;
            }
            return result;
        }
        /// <summary>
        /// Update entries carry id and phone for every input, with sysStatus only when
        /// PauseSpecified; no input is skipped.
        /// </summary>
        private System.Collections.ArrayList ConvertToUpdateArrayList(SEPhoneType[] phoneList)
        {
            if (phoneList == null || phoneList.Length == 0) return null;
            System.Collections.ArrayList phoneArray = new System.Collections.ArrayList();
            foreach (SEPhoneType phone in phoneList)
            {
                if (phone.PauseSpecified)
                    phoneArray.Add(new
                    {
                        id = phone.PhoneId,
                        phone = phone.PhoneNum,
                        sysStatus = phone.Pause ? "pause" : "enable"
                    });
                else
                    phoneArray.Add(new
                    {
                        id = phone.PhoneId,
                        phone = phone.PhoneNum,
                    });
            }
            return phoneArray;
        }
        /// <summary>
        /// 删除电话
        /// </summary>
        public OperResult DeletePhone(SEPhoneType[] phoneList)
        {
            // Only PhoneIds are sent, in input order, as a JSON array under idList.
            if (phoneList == null || phoneList.Length == 0) return null;
            Dictionary<string, string> searchNameValue = new Dictionary<string, string>();
            searchNameValue.Add("format", "json");
            searchNameValue.Add("idList", JsonConvert.SerializeObject(GetPhoneIdList(phoneList)));
            HTTPBase request = new HTTPBase();
            request.SystemParams = GetSystemParams_Qihoo(header);
            string jsonText = request.Post(host_qihoo + "/mobile/deletePhoneByIdList", searchNameValue);
            if (request.ResultCode == 10000 || request.ResultCode == 10001)
            {
                return ConvertToDeleteOperResult(phoneList, jsonText);
            }
            else
            {
                BaseService.log.Error("[Qihoo.DeletePhone] - ResultCode=" + request.ResultCode + ", quotacost=" + request.QuotaCost + ", rquota=" + request.QuotaRemain);
                OperResult result = new OperResult();
                result.Code = AGSTATUS.FAIL;
                foreach (SEPhoneType o in phoneList)
                {
                    if (result.FailureCollection == null) result.FailureCollection=new OperFailureCollection();
                    result.FailureCollection.Add(new OperFailure()
                    {
                        FailureMessage = apiInfoService.GetErrorMessge(request.ResultCode.ToString()),
                        FailureObj = o
                    });
                }
                return result;
            }
        }
        /// <summary>
        /// Uses the same three-way classification as the sublink delete, keyed on PhoneId: pairing
        /// by index when nothing was deleted, and matching the id's text inside failure
        /// descriptions for a partial result.
        /// </summary>
        private OperResult ConvertToDeleteOperResult(SEPhoneType[] phoneList, string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText)) return null;
            AffectedRecords affectedRecords = JsonConvert.DeserializeObject<AffectedRecords>(jsonText);
            OperResult result = new OperResult();
            if (affectedRecords.affectedRecords == phoneList.Length)
            {
                result.Code = AGSTATUS.SUCESS;
                result.Obj = phoneList;
            }
            else
            {
                if (affectedRecords.affectedRecords == 0)
                {
                    result.Code = AGSTATUS.FAIL;
                    for (int i = 0; i < phoneList.Length; i++)
                    {
                        SEPhoneType s = phoneList[i];
                        if (result.FailureCollection == null) result.FailureCollection=new OperFailureCollection();
                        result.FailureCollection.Add(new OperFailure()
                        {
                            FailureMessage = GetErrorMessageByIndex(i, affectedRecords.failures),
                            FailureObj = s
                        });
                    }
                }
                else
                {
                    result.Code = AGSTATUS.PARTIAL_FAIL;
                    List<SEPhoneType> successPhoneList = new List<SEPhoneType>();
                    foreach (SEPhoneType s in phoneList)
                    {
                        bool noError = false;
                        foreach (Failure item in affectedRecords.failures)
                        {
                            if (item.description.Contains(s.PhoneId.ToString()))
                            {
                                if (result.FailureCollection == null) result.FailureCollection=new OperFailureCollection();
                                result.FailureCollection.Add(new OperFailure()
                                {
                                    FailureMessage = apiInfoService.GetErrorMessge(item.code.ToString()) + ";",
                                    FailureObj = s
                                });
                                noError = true;
                                break;
                            }
                        }
                        if (!noError)
                        {
                            successPhoneList.Add(s);
                        }
                    }
                    result.Obj = successPhoneList;
                }
            }
            return result;
        }
        /// <summary>
        /// Collects PhoneId from each item in input order.
        /// </summary>
        private List<long> GetPhoneIdList(SEPhoneType[] phoneList)
        {
            if (phoneList == null || phoneList.Length == 0) return null;
            List<long> phoneIdList = new List<long>();
            foreach (SEPhoneType phone in phoneList)
            {
                phoneIdList.Add(phone.PhoneId);
            }
            return phoneIdList;
        }
        #endregion
        #region 图片
        /// <summary>
        /// 根据图片Id获取对应的图片链接
        /// </summary>
        /// <param name="idList">图片Id列表</param>
        /// <param name="device">端口类型 0：PC，1：移动</param>
        public SEImageType[] GetImageByImageId(long[] idList, int device)
        {
            // The checks and return behaviour match GetSublinkBySublinkId, returning null on bad
            // input, on a result code other than 10000, or when there are no images.
            if (device != (int)DEVICE_TYPE.PC && device != (int)DEVICE_TYPE.MOBILE) return null;
            if (idList == null || idList.Length == 0) return null;
            Dictionary<string, string> searchNameValue = new Dictionary<string, string>();
            searchNameValue.Add("format", "json");
            searchNameValue.Add("idList", JsonConvert.SerializeObject(idList));
            HTTPBase request = new HTTPBase();
            request.SystemParams = GetSystemParams_Qihoo(header);
            // PC images are fetched through the sublink path and mobile images through the mobile
            // path.
            string jsonText = request.Get(device == (int)DEVICE_TYPE.PC ? host_qihoo + "/sublink/getImageInfoByIdList" : host_qihoo + "/mobile/getImageInfoByIdList", searchNameValue);
            if (request.ResultCode == 10000)
            {
                return ConvertToImageType(jsonText, device);
            }
            else
            {
                BaseService.log.Error("[Qihoo.GetImageByImageId] - ResultCode=" + request.ResultCode + ", quotacost=" + request.QuotaCost + ", rquota=" + request.QuotaRemain);
                return null;
            }
        }
        /// <summary>
        /// 根据推广组Id获取组下的图片链接
        /// </summary>
        /// <param name="groupIdList">推广组Id</param>
        /// <param name="device">端口类型 0：PC，1：移动</param>
        public SEImageType[] GetImageByGroupId(long[] groupIdList, int device)
        {
            // Unlike the other queries, this one returns null only for bad input; after that it
            // always returns an array, which is empty when a request fails or finds nothing. PC
            // needs two requests, one for the groups' image ids and then GetImageByImageId for
            // their details. Mobile returns full image info in one request.
            if (groupIdList == null || groupIdList.Length == 0) return null;
            if (device != (int)DEVICE_TYPE.PC && device != (int)DEVICE_TYPE.MOBILE) return null;
            Dictionary<string, string> searchNameValue = new Dictionary<string, string>();
            searchNameValue.Add("format", "json");
            searchNameValue.Add("groupIdList", JsonConvert.SerializeObject(groupIdList));
            List<SEImageType> imgList = new List<SEImageType>();
            HTTPBase request = new HTTPBase();
            request.SystemParams = GetSystemParams_Qihoo(header);
            if (device == (int)DEVICE_TYPE.PC)
            {
                string jsonText = request.Get(host_qihoo + "/sublink/getImageIdListByGroupIdList", searchNameValue);
                if (request.ResultCode == 10000 && !string.IsNullOrEmpty(jsonText))
                {
                    // imglinkIdListList holds the image ids found across all the requested groups,
                    // and they are passed on together as one array.
                    ImageLinkIdList imglinklist = JsonConvert.DeserializeObject<ImageLinkIdList>(jsonText);
                    if (imglinklist.imglinkIdListList != null && imglinklist.imglinkIdListList.Count > 0)
                    {
                        // This makes a second request with its own HTTPBase. Its failure is logged
                        // inside GetImageByImageId and just leaves imgList empty.
                        SEImageType[] tmpImgArr = GetImageByImageId(imglinklist.imglinkIdListList.ToArray(), (int)DEVICE_TYPE.PC);
                        if (tmpImgArr != null && tmpImgArr.Length != 0)
                        {
                            imgList.AddRange(tmpImgArr);
                        }
                    }
                }
                else
                {
                    // The failure is logged, and imgList stays empty, so the caller receives an
                    // empty array rather than null.
                    BaseService.log.Error("[Qihoo.GetImageByGroupId--PC] - ResultCode=" + request.ResultCode + ", quotacost=" + request.QuotaCost + ", rquota=" + request.QuotaRemain);
                }
            }
            else
            {
                string jsonText = request.Get(host_qihoo + "/mobile/getImageInfoByGroupIdList", searchNameValue);
                if (request.ResultCode == 10000 && !string.IsNullOrEmpty(jsonText))
                {
                    // The mobile group response is parsed with the same mobile image DTO as the
                    // by-id query.
                    SEImageType[] tmpImgArr = ConvertToImageType(jsonText, (int)DEVICE_TYPE.MOBILE);
                    if (tmpImgArr != null && tmpImgArr.Length != 0)
                    {
                        imgList.AddRange(tmpImgArr);
                    }
                }
                else
                {
                    BaseService.log.Error("[Qihoo.GetImageByGroupId--mobile] - ResultCode=" + request.ResultCode + ", quotacost=" + request.QuotaCost + ", rquota=" + request.QuotaRemain);
                }
            }
            return imgList.ToArray();
        }
        /// <summary>
        /// The device value picks the DTO (imglinkList for PC, mobileImageLinkIdList for mobile)
        /// and the overload that maps it. A missing or empty list gives null.
        /// </summary>
        private SEImageType[] ConvertToImageType(string jsonText, int device)
        {
            if (string.IsNullOrEmpty(jsonText)) return null;
            if (device == (int)DEVICE_TYPE.PC)
            {
                SublinkImageList sublinkimglist = JsonConvert.DeserializeObject<SublinkImageList>(jsonText);
                if (sublinkimglist == null || sublinkimglist.imglinkList == null || sublinkimglist.imglinkList.Count == 0) return null;
                return ConvertToImageType(sublinkimglist.imglinkList);
            }
            else if (device == (int)DEVICE_TYPE.MOBILE)
            {
                MobileImageList mobileimglist = JsonConvert.DeserializeObject<MobileImageList>(jsonText);
                if (mobileimglist == null || mobileimglist.mobileImageLinkIdList == null || mobileimglist.mobileImageLinkIdList.Count == 0) return null;
                return ConvertToImageType(mobileimglist.mobileImageLinkIdList);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// PC images have no audit status, and Pause is read from the status field compared with
        /// "pause".
        /// </summary>
        private SEImageType[] ConvertToImageType(List<SublinkImage> imageList)
        {
            if (imageList == null || imageList.Count == 0) return null;
            List<SEImageType> seimageList = new List<SEImageType>();
            foreach (SublinkImage image in imageList)
            {
                SEImageType seimage = new SEImageType();
                seimage.id = image.id;
                seimage.groupId = image.groupId;
                seimage.link = image.link;
                seimage.imgUrl = image.imgUrl;
                seimage.Pause = "pause".Equals(image.status);
                seimageList.Add(seimage);
            }
            return seimageList.ToArray();
        }
        /// <summary>
        /// Mobile images read Pause from sysStatus, true only for exactly "pause", and also copy
        /// auditStatus raw. The PC converter has neither of these.
        /// </summary>
        private SEImageType[] ConvertToImageType(List<MobileImage> imageList)
        {
            if (imageList == null || imageList.Count == 0) return null;
            List<SEImageType> seimageList = new List<SEImageType>();
            foreach (MobileImage image in imageList)
            {
                SEImageType seimage = new SEImageType();
                seimage.id = image.id;
                seimage.groupId = image.groupId;
                seimage.link = image.link;
                seimage.imgUrl = image.imgUrl;
                seimage.Pause = image.sysStatus.Equals("pause");
                seimage.AuditStatus = image.auditStatus;
                seimageList.Add(seimage);
            }
            return seimageList.ToArray();
        }
        /// <summary>
        /// 添加图片链接
        /// </summary>
        /// <param name="imageList">图片链接列</param>
        /// <param name="device">端口类型 0：PC，1：移动</param>
        public OperResult AddImage(SEImageType[] imageList, int device)
        {
            // Unknown device or empty input returns null before any request is sent.
            if (device != (int)DEVICE_TYPE.PC && device != (int)DEVICE_TYPE.MOBILE) return null;
            if (imageList == null || imageList.Length == 0) return null;
            Dictionary<string, string> searchNameValue = new Dictionary<string, string>();
            searchNameValue.Add("format", "json");
            // The parameter name depends on the device: imageLinks for PC and mobileImageLinks for
            // mobile.
            searchNameValue.Add(device == (int)DEVICE_TYPE.PC ? "imageLinks" : "mobileImageLinks", JsonConvert.SerializeObject(ConvertToAddArrayList(imageList)));
            HTTPBase request = new HTTPBase();
            request.SystemParams = GetSystemParams_Qihoo(header);
            // Adds are posted to /sublink/addImage for PC and /mobile/addImage for mobile.
            string jsonText = request.Post(device == (int)DEVICE_TYPE.PC ? host_qihoo + "/sublink/addImage" : host_qihoo + "/mobile/addImage", searchNameValue);
            if (request.ResultCode == 10000 || request.ResultCode == 10001)
            {
                // The image overload is picked by the SEImageType[] argument type, and the device
                // value selects the response DTO.
                return ConvertToAddOperResult(imageList, jsonText, device);
            }
            else
            {
                BaseService.log.Error("[Qihoo.AddImage] - ResultCode=" + request.ResultCode + ", quotacost=" + request.QuotaCost + ", rquota=" + request.QuotaRemain);
                OperResult result = new OperResult();
                result.Code = AGSTATUS.FAIL;
                foreach (SEImageType o in imageList)
                {
                    if (result.FailureCollection == null) result.FailureCollection=new OperFailureCollection();
                    result.FailureCollection.Add(new OperFailure()
                    {
                        FailureMessage = apiInfoService.GetErrorMessge(request.ResultCode.ToString()),
                        FailureObj = o
                    });
                }
                return result;
            }
        }
        /// <summary>
        /// Both branches map response element i to imageList[i] and treat an id above 0 as success,
        /// writing it into the caller's image. They differ in shape: the PC imglinkList holds bare
        /// ids, while the mobile mobileImageLinkList holds objects whose id is read. Code and Obj
        /// follow the same SUCESS / FAIL / PARTIAL_FAIL rule as the other adds.
        /// </summary>
        private OperResult ConvertToAddOperResult(SEImageType[] imageList, string jsonText, int device)
        {
            if (string.IsNullOrEmpty(jsonText)) return null;
            if (device == (int)DEVICE_TYPE.PC)
            {
                SublinkImageLinkList sublinkimglinklist = JsonConvert.DeserializeObject<SublinkImageLinkList>(jsonText);
                OperResult result = new OperResult();
                List<SEImageType> successImageList = new List<SEImageType>();
                for (int i = 0; i < sublinkimglinklist.imglinkList.Count; i++)
                {
                    long tmpimgid = sublinkimglinklist.imglinkList[i];
                    if (tmpimgid > 0)
                    {
                        imageList[i].id = tmpimgid;
                        successImageList.Add(imageList[i]);
                    }
                    else
                    {
                        if (result.FailureCollection == null) result.FailureCollection = new OperFailureCollection();
                        result.FailureCollection.Add(new OperFailure()
                        {
                            FailureMessage = GetCombinedErrorMessage(i, sublinkimglinklist.failures),
                            FailureObj = imageList[i],
                        });
                    }
                }
                if (successImageList.Count == imageList.Length)
                {
                    result.Code = AGSTATUS.SUCESS;
                    result.Obj = successImageList.ToArray();
                }
                else
                {
                    if (successImageList.Count == 0)
                    {
                        result.Code = AGSTATUS.FAIL;
                    }
                    else
                    {
                        result.Code = AGSTATUS.PARTIAL_FAIL;
                        result.Obj = successImageList.ToArray();
                    }
                }
                return result;
            }
            else if (device == (int)DEVICE_TYPE.MOBILE)
            {
                MobileImageLinkList mobileimglinklist = JsonConvert.DeserializeObject<MobileImageLinkList>(jsonText);
                OperResult result = new OperResult();
                List<SEImageType> successImageList = new List<SEImageType>();
                for (int i = 0; i < mobileimglinklist.mobileImageLinkList.Count; i++)
                {
                    // Mobile add results are objects, so the id is taken from each element's id
                    // property.
                    long tmpimgid = mobileimglinklist.mobileImageLinkList[i].id;
                    if (tmpimgid > 0)
                    {
                        imageList[i].id = tmpimgid;
                        successImageList.Add(imageList[i]);
                    }
                    else
                    {
                        if (result.FailureCollection == null) result.FailureCollection=new OperFailureCollection();
                        result.FailureCollection.Add(new OperFailure()
                        {
                            FailureMessage = GetCombinedErrorMessage(i, mobileimglinklist.failures),
                            FailureObj = imageList[i],
                        });
                    }
                }
                if (successImageList.Count == imageList.Length)
                {
                    result.Code = AGSTATUS.SUCESS;
                    result.Obj = successImageList.ToArray();
                }
                else
                {
                    if (successImageList.Count == 0)
                    {
                        result.Code = AGSTATUS.FAIL;
                    }
                    else
                    {
                        result.Code = AGSTATUS.PARTIAL_FAIL;
                        result.Obj = successImageList.ToArray();
                    }
                }
                return result;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Each input yields one of four payload shapes from two flags: imgUrl only when
        /// IsImgUrlSpecified, sysStatus only when PauseSpecified, with groupId and link always
        /// present. imgUrl does not carry the path stored in image.imgUrl; it carries that local
        /// file's contents as Base64.
        /// </summary>
        private System.Collections.ArrayList ConvertToAddArrayList(SEImageType[] imageList)
        {
            if (imageList == null || imageList.Length == 0) return null;
            System.Collections.ArrayList imgArray = new System.Collections.ArrayList();
            foreach (SEImageType image in imageList)
            {
                if (image.IsImgUrlSpecified)
                {
                    if (image.PauseSpecified)
                        imgArray.Add(new
                        {
                            groupId = image.groupId,
                            link = image.link,
                            imgUrl = GetImageStr(image.imgUrl),
                            sysStatus = image.Pause ? "pause" : "enable"
                        });
                    else
                        imgArray.Add(new
                        {
                            groupId = image.groupId,
                            link = image.link,
                            imgUrl = GetImageStr(image.imgUrl),
                        });
                }
                else//i=0
                {
                    if (image.PauseSpecified)
                        imgArray.Add(new
                        {
                            groupId = image.groupId,
                            link = image.link,
                            sysStatus = image.Pause ? "pause" : "enable"
                        });
                    else
                        imgArray.Add(new
                        {
                            groupId = image.groupId,
                            link = image.link,
                        });
                }
            }
            return imgArray;
        }
        /// <summary>
        /// Reads imgFilePath as a local file and returns its whole contents Base64-encoded; e.g.
        /// the bytes 01 02 03 give "AQID". It returns null for an empty path, a missing file or any
        /// exception while reading. The caller gets no error, and the item is still sent without
        /// image data.
        /// </summary>
        private string GetImageStr(string imgFilePath)
        {
            if (string.IsNullOrEmpty(imgFilePath)) return null;
            if (!File.Exists(imgFilePath)) return null;
            try
            {
                return Convert.ToBase64String(File.ReadAllBytes(imgFilePath));
            }
            catch (Exception)
            {
                return null;
            }

        }
        /// <summary>
        /// 更新图片链接
        /// </summary>
        /// <param name="imageList">图片链接列表</param>
        /// <param name="device">端口类型 0：PC，1：移动</param>
        public OperResult UpdateImage(SEImageType[] imageList, int device)
        {
            // The input checks and the device-dependent parameter name match AddImage; items are
            // identified by id.
            if (device != (int)DEVICE_TYPE.PC && device != (int)DEVICE_TYPE.MOBILE) return null;
            if (imageList == null || imageList.Length == 0) return null;
            Dictionary<string, string> searchNameValue = new Dictionary<string, string>();
            searchNameValue.Add("format", "json");
            searchNameValue.Add(device == (int)DEVICE_TYPE.PC ? "imageLinks" : "mobileImageLinks", JsonConvert.SerializeObject(ConvertToUpdateArrayList(imageList)));
            HTTPBase request = new HTTPBase();
            request.SystemParams = GetSystemParams_Qihoo(header);
            string jsonText = request.Post(device == (int)DEVICE_TYPE.PC ? host_qihoo + "/sublink/updateImage" : host_qihoo + "/mobile/updateImage", searchNameValue);
            if (request.ResultCode == 10000 || request.ResultCode == 10001)
            {
                // Results are matched by image id and FailIds, not by position.
                return ConvertToUpdateOperResult(imageList, jsonText, device);
            }
            else
            {
                BaseService.log.Error("[Qihoo.UpdateImage] - ResultCode=" + request.ResultCode + ", quotacost=" + request.QuotaCost + ", rquota=" + request.QuotaRemain);
                OperResult result = new OperResult();
                result.Code = AGSTATUS.FAIL;
                foreach (SEImageType o in imageList)
                {
                    if (result.FailureCollection == null) result.FailureCollection=new OperFailureCollection();
                    result.FailureCollection.Add(new OperFailure()
                    {
                        FailureMessage = apiInfoService.GetErrorMessge(request.ResultCode.ToString()),
                        FailureObj = o
                    });
                }
                return result;
            }
        }
        /// <summary>
        /// Both branches use the id-based update rule. A matching affectedRecords means every image
        /// succeeded and Obj is the caller's array. Otherwise images whose id is in FailIds fail,
        /// with a message taken from failures at the same index, and the others form a List in Obj.
        /// Only the DTO type differs between PC and mobile.
        /// </summary>
        private OperResult ConvertToUpdateOperResult(SEImageType[] imageList, string jsonText, int device)
        {
            if (string.IsNullOrEmpty(jsonText)) return null;
            if (device == (int)DEVICE_TYPE.PC)
            {
                SublinkImageUpdateOfIdList updateByIdList = JsonConvert.DeserializeObject<SublinkImageUpdateOfIdList>(jsonText);
                OperResult result = new OperResult();
                if (updateByIdList.affectedRecords == imageList.Length)
                {
                    result.Code = AGSTATUS.SUCESS;
                    result.Obj = imageList;
                }
                else
                {
                    result.Code = updateByIdList.affectedRecords == 0 ? AGSTATUS.FAIL : AGSTATUS.PARTIAL_FAIL;
                    List<SEImageType> successImageList = new List<SEImageType>();
                    List<long> failKeywordIds = updateByIdList.FailIds;
                    foreach (SEImageType o in imageList)
                    {
                        if (failKeywordIds.Contains(o.id))
                        {
                            if (result.FailureCollection == null) result.FailureCollection=new OperFailureCollection();
                            result.FailureCollection.Add(new OperFailure()
                            {
                                FailureMessage = GetErrorMessageByIndex(failKeywordIds.IndexOf(o.id), updateByIdList.failures),
                                FailureObj = o
                            });
                        }
                        else
                        {
                            successImageList.Add(o);
                        }
                    }
                    result.Obj = successImageList;
                }
                return result;
            }
            else if (device == (int)DEVICE_TYPE.MOBILE)
            {
                MobileImageUpdateOfIdList updateByIdList = JsonConvert.DeserializeObject<MobileImageUpdateOfIdList>(jsonText);
                OperResult result = new OperResult();
                if (updateByIdList.affectedRecords == imageList.Length)
                {
                    result.Code = AGSTATUS.SUCESS;
                    result.Obj = imageList;
                }
                else
                {
                    result.Code = updateByIdList.affectedRecords == 0 ? AGSTATUS.FAIL : AGSTATUS.PARTIAL_FAIL;
                    List<SEImageType> successImageList = new List<SEImageType>();
                    List<long> failKeywordIds = updateByIdList.FailIds;
                    foreach (SEImageType o in imageList)
                    {
                        if (failKeywordIds.Contains(o.id))
                        {
                            if (result.FailureCollection == null) result.FailureCollection=new OperFailureCollection();
                            result.FailureCollection.Add(new OperFailure()
                            {
                                FailureMessage = GetErrorMessageByIndex(failKeywordIds.IndexOf(o.id), updateByIdList.failures),
                                FailureObj = o
                            });
                        }
                        else
                        {
                            successImageList.Add(o);
                        }
                    }
                    result.Obj = successImageList;
                }
                return result;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Produces the same four shapes as the add payload but keyed by id instead of groupId.
        /// link is always sent, imgUrl (as Base64 file content) only when IsImgUrlSpecified, and
        /// sysStatus only when PauseSpecified.
        /// </summary>
        private System.Collections.ArrayList ConvertToUpdateArrayList(SEImageType[] imageList)
        {
            if (imageList == null || imageList.Length == 0) return null;
            System.Collections.ArrayList imgArray = new System.Collections.ArrayList();
            foreach (SEImageType image in imageList)
            {
                if (image.PauseSpecified)
                {
                    if (image.IsImgUrlSpecified)//i=1,l=1,p=1
                        imgArray.Add(new
                        {
                            id = image.id,
                            link = image.link,
                            imgUrl = GetImageStr(image.imgUrl),
                            sysStatus = image.Pause ? "pause" : "enable"
                        });
                    else//i=0,l=1,p=1
                        imgArray.Add(new
                        {
                            id = image.id,
                            link = image.link,
                            sysStatus = image.Pause ? "pause" : "enable"
                        });
                }
                else
                {
                    if (image.IsImgUrlSpecified)//i=1,l=1,p=0
                        imgArray.Add(new
                        {
                            id = image.id,
                            link = image.link,
                            imgUrl = GetImageStr(image.imgUrl)
                        });
                    else//i=0,l=1,p=0
                        imgArray.Add(new
                        {
                            id = image.id,
                            link = image.link,
                        });
                }
            }
            return imgArray;
        }
        /// <summary>
        /// 删除图片链接
        /// </summary>
        /// <param name="imageList">图片链接列表</param>
        /// <param name="device">端口类型 0：PC，1：移动</param>
        public OperResult DeleteImage(SEImageType[] imageList, int device)
        {
            // Only image ids are sent, in input order; PC and mobile differ only in path.
            if (device != (int)DEVICE_TYPE.PC && device != (int)DEVICE_TYPE.MOBILE) return null;
            if (imageList == null || imageList.Length == 0) return null;
            Dictionary<string, string> searchNameValue = new Dictionary<string, string>();
            searchNameValue.Add("format", "json");
            searchNameValue.Add("idList", JsonConvert.SerializeObject(GetImageIdList(imageList)));
            HTTPBase request = new HTTPBase();
            request.SystemParams = GetSystemParams_Qihoo(header);
            string jsonText = request.Post(device == (int)DEVICE_TYPE.PC ? host_qihoo + "/sublink/deleteImageByIdList" : host_qihoo + "/mobile/deleteImageByIdList", searchNameValue);
            if (request.ResultCode == 10000 || request.ResultCode == 10001)
            {
                return ConvertToDeleteOperResult(imageList, jsonText);
            }
            else
            {
                BaseService.log.Error("[Qihoo.DeleteImage] - ResultCode=" + request.ResultCode + ", quotacost=" + request.QuotaCost + ", rquota=" + request.QuotaRemain);
                OperResult result = new OperResult();
                result.Code = AGSTATUS.FAIL;
                foreach (SEImageType o in imageList)
                {
                    if (result.FailureCollection == null) result.FailureCollection=new OperFailureCollection();
                    result.FailureCollection.Add(new OperFailure()
                    {
                        FailureMessage = apiInfoService.GetErrorMessge(request.ResultCode.ToString()),
                        FailureObj = o
                    });
                }
                return result;
            }
        }
        /// <summary>
        /// Uses the same three-way classification as the other deletes, keyed on the image's id:
        /// index pairing with failures when nothing was deleted, and matching the id's text in
        /// descriptions for a partial result.
        /// </summary>
        private OperResult ConvertToDeleteOperResult(SEImageType[] imageList, string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText)) return null;
            AffectedRecords affectedRecords = JsonConvert.DeserializeObject<AffectedRecords>(jsonText);
            OperResult result = new OperResult();
            if (affectedRecords.affectedRecords == imageList.Length)
            {
                result.Code = AGSTATUS.SUCESS;
                result.Obj = imageList;
            }
            else
            {
                if (affectedRecords.affectedRecords == 0)
                {
                    result.Code = AGSTATUS.FAIL;
                    for (int i = 0; i < imageList.Length; i++)
                    {
                        SEImageType s = imageList[i];
                        if (result.FailureCollection == null) result.FailureCollection=new OperFailureCollection();
                        result.FailureCollection.Add(new OperFailure()
                        {
                            FailureMessage = GetErrorMessageByIndex(i, affectedRecords.failures),
                            FailureObj = s
                        });
                    }
                }
                else
                {
                    result.Code = AGSTATUS.PARTIAL_FAIL;
                    List<SEImageType> successImageList = new List<SEImageType>();
                    foreach (SEImageType s in imageList)
                    {
                        bool noError = false;
                        foreach (Failure item in affectedRecords.failures)
                        {
                            if (item.description.Contains(s.id.ToString()))
                            {
                                if (result.FailureCollection == null) result.FailureCollection=new OperFailureCollection();
                                result.FailureCollection.Add(new OperFailure()
                                {
                                    FailureMessage = apiInfoService.GetErrorMessge(item.code.ToString()) + ";",
                                    FailureObj = s
                                });
                                noError = true;
                                break;
                            }
                        }
                        if (!noError)
                        {
                            successImageList.Add(s);
                        }
                    }
                    result.Obj = successImageList;
                }
            }
            return result;
        }
        /// <summary>
        /// Collects each image's id in input order.
        /// </summary>
        private List<long> GetImageIdList(SEImageType[] imageList)
        {
            if (imageList == null || imageList.Length == 0) return null;
            List<long> imgIdList = new List<long>();
            foreach (SEImageType image in imageList)
            {
                imgIdList.Add(image.id);
            }
            return imgIdList;
        }
        #endregion
        #endregion
        #region 百度专用，360不提供以下接口
        /// <summary>
        /// The device-less sublink overloads of INewCreativeService and all Android and iOS app
        /// operations are not available through this service. Every member from here to the end
        /// throws NotSupportedException, so callers must use the overloads above that take a
        /// device.
        /// </summary>
        public SESublinkType[] GetSublinkBySublinkId(long[] ids)
        {
            throw new NotSupportedException();
        }
        public OperResult AddSublink(SESublinkType[] sublinks)
        {
            throw new NotSupportedException();
        }
        public OperResult UpdateSublink(SESublinkType[] sublinks)
        {
            throw new NotSupportedException();
        }
        public OperResult DeleteSublink(SESublinkType[] sublinks)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// App extensions have no implementation here; all eight Android and iOS members throw on
        /// every call.
        /// </summary>
        public SEAndroidAppType[] GetAndroidAppByAppId(long[] ids)
        {
            throw new NotSupportedException();
        }
        public OperResult AddAndroidApp(SEAndroidAppType[] apps)
        {
            throw new NotSupportedException();
        }
        public OperResult UpdateAndroidApp(SEAndroidAppType[] apps)
        {
            throw new NotSupportedException();
        }
        public OperResult DeleteAndroidApp(SEAndroidAppType[] apps)
        {
            throw new NotSupportedException();
        }
        public SEIosAppType[] GetIosAppByAppId(long[] ids)
        {
            throw new NotSupportedException();
        }
        public OperResult AddIosApp(SEIosAppType[] apps)
        {
            throw new NotSupportedException();
        }
        public OperResult UpdateIosApp(SEIosAppType[] apps)
        {
            throw new NotSupportedException();
        }
        public OperResult DeleteIosApp(SEIosAppType[] apps)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
