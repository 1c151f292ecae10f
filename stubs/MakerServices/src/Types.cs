// Stand-in for the maker's customer/attribute/licence/user/task services: the SOAP types that
// 018's proxies (CustomerReportWebServiceV4.*Service) and 005's UserMgrService send and read,
// namespace http://tempuri.org/.
using System;

namespace MakerServices
{
    public enum OperateCode
    {
        SUCCESS,
        FAIL,
    }

    public class CustomerInfoV1
    {
        public int cid;
        public string cname;
        public int status;
        public int deleteflag;
    }

    public class CustomerAGWebserviceResp
    {
        public OperateCode OperateCode;
        public CustomerInfoV1 Value;
    }

    public class CreateCustomerMV1Request
    {
        public CustomerInfoV1 customerInfoV1;
    }

    public class CreateCustomerMV1Response
    {
        // 1000 success, 1001 failure (the callers' OperCode numbers).
        public int status;
        public CustomerInfoV1 value;
    }

    public class CustomerAttrib
    {
        public int Cid;
        public int ProductId;
        public string Group;
        public string Key;
        public string Name;
        public string Value;
        public string Comment;
        public DateTime CreateTime;
        public DateTime UpdateTime;
    }

    public class CustomerAttribAGWebserviceResp
    {
        public OperateCode OperateCode;
    }

    public class LicenseInfo
    {
        public int cid;
        public int pid;
        public DateTime startDatetime;
        public DateTime endDatetime;
    }

    public class ProductAGWebserviceResp
    {
        public OperateCode OperateCode;
    }

    public class UserInfo
    {
        public int userid;
        public string username;
        public string password;
        public int deleteflag;
    }

    // A user as the client (005) reads GetUserM's answer.
    public class UserM
    {
        public int UserID;
        public string UserName;
        public string Password;
    }

    public class UserAGWebserviceResp
    {
        public OperateCode OperateCode;
        public UserInfo Value;
    }

    public class CusUserRoleRelAGWebserviceResp
    {
        public OperateCode OperateCode;
    }

    public class SchedKey
    {
        public int AccId;
        public int KeyType;
        public string KeyStr;
        public string Name;
        public int GroupId;
        public int AppId;
        public int Cid;
    }

    public class TaskConfigItem
    {
        public string Jobkey;
        public string ParamStr;
        public int Status;
        public SchedKey TaskConfKey;
        public string CusP1;
        public string CusP2;
        public int Timeout;
        public int RetryCount;
    }

    public class TriggerItem
    {
        public SchedKey Trkey;
        public int Type;
        public string Cronexp;
        public int Misfireinstruction;
        public int Status;
        public DateTime StartTime;
        public DateTime EndTime;
        public int Dependon;
    }

    public class TriggerDependency
    {
        public string PreqTrKey;
        public string DepTrKey;
        public int DepScope;
        public int TimeoutStrategy;
        public int Timeout;
        public DateTime CreateTime;
        public DateTime UpdateTime;
    }
}
