/*
 * Holds integer result codes as compile-time constants, grouped by range: 1000–1003 for overall
 * outcomes, 2001–2003 for token, password and permission errors, 2101–2102 for parameter errors,
 * 2201–2206 for database and data-processing failures, 5001–5065 for customer-service operations,
 * and 6001 for a message outside any cid or pid. Every value is distinct, so each code identifies
 * one outcome. Because these are const, their values are copied into each assembly that uses them,
 * and a changed number takes effect there only after that assembly is rebuilt.
 */
namespace CustomerReportWebServiceV4.entity
{
    public class OperCode
    {
        /// <summary>
        /// The general outcomes are declared out of numeric order, which has no effect on their
        /// values.
        /// </summary>
        public const int PARTIAL_FAIL = 1002;//All Operation partial fail.
        public const int FAIL = 1001;        //All Operation failure.
        public const int UNKNOWN = 1003;     //Unknow error.
        /// <summary>
        /// SUCCESS (1000) is the only code for full success. Every other value names a failure, a
        /// mixed result or another condition.
        /// </summary>
        public const int SUCCESS = 1000;     //Operation Success.

        //user service error
        public const int INVALID_TOKEN_ERROR = 2001;           //NoToken: There is no such token.
        public const int INVALID_PASSWORD_ERROR = 2002;        //Invalid Password.
        public const int NEED_ADMIN_PERMISSION = 2003;      //Permission Error.

        //request error
        public const int PARAM_IS_NULL = 2101;     //required param is null.
        /// <summary>
        /// PARAM_IS_NULL (2101) and PARAM_IS_INVALID (2102) separate a missing required parameter
        /// from one that is present but rejected.
        /// </summary>
        public const int PARAM_IS_INVALID = 2102;  //param is invalid.

        //database exception error
        public const int DB_EXCEPTION = 2201;
        /// <summary>
        /// DB_EXCEPTION (2201) is the general database code, and 2202–2205 narrow it to select,
        /// insert, update and delete.
        /// </summary>
        public const int DB_SELECT_EXCEPTION = 2202;
        public const int DB_INSERT_EXCEPTION = 2203;
        public const int DB_UPDATE_EXCEPTION = 2204;
        public const int DB_DELETE_EXCEPTION = 2205;
        public const int DATA_PROCESS_EXCEPTION = 2206;

