/*
 * Turns the JSON responses of the account-download API into OperResult objects and builds the
 * client auth header from an SEAuthHeader. The constructor converts the caller's header once and
 * keeps it in a field. The three Get methods parse the same way: each entry of "failures" is
 * copied into FailureCollection, "rquota" is parsed leniently, and "status" is cast to AGSTATUS.
 * Each then stores one field of the "data" object: the file id and file path go to Svalue, and the
 * generation flag goes to Ivalue.
 */
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SogouAPIV2.SogouAccountDownloadServiceClient;
using System;
using System.Linq;

namespace SEAPICommons.API.sogou
{
    internal class SogouAccountDownloadService : SEAPICommons.common.BaseService
    {

        /// <summary>
        /// Set only by the constructor, from buildSogouHeader.
        /// </summary>
        private SogouAPIV2.SogouAccountDownloadServiceClient.AuthHeader header = null;
        public SogouAccountDownloadService(SEAuthHeader seheader)
        {

            header = buildSogouHeader(seheader);

        }

        private SogouAPIV2.SogouAccountDownloadServiceClient.AuthHeader buildSogouHeader(SEAuthHeader seheader)
        {


            // Decode is read from the global singleton on every call. When it is true the stored
            // token is taken to be DES-encoded and is decoded here, while every other field is
            // copied unchanged.
            bool blnDecode = SEAPICommons.common.GlobalSetting.GetInstance().Decode;
            SogouAPIV2.SogouAccountDownloadServiceClient.AuthHeader sh = new SogouAPIV2.SogouAccountDownloadServiceClient.AuthHeader();
            sh.username = seheader.User;
            sh.password = seheader.Password;
            sh.token = blnDecode ? SEAPICommons.common.CryptoProvider.DesDecode(seheader.Token) : seheader.Token;
            sh.agentusername = seheader.AgentUserName;
            sh.agentpassword = seheader.AgentPassword;
            return sh;
        }


        /// <summary>
        /// 获取账户数据
        /// </summary>
        /// <returns></returns>
        public OperResult GetAccountFile(String response)
        {
            OperResult result = new OperResult();
            string strFailureMessage = string.Empty;
            JObject obj;
            // The cast throws if the top level of the JSON is not an object, for example an array.
            obj = (JObject)JsonConvert.DeserializeObject(response);
            Newtonsoft.Json.Linq.JToken failuresArrary = obj["failures"];
            // A missing "status" key gives null, so ToString throws here, before any failures are
            // read.
            String strStatus = obj["status"].ToString();
            // A missing or empty "failures" key skips the loop and leaves FailureCollection empty.
            if (failuresArrary != null && failuresArrary.Count() > 0)
            {
                for (int i = 0; i < failuresArrary.Count(); i++)
                {
                    // Each array element is turned back into text and deserialized as Failure,
                    // whose code, message and content map to FailureCode, FailureMessage and
                    // FailureObj.
                    Failure failure = JsonConvert.DeserializeObject<Failure>(failuresArrary[i].ToString());
                    var tmp = new SEAPICommons.common.Entity.OperFailure();


                    if (!string.IsNullOrEmpty(strFailureMessage)) strFailureMessage += "|";
                    strFailureMessage = strFailureMessage + failure.message + "(" + failure.content + ")";
                    tmp.FailureCode = failure.code;
                    tmp.FailureMessage = failure.message;
                    tmp.FailureObj = failure.content;
                    result.FailureCollection.Add(tmp);
                }

            }
         
            int _rquota = 0;
            // TryParse leaves 0 when rquota is not numeric, but a missing "rquota" key still
            // throws on ToString.
            int.TryParse(obj["rquota"].ToString(), out _rquota);
            result.Rquota = _rquota;
            // Unlike rquota, status uses int.Parse, so non-numeric text throws. The number is cast
            // to AGSTATUS without a range check. The line that follows throws if "data" or
            // "accountFileId" is absent, so a failure-only response never returns.
            result.Code = (AGSTATUS)int.Parse(strStatus);
            //取accountFileId值
            result.Svalue = obj["data"]["accountFileId"].ToString();

            return result;
        }

