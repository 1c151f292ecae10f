/*
 * Downloads an account's payment records. GetPaymentRecord fills a request envelope with fixed
 * paging and sort settings plus the caller's uid and paytime, serializes the whole envelope with
 * JavaScriptSerializer, and hands it to getResponseObj. getResponseObj posts it, logs the raw
 * reply, checks the header status, and maps the reply onto BaiduV4JsonPaymentRecord. The classes
 * after the service are the JSON shapes for the request and the response.
 */
using System;
using System.Web.Script.Serialization;
using BaiduAPIV3;
using BaiduAPIV3.AccountServiceV3;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SEAPICommons.common;
using SEAPICommons.common.Entity.baiduV4;

namespace SEAPICommons.API.baiduV4
{
    /// <summary>
    /// 下载账户服务
    /// </summary>
    public class BaiduV4PaymentRecordService : BaseService
    {
        SEAuthHeader header = null;
        BaiduHTTPBase httpBase = new BaiduHTTPBase();
        /// <summary>
        /// Shared serializer used for the outgoing request; its length limit is raised in the
        /// constructor.
        /// </summary>
        JavaScriptSerializer ser = new JavaScriptSerializer();

        public BaiduV4PaymentRecordService(SEAuthHeader seheader)
        {
            header = seheader;
            ser.MaxJsonLength = int.MaxValue;
        }


        public BaiduV4JsonPaymentRecord GetPaymentRecord(Condition condition)
        {
            String url = host_baidu + "/PaymentRecordService/getPaymentRecord";
            BaiduV4Request<GetPayRecordRequest> request = new BaiduV4Request<GetPayRecordRequest>();
            // bodyRequestModel API接口请求参数对象
            request.body = new GetPayRecordRequest();
            request.body.fundtype = 23;
            // condition API接口请求参数对象
            request.body.condition = new Condition();
            request.body.condition.uid = condition.uid;
            request.body.condition.paytime = condition.paytime;
            // Each batch holds at most 500 records, the maximum noted on
            // GetPayRecordRequest.chunksize.
            request.body.chunksize = 500;
            // The nested anonymous objects serialize as "offset":{"offset":{"id":0}}; an id of 0
            // means no batched download, per the offset property comment.
            object offsetId = new { id = 0 };
            object offset = new { offset = offsetId };
            request.body.offset = offset;

            string[] sorts = new string[] { "id desc" };
            // Serializes as "sort":{"sort":["id desc"]}, which requests records with the highest
            // id first.
            object sort = new { sort = sorts };
            request.body.sort = sort;
            request.header = TransToV4Header(header);

            // Unlike the KR service, the full envelope with header and body is serialized here,
            // braces included.
            String body = ser.Serialize(request);
            return getResponseObj(url, body);
        }

        /// <summary>
        /// Parses the header first. For any status other than 3, the whole reply is deserialized.
        /// For status 3, only a BaiduV4JsonPaymentRecord with Header set is returned, and its Body
        /// stays null. Every nonzero status is also logged as an error.
        /// </summary>
        private BaiduV4JsonPaymentRecord getResponseObj(String url, String bodyStr)
        {
            BaiduV4JsonPaymentRecord response = null;
            BaiduHTTPBase http = new BaiduHTTPBase(header);
            string responseJson = http.Post(url, bodyStr);
            log.Debug("BaiduV4--Account--" + responseJson);
            JavaScriptSerializer jserializer = new JavaScriptSerializer();
            jserializer.MaxJsonLength = int.MaxValue;
            try
            {
                JObject jr = (JObject)JsonConvert.DeserializeObject(responseJson);
                ResHeader resHeader = jserializer.Deserialize<ResHeader>(jr["header"].ToString());
                if (resHeader.status != 3)
                {
                    response = jserializer.Deserialize<BaiduV4JsonPaymentRecord>(responseJson);
                }
                else
                {
                    response = new BaiduV4JsonPaymentRecord();
                    response.Header = resHeader;
                }
                if (resHeader.status != 0) log.Error(responseJson);
            }
            catch (Exception ex)
            {
                // The raw reply and the exception are both logged, then the exception is rethrown,
                // so a parse failure reaches the caller instead of a null.
                log.Error(responseJson);
                log.Error(ex.Message, ex);
                throw ex;
            }
            return response;
        }



    }

    /// <summary>
    /// Request body for getPaymentRecord; offset and sort are object-typed so that anonymous
    /// objects can be nested in them.
    /// </summary>
    public class GetPayRecordRequest
    {
        /// <summary>
        /// 记录类型  record
        /// </summary>
        public int fundtype { get; set; }
        /// <summary>
        /// 查询条件，包含：客户ID、业务数据类型、业务行业、记录类型、时间、状态、查询类型
        /// </summary>
        public Condition condition { get; set; }
        /// <summary>
        /// 每批消息长度，分批下载,最大500
        /// </summary>
        public int chunksize { get; set; }
        /// <summary>
        /// 分批下载标志ID，设为0，非分批下载
        /// </summary>
        public object offset { get; set; }
        /// <summary>
        /// 排序规则
        /// </summary>
        public object sort { get; set; }
    }

    public class Condition
    {
        public int uid { get; set; }

        /// <summary>
        /// Typed as object, so whatever shape the caller supplies is serialized unchanged.
        /// </summary>
        public object paytime { get; set; }
    }

    public class PaymentRecord
    {
        /// <summary>
        /// 记录ID，分批下载时用offset起始和截止ID
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 账户ID
        /// </summary>
        public int uid { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public int orderrow { get; set; }
        /// <summary>
        /// 计费产品名称：通用搜索或者贴吧
        /// </summary>
        public String product_name { get; set; }
        /// <summary>
        /// 付款方式：如现金支付等
        /// </summary>
        public String paymethod_name { get; set; }
        /// <summary>
        /// 付款金额（返点后）
        /// </summary>
        public float cash { get; set; }
        /// <summary>
        /// 赠款
        /// </summary>
        public float bonus { get; set; }
        /// <summary>
        /// 到账类型，如代理商充值,信息服务费,交易服务费 
        /// </summary>
        public String cachetype_name { get; set; }
        /// <summary>
        /// 付款时间
        /// </summary>
        public String paytime { get; set; }
        /// <summary>
        /// 账户名
        /// </summary>
        public String account_name { get; set; }
        /// <summary>
        /// 入帐时间
        /// </summary>
        public String acttime { get; set; }
        /// <summary>
        /// 状态，未对账等
        /// </summary>
        public String bill_status { get; set; }
    }

    /// <summary>
    /// Response envelope filled from the reply's top-level header and body; after a status-3 reply
    /// only Header is set.
    /// </summary>
    public class BaiduV4JsonPaymentRecord
    {
        public BaiduV4JsonPaymentRecord()
        {

        }

        private ResHeader _header;
        public ResHeader Header
        {
            get { return _header; }
            set { _header = value; }
        }
        private BodyPaymentRecord _body;
        public BodyPaymentRecord Body
        {
            get { return _body; }
            set { _body = value; }
        }
    }

    /// <summary>
    /// data is an object array, so each record stays a loosely typed value rather than a
    /// PaymentRecord. The XmlElement attribute affects only XML serialization, not the
    /// JavaScriptSerializer parse.
    /// </summary>
    public class BodyPaymentRecord
    {
        public BodyPaymentRecord()
        {
        }

        //报告结果，以LIST格式存放报告条目
        [System.Xml.Serialization.XmlElement("data", Order = 0)]
        public object[] data { get; set; }
    }
}