        //CUSTOMERSERVICE ERROR AREA START
        public const int ACCOUNT_ALREADY_EXIST = 5001;
        public const int PARAM_NAME_ALREADY_EXIST = 5002;
        public const int ADD_ACCOUNT_FAIL = 5003;
        public const int ENABLE_EXISTING_ACCOUNT_FAIL = 5004;
        public const int UPDATE_ACCOUNT_PASSWORD_FAIL = 5005;
        public const int UPDATE_ACCOUNT_TOKEN_FAIL = 5006;
        public const int CID_ERROR = 5007;
        public const int GET_REVCONFIG_FAIL = 5008;
        public const int GET_COSTDATA_FAIL = 5009;
        public const int GET_REVDATA_FAIL = 5010;
        public const int GET_PVDATA_FAIL = 5011;
        public const int UPDATE_GOOGLE_TOKEN_FAIL = 5012;
        public const int DELETE_ACCOUNT_FAIL = 5013;
        public const int UPDATE_ACCOUNT_FAIL = 5014;
        public const int UPDATE_ACCOUNT_STATUS_FAIL = 5015;
        public const int FAIL_TO_DELETE_ASSOCIATED_ACCOUNT = 5016;
        /// <summary>
        /// 5017–5020 cover operations on an account together with its associated account in which
        /// at least one step failed. For example, 5019 means the account update succeeded and the
        /// associated update failed.
        /// </summary>
        public const int FAIL_TO_DELETE_ACCOUNT_BUT_SUCCESS_TO_DELETE_ASSOCIATED_ACCOUNT = 5017;
        public const int FAIL_TO_UPDATE_ACCOUNT_BUT_SUCCESS_TO_UPDATE_ASSOCIATED_ACCOUNT = 5018;
        public const int SUCCESS_TO_UPDATE_ACCOUNT_BUT_FAIL_TO_UPDATE_ASSOCIATED_ACCOUNT = 5019;
        public const int FAIL_TO_UPDATE_ACCOUNT_AND_ASSOCIATED_ACCOUNT = 5020;
        public const int FAIL_TO_GET_ACCOUNT_INFO_WITH_THE_ACCID_OR_ACCNAME_INPUT = 5021;
        /// <summary>
        /// CAN_NOT_FIND_ANY and CAN_NOT_FIND_PARTIAL separate none found from only some found, for
        /// ideas (5022, 5023) and keywords (5025, 5026).
        /// </summary>
        public const int CAN_NOT_FIND_ANY_IDEA = 5022;
        public const int CAN_NOT_FIND_PARTIAL_IDEA = 5023;
        public const int ARRAY_OF_KEYWORD_IS_NULL = 5024;
        public const int CAN_NOT_FIND_ANY_KEYWORD = 5025;
        public const int CAN_NOT_FIND_PARTIAL_KEYWORD = 5026;
        public const int ADX_DEFAULT_ACCOUNT_ALREADY_EXIST = 5027;
        public const int DO_NOT_UPDATE_ANY_DATA = 5028;
        public const int ADD_OPT_SRC3_FAIL = 5029;
        public const int DELETE_OPT_SRC3_FAIL = 5030;
        public const int DELETE_OPT_IDEA_SRC3_FAIL = 5031;
        public const int GET_ISRC3_UID_FAIL = 5032;
        public const int GET_IDEA_BY_UID_FAIL = 5033;
        public const int GET_KEYWORD_BY_UID_FAIL = 5034;
        public const int ADD_KEYWORD_FAIL = 5035;
        public const int UPDATE_KEYWORD_FAIL = 5036;
        public const int DELETE_KEYWORD_FAIL = 5037;
        public const int GET_KEYWORD_BY_UKEY_FAIL = 5038;
        public const int GET_REV_DETAIL_DEF_FAIL = 5039;
        public const int GET_KEYWORD_BY_UINT_ID_FAIL = 5040;
        public const int GET_SRC3_BY_KW_FAIL = 5041;
        public const int GET_TRACKING_EVENT_FAIL = 5042;
        public const int GET_REV_DEF_FAIL = 5043;
        public const int GET_REV_NAME_FAIL = 5044;
        public const int GET_REV_ROUTE_FAIL = 5045;
        public const int GET_TRACKING_EVENT_ROUTE_FAIL = 5046;
        public const int ADD_UNIT_FAIL = 5047;
        public const int UPDATE_UNIT_FAIL = 5048;
        public const int DELETE_UNIT_FAIL = 5049;
        public const int GET_UNIT_BY_PLAN_ID_FAIL = 5050;
        /// <summary>
        /// 5051–5053 report status-update failures for search accounts, alliance accounts, or both.
        /// </summary>
        public const int UPDATE_SEARCH_ACCOUNT_STATUS_FAIL = 5051;
        public const int UPDATE_ALLIANCE_ACCOUNT_STATUS_FAIL = 5052;
        public const int UPDATE_SEARCH_AND_ALLIANCE_ACCOUNT_STATUS_FAIL = 5053;
        public const int ADD_PLAN_FAIL = 5054;
        public const int UPDATE_PLAN_FAIL = 5055;
        public const int DELETE_PLAN_FAIL = 5056;
        public const int GET_PLAN_BY_ACCID_FAIL = 5057;
        public const int ADD_IDEA_FAIL = 5058;
        public const int UPDATE_IDEA_FAIL = 5059;
        public const int GET_IDEA_BY_UNIT_ID = 5060;
        public const int DELETE_IDEA_FAIL = 5061;
        public const int SETREFRESHTOKEN_FAIL = 5062;
        public const int GETCUSTOMERBYCUSTOMERNAME_FIAL = 5063;
        public const int UPDATEREFRESHTOKEN_FAIL = 5064;
        public const int ADD_ACCOUNT_TASK_FAIL = 5065;
        /// <summary>
        /// 提交不属于任何某一个cid或者pid的消息
        /// </summary>
        public const int SOME_MSG_IS_NOT_BELONG_TO_THE_CID_OR_PID = 6001;
        /// <summary>
        /// The class holds no state. C# lets const members be read only through the type name, so
        /// an instance made with this constructor gives no access to the codes.
        /// </summary>
        public OperCode() { }
    }
}
