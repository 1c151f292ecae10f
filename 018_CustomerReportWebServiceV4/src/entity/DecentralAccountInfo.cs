/*
 * Account records and list responses. AccountInfo holds one account's ids, credential strings and
 * status, using -1 and null as not-set values. AccountStatus pairs a long userid with an error
 * text. The two responses wrap lists of the imported Account entity and of AccountV2.
 */
using System;
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class AccountInfo
    {
        public int cid = -1;
        public int accid = -1;
        public string accname = null;            //账户名
        /// <summary>
        /// acctype and accounttype are distinct ints, both -1 until set; only acctype has its
        /// values 1 and 2 described.
        /// </summary>
        public int acctype = -1;         //账户类型 1-linux模式 2-windows模式
        public int se = -1;              //搜索引擎
        public string accpass = null;    //密码
        public string token = null;      //token
        public int accounttype = -1;     //账户类型
        public int status = -1;          //状态
        public int delflag = -1;         //删除标记
        public string token1 = null;     //备用Token
        public string token2 = null;     //备用Token
        public string clientid = null;   //客户端ID
        public string developtoken = null; //开发者Token
        public string authtoken = null;   //授权Token
        public string mcc = null;         //代理账户 
        public string mccpwd = null;      //代理账户密码
        public string mccid = null;       //代理账户ClientCid 
        /// <summary>
        /// errcode starts at 0 and errmsg at empty, unlike the -1 and null defaults above, so a new
        /// record reads as carrying no error.
        /// </summary>
        public int errcode = 0;
        public string errmsg = string.Empty;
        public DateTime checktime = DateTime.MinValue;
        public DateTime updatetime = DateTime.MinValue;
    }
    public class AccountStatus
    {
        public long userid = -1;                    //用户ID
        public string error = string.Empty;  //错误信息
    }

    public class AccountListResponse : BaseResponse
    {
        public List<FennoRix.Entity.Account> value = new List<FennoRix.Entity.Account>();
    }
    public class Account2ListResponse : BaseResponse
    {
        public List<AccountV2> value = new List<AccountV2>();
    }
}
