/*
 * Holds the full set of Sogou API endpoint addresses, built once from one configurable host, along
 * with helpers that read the JSON a call returns. GetFailures<T> turns each entry of a failure
 * array into an OperFailure. It uses GetFailIndex to recover the index of the failed request item
 * from the entry's content path, then matches that index against the array that was sent.
 * GetFailureMessage and the string overload of GetFailures flatten the same failure array into one
 * message in different ways. BuildSougouModels deserializes a list nested two keys deep into a
 * typed array.
 */
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SEAPICommons.common.Entity;
using SEAPICommons.common;
using SogouAPIV2.SogouCpcServiceClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SEAPICommons.API.sogou
{
    /// <summary>
    /// Derived services inherit the endpoint constants and the parsing helpers. No member here
    /// keeps per-instance state, so the helpers depend only on their arguments.
    /// </summary>
    public class SogouBaseService : BaseService
    {
        /// <summary>
        /// Static field initializers run in the order they are written, and every URL below
        /// concatenates host. This line must therefore stay first. If an endpoint were declared
        /// above it, that endpoint would see host as null and become a bare path. The host comes
        /// from the SEAPI.SogouHost app setting, with the built-in default used when that setting
        /// is absent.
        /// </summary>
        protected static readonly string host = System.Configuration.ConfigurationManager.AppSettings["SEAPI.SogouHost"] ?? "https://xuriapi.p4p.sogou.com";
        //账户相关服务
        /// <summary>
        /// 拉取账户信息
        /// </summary>
        protected static readonly string getAccountUrl = host + "/api/v2/account/getAccountInfo";
        /// <summary>
        /// 更新账户消息
        /// </summary>
        protected static readonly string updateAccountUrl = host + "/api/account/updateAccount";

        //计划服务
        /// <summary>
        /// 通过推广计划Id拉取推广计划信息
        /// </summary>
        protected static readonly string getCpcPlanByCpcPlanIdUrl = host + "/api/v2/cpcplan/getCpcPlanByCpcPlanId";
        /// <summary>
        ///  获取账户下所有推广计划Id
        /// </summary>
        protected static readonly string getAllCpcPlanIdUrl = host + "/api/v2/cpcplan/getAllCpcPlanId";
        /// <summary>
        /// 获取计划所有信息
        /// </summary>
        protected static readonly string getAllCpcPlanUrl = host + "/api/v2/cpcplan/getAllCpcPlan";
        /// <summary>
        /// 添加推广计划
        /// </summary>
        protected static readonly string addPlanUrl = host + "/api/v2/cpcplan/addCpcPlan";
        /// <summary>
        /// 更新推广计划
        /// </summary>
        protected static readonly string updatePlanUrl = host + "/api/v2/cpcplan/updateCpcPlan";
        /// <summary>
        /// 删除推广计划
        /// </summary>
        protected static readonly string deletePlanUrl = host + "/api/v2/cpcplan/deleteCpcPlan";

        //推广组服务
        /// <summary>
        /// 获取推广组详细信息
        /// </summary>
        protected static readonly string getCpcGrpByCpcGrpIdUrl = host + "/api/v2/cpcgrp/getCpcGrpByCpcGrpId";
        /// <summary>
        /// 获取推广计划下所有推广组
        /// </summary>
        protected static readonly string getCpcGrpByCpcPlanIdUrl = host + "/api/v2/cpcgrp/getCpcGrpByCpcPlanId";
        /// <summary>
        /// 获取推广计划下所有推广组Id
        /// </summary>
        protected static readonly string getUnitIdByPlanIdUrl = host + "/api/v2/cpcgrp/getCpcGrpIdByCpcPlanId";
        /// <summary>
        /// 添加推广组
        /// </summary>
        protected static readonly string addUnitUrl = host + "/api/v2/cpcgrp/addCpcGrp";
        /// <summary>
        /// 更新推广组
        /// </summary>
        protected static readonly string updateUnitUrl = host + "/api/v2/cpcgrp/updateCpcGrp";
        /// <summary>
        /// 删除推广组
        /// </summary>
        protected static readonly string deleteUnitUrl = host + "/api/v2/cpcgrp/deleteCpcGrp";

        //词服务
        /// <summary>
        /// 根据推广关键词Id获取信息
        /// </summary>
        protected static readonly string getKeywordByIdUrl = host + "/api/v2/cpc/getCpcByCpcId";
        /// <summary>
        /// 获取推广组下所有词信息
        /// </summary>
        protected static readonly string getKeywordByUnitUrl = host + "/api/v2/cpc/getCpcByCpcGrpId";
        /// <summary>
        /// 获取推广组下所有关键词Id
        /// </summary>
        protected static readonly string getKeywordIdByUnitUrl = host + "/api/v2/cpc/getCpcIdByCpcGrpId";
        /// <summary>
        /// 添加推广关键词
        /// </summary>
        protected static readonly string addKeywordUrl = host + "/api/v2/cpc/addCpc";
        /// <summary>
        /// 更新推广关键词
        /// </summary>
        protected static readonly string updateKeywordUrl = host + "/api/v2/cpc/updateCpc";
        /// <summary>
        /// 删除推广关键词
        /// </summary>
        protected static readonly string deleteKeywordUrl = host + "/api/v2/cpc/deleteCpc";

        //创意服务
        /// <summary>
        /// 根据创意ID查询创意信息
        /// </summary>
        protected static readonly string getCreativeByCreativeIdUrl = host + "/api/v2/cpcidea/getCpcIdeaByCpcIdeaId";
        /// <summary>
        /// 获取推广组下所有创意信息
        /// </summary>
        protected static readonly string getCreativeByAdgroupIdUrl = host + "/api/v2/cpcidea/getCpcIdeaByCpcGrpId";
        /// <summary>
        /// 获取推广组下所有创意ID
        /// </summary>
        protected static readonly string getCreativeIdByAdgroupIdUrl = host + "/api/v2/cpcidea/getCpcIdeaIdByCpcGrpId";
        /// <summary>
        /// 添加创意
        /// </summary>
        protected static readonly string addCreativeUrl = host + "/api/v2/cpcidea/addCpcIdea";
        /// <summary>
        /// 更新创意
        /// </summary>
        protected static readonly string updateCreativeUrl = host + "/api/v2/cpcidea/updateCpcIdea";
        /// <summary>
        /// 删除创意
        /// </summary>
        protected static readonly string deleteCreativeUrl = host + "/api/v2/cpcidea/deleteCpcIdea";

        //账户报表文件下载服务
        /// <summary>
        /// 获取账户报表的下载链接
        /// </summary>
        protected static readonly string getAccountFile = host + "/api/v2/accountdownload/getAccountFile";
        /// <summary>
        /// 判断账户报表是否生成
        /// </summary>
        protected static readonly string getAccountFileStatus = host + "/api/v2/accountdownload/getAccountFileStatus";
        /// <summary>
        /// 获取账户报表路径
        /// </summary>
        protected static readonly string getAccountFilePath = host + "/api/v2/accountdownload/getAccountFilePath";

        //令牌服务
        /// <summary>
        /// 授权码请求地址
        /// </summary>
        protected static readonly string getAuthorizationRequestUrl = host + "/auth/OAuth2/authorizationRequest";
        /// <summary>
        /// 请求访问令牌
        /// </summary>
        protected static readonly string getAccessTokenRequestUrl = host + "/auth/OAuth2/accessTokenRequest";
        /// <summary>
        /// 刷新访问令牌
        /// </summary>
        protected static readonly string refreshAccessTokenUrl = host + "/auth/OAuth2/accessTokenRefresh";

        //搜狗川创意接口
        /// <summary>
        /// 新增样式创意
        /// </summary>
        protected static readonly string addTemplateCreativeUrl = host + "/api/templateCreative/addCreative";

        /// <summary>
        /// 更新样式创意
        /// </summary>
        protected static readonly string updateTemplateCreativeUrl = host + "/api/templateCreative/updateCreative";

        /// <summary>
        /// 删除样式创意
        /// </summary>
        protected static readonly string deleteTemplateCreativeUrl = host + "/api/templateCreative/deleteCreative";

        /// <summary>
        /// 根据创意Id拉取样式创意
        /// </summary>
        protected static readonly string getTemplateCreativeUrl = host + "/api/templateCreative/getCreativeByCreativeIds";

        /// <summary>
        /// 根据推广组Id拉取样式创意
        /// </summary>
        protected static readonly string getTemplateCreativeByAdgroupIdsUrl = host + "/api/templateCreative/getCreativeByAdgroupIds";

        /// <summary>
        /// 根据推广组Id拉取样式创意Id
        /// </summary>
        protected static readonly string getTemplateCreativeIdByAdgroupIdsUrl = host + "/api/templateCreative/getCreativeIdByAdgroupIds";

        /// <summary>
        /// 图片文件检查
        /// </summary>
        protected static readonly string uploadImageFileUrl = host + "/api/templateCreative/uploadImageFiles";

        /// <summary>
        /// 根据关键词推荐Android应用列表
        /// </summary>
        protected static readonly string getAndroidAppsUrl = host + "/api/templateCreative/getAndroidApps";

        /// <summary>
        /// 根据关键词推荐iOS应用列表
        /// </summary>
        protected static readonly string getIosAppByAppIdUrl = host + "/api/templateCreative/getIosAppByAppId";

        /// <summary>
        /// 错误信息解析
        /// </summary>
        /// <param name="jFailures"></param>
        /// <param name="arrayObj"></param>
        /// <returns></returns>
        protected OperFailureCollection GetFailures<T>(JArray jFailures, T[] arrayObj)
        {
            // An empty collection, never null, comes back when the response lists no failures.
            OperFailureCollection failureCollection = new OperFailureCollection();
            if (jFailures.Count != 0)
            {
                for (int i = 0; i < jFailures.Count; i++)
                {
                    OperFailure failure = new OperFailure();
                    // A failure entry with no "code" or "message" key yields null from the
                    // indexer, so ToString throws here.
                    failure.FailureCode = jFailures[i]["code"].ToString();
                    failure.FailureMessage = jFailures[i]["message"].ToString();
                    // For content "a.b[3]", GetFailIndex returns 3. The failure then points at
                    // arrayObj[3], the fourth item that was sent.
                    int failIndex = this.GetFailIndex(jFailures[i]["content"].ToString());
                    failure.FailurePosition = failIndex;
                    // FailureObj is set only when the index falls inside arrayObj. Otherwise it
                    // stays null while FailurePosition still holds the raw index.
                    failure.FailureObj = (failIndex >= 0 && arrayObj != null && failIndex < arrayObj.Length) ? (object)arrayObj[failIndex] : null;
                    // Failures keep the order they have in the response array.
                    failureCollection.Add(failure);
                }
            }
            return failureCollection;
        }

        /// <summary>
        /// 获取插入失败行索引
        /// </summary>
        /// <param name="failContent"></param>
        /// <returns></returns>
        public int GetFailIndex(string failContent)
        {
            // -1 is returned when content has no dot, when the index is not a number, and also
            // when any step below throws.
            int failIndex = -1;
            try
            {
                // Only the second dot-separated segment is read, so "a.b[3].c" still yields 3. A
                // null failContent throws here, is caught, and gives -1.
                string[] tmp = failContent.Split('.');
                if (tmp.Length >= 2)
                {
                    string failContentIndex = tmp[1];
                    // With no '[', start is -1 and the whole segment is kept. "b7" then loses its
                    // last character and becomes "b", which fails to parse.
                    int start = failContentIndex.IndexOf("[");
                    string afterBracket = failContentIndex.Substring(start + 1);
                    // The segment is assumed to end with ']'. "b[3]x" leaves "3]", which fails to
                    // parse and gives -1. An empty segment makes the length -1, so Substring
                    // throws and the catch returns -1.
                    string end = afterBracket.Substring(0, afterBracket.Length - 1);

                    int index = -1;
                    if (int.TryParse(end, out index))
                    {
                        failIndex = index;
                    }
                }
            }
            catch (Exception)
            {
            }
            return failIndex;
        }

        /// <summary>
        /// 获取错失败信息
        /// </summary>
        /// <param name="jFailures"></param>
        /// <returns></returns>
        protected string GetFailureMessage(JArray jFailures)
        {
            string errorMsg = string.Empty;
            if (jFailures.Count != 0)
            {
                for (int i = 0; i < jFailures.Count; i++)
                {
                    // Each message is followed by a full-width semicolon. For messages "A" and
                    // "B", the text builds up as "A；B；".
                    errorMsg = errorMsg + jFailures[i]["message"].ToString() + "；";
                }
            }
            // Trimming removes the trailing separator, so "A；B；" becomes "A；B". A full-width
            // semicolon at the end of the last message itself is also removed.
            return errorMsg.TrimEnd('；');
        }

        /// <summary>
        /// 接口调用有错误码，并且Failures里的错误码不为0，打印错误异常，具体的失败原因在Failures的message里面。
        /// 全局失败一般是工具出错或者接口访问不了等原因导致。
        /// 单条失败是由于账户结构或其他不可抗力因素导致。
        /// </summary>
        /// <param name="jFailures"></param>
        protected string GetFailures(JArray jFailures, out string code)
        {
            StringBuilder failuresBuf = new StringBuilder();
            // The code stays empty when jFailures is null or empty.
            code = string.Empty;
            if (jFailures != null && jFailures.Count != 0)
            {
                foreach (JToken jFailure in jFailures)
                {
                    // Each pass overwrites code, so the caller receives the code of the last
                    // failure only.
                    code = jFailure["code"].ToString();
                    string message = jFailure["message"].ToString();
                    // Duplicates are found by substring containment on the text built so far. A
                    // message such as "timeout" that already appears inside "connect timeout" is
                    // therefore dropped, not only exact repeats.
                    if (!failuresBuf.ToString().Contains(message))
                    {
                        failuresBuf.Append(message).Append(";");
                    }
                }
            }
            // Unlike GetFailureMessage, this result keeps its trailing ";". For messages "A" and
            // "B" it returns "A;B;".
            return failuresBuf.ToString();
        }

        /// <summary>
        /// 统一转换列表为数组方便调用
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="response"></param>
        /// <param name="outerKey"></param>
        /// <param name="innerKey"></param>
        /// <returns></returns>
        public T[] BuildSougouModels<T>(string response, string outerKey, string innerKey)
        {
            // A null or empty response gives null, while a present but empty list gives an empty
            // array. Callers have to handle both.
            if (string.IsNullOrEmpty(response)) return null;

            // A response whose top level is a JSON array, not an object, fails this cast with
            // InvalidCastException.
            JObject result = (JObject)JsonConvert.DeserializeObject(response);
            // The list sits two levels down, at result[outerKey][innerKey]. A missing outerKey makes the next
            // access throw.
            var models = result[outerKey][innerKey];
            List<T> modelsList = new List<T>();
            // If outerKey exists but innerKey does not, models is null and the LINQ Count call
            // throws ArgumentNullException. Count is evaluated again on every pass of the loop.
            for (int i = 0; i < models.Count(); i++)
            {
                // Each element is written back to JSON text and then deserialized as T. Any
                // element that does not match T's shape throws.
                T model = JsonConvert.DeserializeObject<T>(models[i].ToString());
                modelsList.Add(model);
            }
            return modelsList.ToArray();
        }


    }
}
