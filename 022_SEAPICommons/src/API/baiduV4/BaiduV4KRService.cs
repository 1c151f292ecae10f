/*
 * Calls the Baidu KRService keyword-recommendation endpoints with the auth header given to the
 * constructor. Each public method builds a JSON member list without outer braces, posts it through
 * GetJObjectByPost, reads the "header" member into a ResHeader, and reads "body.data" only when
 * status is 0. GetKRByseedWord returns recommended words directly. GetKRFileIdbySeedWord instead
 * returns a file id, which is the input to GetKRFileState and GetKRFilePath. On a nonzero status
 * the raw response is logged, and the caller gets null or an OperResult carrying that status and
 * the joined failure messages.
 */
using BaiduAPIV3;
using BaiduAPIV3.KRServiceV3;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using SEAPICommons.common.Entity.baiduV4;
using SEAPICommons.common.Entity.baiduV4.KRService;
using SeedFilter = SEAPICommons.common.Entity.baiduV4.KRService.SeedFilter;
using KRResult = SEAPICommons.common.Entity.baiduV4.KRService.KRResult;
using System;
using System.Web.Script.Serialization;

namespace SEAPICommons.API.baiduV4
{
    /// <summary>
    /// 百度推广下智能拓词
    /// </summary>
    public class BaiduV4KRService : BaseService, IKRService
    {
        /// <summary>
        /// Set once in the constructor and sent with every request that GetJObjectByPost makes.
        /// </summary>
        SEAuthHeader header = null;
        IAPIInfoService apiInfoService = null;
        BaiduHTTPBase httpBase = new BaiduHTTPBase();
        /// <summary>
        /// Base address for every endpoint: each method appends its method name, so "getKRByQuery"
        /// gives host_baidu + "/KRService/getKRByQuery".
        /// </summary>
        string serviceUrl = null;

        public BaiduV4KRService(SEAuthHeader seheader)
        {
            header = seheader;
            serviceUrl = host_baidu + "/KRService/";
            apiInfoService = new SEAPICommons.API.baiduV3.BaiduV3APIInfoService();
        }

        /// <summary>
        /// Copies the caller's filter into the JSON entity field by field, renaming SearchRegion to
        /// searchRegions. A null filter gives null.
        /// </summary>
        SeedFilter TranstoJsonSeedFilter(SESeedFilter seedFilter)
        {
            if (seedFilter == null) return null;
            SeedFilter child = new SeedFilter();
            child.competeLow = seedFilter.CompeteLow;
            child.competeHigh = seedFilter.CompeteHigh;
            child.regionExtend = seedFilter.RegionExtend;
            child.searchRegions = seedFilter.SearchRegion;
            child.removeDuplicate = seedFilter.RemoveDuplicate;
            return child;
        }

        /// <summary>
        /// 将KRResult转换为SEKRResult
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        SEKRResult TranstoSEKRResult(KRResult source)
        {
            // A field-by-field copy in which wordPackage becomes Group. It does not check source
            // for null, so it must be given a real element.
            SEKRResult result = new SEKRResult();
            result.Word = source.word;
            result.Competition = source.competition;
            result.Group = source.wordPackage;
            result.PV = source.PV;
            result.MobilePV = source.mobilePV;
            result.PcPV = source.pcPV;
            return result;
        }

        /// <summary>
        /// 提交请求并将返回结果解析为JObject
        /// </summary>
        /// <param name="url"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        JObject GetJObjectByPost(string url, string body)
        {
            // Each call creates its own BaiduHTTPBase carrying the header and body. The cast to
            // JObject means the response text must be a JSON object; a JSON array would fail the
            // cast.
            BaiduHTTPBase http = new BaiduHTTPBase(header, body);
            string result = http.Post(url);
            return (JObject)JsonConvert.DeserializeObject(result);
        }

        #region 方法实现
        /// <summary>
        /// 根据种子词返回推荐关键词
        /// </summary>
        /// <param name="seedWord"></param>
        /// <param name="seedFilter"></param>
        /// <returns></returns>
        public SEKRResult[] GetKRByseedWord(string seedWord, SESeedFilter seedFilter)
        {
            SEKRResult[] result = null;
            string method = serviceUrl + "getKRByQuery";
            getKRByQueryRequest request = new getKRByQueryRequest();
            request.queryType = 1;
            request.query = seedWord;
            request.seedFilter = TranstoJsonSeedFilter(seedFilter);
            string body = httpBase.ObjectToJson(request);
            // Drops the first and last characters, the outer braces, so the body takes the same
            // bare member-list form that the other methods build by hand. For example,
            // {"queryType":1,...} becomes "queryType":1,....
            body = body.Substring(1, body.Length - 2);
            JObject jobject = GetJObjectByPost(method, body);
            JavaScriptSerializer jserializer = new JavaScriptSerializer();
            // Raised so that large responses do not exceed JavaScriptSerializer's default length
            // limit, which would throw instead of parsing.
            jserializer.MaxJsonLength = int.MaxValue;
            // The header is parsed apart from the body, because "body.data" is read only when
            // status is 0.
            ResHeader resHeader = jserializer.Deserialize<ResHeader>(jobject["header"].ToString());
            if (resHeader.status == 0)
            {
                KRResult[] krresult = jserializer.Deserialize<KRResult[]>(jobject["body"]["data"].ToString());
                // A null or empty data array leaves result null, the same value returned after a
                // failed status.
                if (krresult != null && krresult.Length > 0)
                {
                    int length = krresult.Length;
                    result = new SEKRResult[length];
                    for (int i = 0; i < length; i++)
                    {
                        result[i] = TranstoSEKRResult(krresult[i]);
                    }
                }
            }
            else
            {
                log.Error(jobject.ToString());
            }

            return result;
        }