        /// <summary>
        /// 获取账户文件生成状态
        /// </summary>
        /// <returns></returns>
        public OperResult GetAccountFileStatus(String response)
        {
            OperResult result = new OperResult();
            string strFailureMessage = string.Empty;
            JObject obj;
            obj = (JObject)JsonConvert.DeserializeObject(response);
            Newtonsoft.Json.Linq.JToken failuresArrary = obj["failures"];
            String strStatus = obj["status"].ToString();
            if (failuresArrary != null && failuresArrary.Count() > 0)
            {
                for (int i = 0; i < failuresArrary.Count(); i++)
                {
                    Failure failure = JsonConvert.DeserializeObject<Failure>(failuresArrary[i].ToString());
                    var tmp = new SEAPICommons.common.Entity.OperFailure();


                    if (!string.IsNullOrEmpty(strFailureMessage)) strFailureMessage += "|";
                    strFailureMessage = strFailureMessage + failure.message + "(" + failure.content + ")";
                    tmp.FailureCode = failure.code;
                    tmp.FailureMessage = failure.message;
                    tmp.FailureObj = failure.content;
                    result.FailureCollection.Add(tmp);


                }

            }
      
            int _rquota = 0;
            int.TryParse(obj["rquota"].ToString(), out _rquota);

            int _resultCode = 0;
            // A missing "data" object throws. A value that is not an integer string leaves Ivalue
            // at 0, the same as a "not generated" value of 0.
            int.TryParse(obj["data"]["isGenerated"].ToString(), out _resultCode);
            result.Rquota = _rquota;
            result.Code = (AGSTATUS)int.Parse(strStatus);
            //取isGenerated值
            result.Ivalue = _resultCode;

            return result;
        }


        /// <summary>
        /// 获取账户下载文件地址
        /// </summary>
        /// <returns></returns>
        public OperResult GetAccountFilePath(String response)
        {
            OperResult result = new OperResult();
            string strFailureMessage = string.Empty;
            JObject obj;
            obj = (JObject)JsonConvert.DeserializeObject(response);
            Newtonsoft.Json.Linq.JToken failuresArrary = obj["failures"];
            String strStatus = obj["status"].ToString();
            if (failuresArrary != null && failuresArrary.Count() > 0)
            {
                for (int i = 0; i < failuresArrary.Count(); i++)
                {
                    Failure failure = JsonConvert.DeserializeObject<Failure>(failuresArrary[i].ToString());
                    var tmp = new SEAPICommons.common.Entity.OperFailure();


                    if (!string.IsNullOrEmpty(strFailureMessage)) strFailureMessage += "|";
                    strFailureMessage = strFailureMessage + failure.message + "(" + failure.content + ")";
                    tmp.FailureCode = failure.code;
                    tmp.FailureMessage = failure.message;
                    tmp.FailureObj = failure.content;
                    result.FailureCollection.Add(tmp);
     
                }
      
            }

            int _rquota = 0;
            int.TryParse(obj["rquota"].ToString(), out _rquota);
            result.Rquota = _rquota;
            // The accountFilePath read below has the same rule: it throws when "data" or the key
            // is missing.
            result.Code = (AGSTATUS)int.Parse(strStatus);
            //取accountFilePath值
            result.Svalue = obj["data"]["accountFilePath"].ToString();

            return result;
        }

        /**
         * 获取AccountFile数据对象
         */
        private AccountFileType BuildAccountFile(SEAccountFile seAccountFile)
        {
            // Null input gives null. Otherwise the four fields are copied one to one.
            if (seAccountFile == null)
                return null;
            AccountFileType accountFileType = new AccountFileType();
            accountFileType.cpcPlanIds=seAccountFile.CpcPlanIds;
            accountFileType.format=seAccountFile.Format;
            accountFileType.includeQuality= seAccountFile.IncludeQuality;
            accountFileType.includeTemp=seAccountFile.IncludeTemp;

            return accountFileType;
        }
    }
}