        /// <summary>
        /// 根据种子词获取推荐文件ID
        /// </summary>
        /// <param name="seedWords"></param>
        /// <param name="seedFilter"></param>
        /// <returns></returns>
        public string GetKRFileIdbySeedWord(string[] seedWords, SESeedFilter seedFilter)
        {
            string result = null;
            string method = serviceUrl + "getKRFileIdByWords";
            // The body is a bare member list, with no enclosing braces; seedFilter is mapped
            // through TranstoJsonSeedFilter first, as in GetKRByseedWord.
            string body = "\"seedWords\":" + httpBase.ObjectToJson(seedWords) + ",\"seedFilter\":" + httpBase.ObjectToJson(TranstoJsonSeedFilter(seedFilter));
            JObject jobject = GetJObjectByPost(method, body);

            JavaScriptSerializer jserializer = new JavaScriptSerializer();
            jserializer.MaxJsonLength = int.MaxValue;
            ResHeader resHeader = jserializer.Deserialize<ResHeader>(jobject["header"].ToString());
            if (resHeader.status == 0)
            {
                JArray krresult = (JArray)jobject["body"]["data"];
                // Only the first element of data is read, so a successful response must carry at
                // least one element.
                result = krresult[0].Value<string>("fileId");
            }
            else
            {
                log.Error(jobject.ToString());
            }
            return result;
        }

        /// <summary>
        /// 获取种子词文件状态
        /// </summary>
        /// <param name="krFileId"></param>
        /// <param name="isGenerated"></param>
        /// <returns></returns>
        public OperResult GetKRFileState(string krFileId, out int isGenerated)
        {
            // Set before the request so the out parameter is assigned on every path, failure
            // included.
            isGenerated = 0;
            OperResult result = new OperResult();
            string method = serviceUrl + "getFileStatus";
            string body = string.Format("\"fileId\":\"{0}\"", krFileId);
            JObject jobject = GetJObjectByPost(method, body);

            JavaScriptSerializer jserializer = new JavaScriptSerializer();
            jserializer.MaxJsonLength = int.MaxValue;
            ResHeader resHeader = jserializer.Deserialize<ResHeader>(jobject["header"].ToString());
            if (resHeader.status == 0)
            {
                // Rquota is copied only on success; on failure it keeps the OperResult default.
                result.Rquota = resHeader.rquota;
                JArray krresult = (JArray)jobject["body"]["data"];
                isGenerated = krresult[0].Value<int>("isGenerated");
            }
            else
            {
                // Joins every failure as message(content) with "|" between them. For example,
                // failures ("bad id","x") and ("expired","y") give "bad id(x)|expired(y)".
                string message = "";
                if (resHeader.failures != null)
                {
                    foreach (Failure item in resHeader.failures)
                    {
                        if (!string.IsNullOrEmpty(message)) message += "|";
                        message += item.message + "(" + item.content + ")";
                    }
                }
                result.Message = message;

                log.Error(jobject.ToString());
            }
            // The raw status is cast on both paths, so success and failure codes both reach the
            // caller through Code.
            result.Code = (AGSTATUS)resHeader.status;
            return result;
        }

        /// <summary>
        /// 获取下载的文件完整路径
        /// </summary>
        /// <param name="krFileId"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public OperResult GetKRFilePath(string krFileId, out string filePath)
        {
            // Set to null first so the out parameter is assigned even when the request fails.
            filePath = null;
            OperResult result = new OperResult();
            string method = serviceUrl + "getFilePath";
            string body = string.Format("\"fileId\":\"{0}\"", krFileId);
            JObject jobject = GetJObjectByPost(method, body);

            JavaScriptSerializer jserializer = new JavaScriptSerializer();
            jserializer.MaxJsonLength = int.MaxValue;
            ResHeader resHeader = jserializer.Deserialize<ResHeader>(jobject["header"].ToString());
            if (resHeader.status == 0)
            {
                result.Rquota = resHeader.rquota;
                JArray krresult = (JArray)jobject["body"]["data"];
                // Reads the path from the first data element, in the same way GetKRFileState reads
                // isGenerated.
                filePath = krresult[0].Value<string>("filePath");
            }
            else
            {
                string message = "";
                if (resHeader.failures != null)
                {
                    foreach (Failure item in resHeader.failures)
                    {
                        if (!string.IsNullOrEmpty(message)) message += "|";
                        message += item.message + "(" + item.content + ")";
                    }
                }
                result.Message = message;

                log.Error(jobject.ToString());
            }
            result.Code = (AGSTATUS)resHeader.status;
            return result;
        }

        public OperResult GetKRQuota(out long total, out long remain)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
