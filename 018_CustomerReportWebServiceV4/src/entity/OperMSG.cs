/*
 * Message codes for operation outcomes, held as public string constants in one class with no state
 * and no methods. Every value spells exactly its constant's name, and names in a class are unique,
 * so no two codes share a value and a received string maps back to one constant. Because they are
 * const, each value is copied into any assembly that uses it at compile time, so changing a value
 * means rebuilding those callers too.
 */
using System.Web;

namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// Members are reached through the type name, such as OperMSG.SUCCESS; as const strings they
    /// can also serve as case labels in a switch.
    /// </summary>
    public class OperMSG
    {
        /// <summary>
        /// 操作成功
        /// </summary>
        public const string SUCCESS = "SUCCESS";
        /// <summary>
        /// 未知错误
        /// </summary>
        public const string UNKNOWN = "UNKNOWN";

        /// <summary>
        /// 无效的token
        /// </summary>
        public const string INVALID_TOKEN_ERROR = "INVALID_TOKEN_ERROR";
        /// <summary>
        /// 密码无效
        /// </summary>
        public const string INVALID_PASSWORD_ERROR = "INVALID_PASSWORD_ERROR";

        /// <summary>
        /// 需要管理员权限
        /// </summary>
        public const string NEED_ADMIN_PERMISSION = "NEED_ADMIN_PERMISSION";

        /// <summary>
        /// 参数为空
        /// </summary>
        public const string PARAM_IS_NULL = "PARAM_IS_NULL";

        /// <summary>
        /// 非法的参数
        /// </summary>
        public const string PARAM_IS_INVALID = "PARAM_IS_INVALID";


        /////////////////////////////////////DB///////////////////////////
        /// <summary>
        /// 数据库操作异常
        /// </summary>
        public const string DB_EXCEPTION = "DB_EXCEPTION";

        /// <summary>
        /// 数据库select操作异常
        /// </summary>
        public const string DB_SELECT_EXCEPTION = "DB_SELECT_EXCEPTION";

        /// <summary>
        /// 数据库insert操作异常
        /// </summary>
        public const string DB_INSERT_EXCEPTION = "DB_INSERT_EXCEPTION";

        /// <summary>
        /// 数据库update操作异常
        /// </summary>
        public const string DB_UPDATE_EXCEPTION = "DB_UPDATE_EXCEPTION";

        /// <summary>
        /// 数据库delete操作异常
        /// </summary>
        public const string DB_DELETE_EXCEPTION = "DB_DELETE_EXCEPTION";

        /// <summary>
        /// 数据处理异常
        /// </summary>
        public const string DATA_PROCESS_EXCEPTION = "DATA_PROCESS_EXCEPTION";

        /////////////////////////////////////Account///////////////////////////
        /// <summary>
        /// 用户已经存在
        /// </summary>
        public const string ACCOUNT_ALREADY_EXIST = "ACCOUNT_ALREADY_EXIST";

        /// <summary>
        /// Codes must be compared as whole strings: ACCOUNT_ALREADY_EXIST above also occurs inside
        /// ADX_DEFAULT_ACCOUNT_ALREADY_EXIST, so a Contains test for the first would match both.
        /// </summary>
        public const string PARAM_NAME_ALREADY_EXIST = "PARAM_NAME_ALREADY_EXIST";

        /// <summary>
        /// 增加用户失败
        /// </summary>       
        public const string ADD_ACCOUNT_FAIL = "ADD_ACCOUNT_FAIL";

        /// <summary>
        /// 启用存在的账户（从C端直接添加的）失败
        /// </summary>
        public const string ENABLE_EXISTING_ACCOUNT_FAIL = "ENABLE_EXISTING_ACCOUNT_FAIL";

        /// <summary>
        /// 存在的账户密码修改失败
        /// </summary>
        public const string UPDATE_ACCOUNT_PASSWORD_FAIL = "UPDATE_ACCOUNT_PASSWORD_FAIL";

        /// <summary>
        /// 修改令牌失败
        /// </summary>
        public const string UPDATE_ACCOUNT_TOKEN_FAIL = "UPDATE_ACCOUNT_TOKEN_FAIL";

        /// <summary>
        /// This code and the four GET_ codes after it carry no description here; a table that maps
        /// codes to messages still has to list each one by its exact text.
        /// </summary>
        public const string CID_ERROR = "CID_ERROR";

        public const string GET_REVCONFIG_FAIL = "GET_REVCONFIG_FAIL";

        public const string GET_COSTDATA_FAIL = "GET_COSTDATA_FAIL";

        public const string GET_REVDATA_FAIL = "GET_REVDATA_FAIL";

        public const string GET_PVDATA_FAIL = "GET_PVDATA_FAIL";

        /// <summary>
        /// 更新google的令牌
        /// </summary>
        public const string UPDATE_GOOGLE_TOKEN_FAIL = "UPDATE_GOOGLE_TOKEN_FAIL";

        /// <summary>
        /// 删除账户失败
        /// </summary>
        public const string DELETE_ACCOUNT_FAIL = "DELETE_ACCOUNT_FAIL";

        /// <summary>
        /// 更新账户失败
        /// </summary>
        public const string UPDATE_ACCOUNT_FAIL = "UPDATE_ACCOUNT_FAIL";

        //添加账户的状态
        /// <summary>
        /// 更新账户状态失败
        /// </summary>
        public const string UPDATE_ACCOUNT_STATUS_FAIL = "UPDATE_ACCOUNT_STATUS_FAIL";

        //账户错误情况，20130615
        /// <summary>
        /// 能够删除竞价账户，但是删除关联账户失败
        /// </summary>
        public const string FAIL_TO_DELETE_ASSOCIATED_ACCOUNT = "FAIL_TO_DELETE_ASSOCIATED_ACCOUNT";

        /// <summary>
        /// 能够删除关联账户，但是删除竞价账户失败
        /// </summary>
        public const string FAIL_TO_DELETE_ACCOUNT_BUT_SUCCESS_TO_DELETE_ASSOCIATED_ACCOUNT = "FAIL_TO_DELETE_ACCOUNT_BUT_SUCCESS_TO_DELETE_ASSOCIATED_ACCOUNT";

        /// <summary>
        /// 能够更新竞价账户，但是更新关联账户失败
        /// </summary>
        public const string FAIL_TO_UPDATE_ACCOUNT_BUT_SUCCESS_TO_UPDATE_ASSOCIATED_ACCOUNT = "FAIL_TO_UPDATE_ACCOUNT_BUT_SUCCESS_TO_UPDATE_ASSOCIATED_ACCOUNT";

        /// <summary>
        /// 能够更新关联账户，但是更新竞价账户失败
        /// </summary>
        public const string SUCCESS_TO_UPDATE_ACCOUNT_BUT_FAIL_TO_UPDATE_ASSOCIATED_ACCOUNT = "SUCCESS_TO_UPDATE_ACCOUNT_BUT_FAIL_TO_UPDATE_ASSOCIATED_ACCOUNT";

        /// <summary>
        /// 竞价账户和关联账户都无法更新
        /// </summary>
        public const string FAIL_TO_UPDATE_ACCOUNT_AND_ASSOCIATED_ACCOUNT = "FAIL_TO_UPDATE_ACCOUNT_AND_ASSOCIATED_ACCOUNT";

        /// <summary>
        /// 不能根据accid或accname获取账户信息
        /// </summary>
        public const string FAIL_TO_GET_ACCOUNT_INFO_WITH_THE_ACCID_OR_ACCNAME_INPUT = "FAIL_TO_GET_ACCOUNT_INFO_WITH_THE_ACCID_OR_ACCNAME_INPUT";
        
        /////////////////////////////////////搜索词/////////////////////////////
        /// <summary>
        /// 搜索词列表为空
        /// </summary>
        public const string CAN_NOT_FIND_ANY_IDEA = "CAN_NOT_FIND_ANY_IDEA";

        /// <summary>
        /// 搜索词列表查找不到该关键词
        /// </summary>
        public const string CAN_NOT_FIND_PARTIAL_IDEA = "CAN_NOT_FIND_PARTIAL_IDEA";

        /////////////////////////////////////关键词/////////////////////////////
        /// <summary>
        /// （增加，修改，删除）关键词数组为空
        /// </summary>
        public const string ARRAY_OF_KEYWORD_IS_NULL = "ARRAY_OF_KEYWORD_IS_NULL";

        /// <summary>
        /// 关键词列表为空
        /// </summary>
        public const string CAN_NOT_FIND_ANY_KEYWORD = "CAN_NOT_FIND_ANY_KEYWORD";

        /// <summary>
        /// 关键词列表查找不到该关键词
        /// </summary>
        public const string CAN_NOT_FIND_PARTIAL_KEYWORD = "CAN_NOT_FIND_PARTIAL_KEYWORD";

        /////////////////////////////////////影响行数/////////////////////////////
        /// <summary>
        /// （增删改）0行，无操作数据库
        /// </summary>
        public const string DO_NOT_UPDATE_ANY_DATA = "DO_NOT_UPDATE_ANY_DATA";

        /////////////////////////////////////专属账户/////////////////////////////
        /// <summary>
        /// ADX专属账户已经存在
        /// </summary>
        public const string ADX_DEFAULT_ACCOUNT_ALREADY_EXIST = "ADX_DEFAULT_ACCOUNT_ALREADY_EXIST";

        /// <summary>
        /// The codes from here on have no descriptions, and not all of them end in _FAIL:
        /// GET_IDEA_BY_UNIT_ID, GETCUSTOMERBYCUSTOMERNAME_FIAL and
        /// SOME_MSG_IS_NOT_BELONG_TO_THE_CID_OR_PID do not, so grouping codes by that ending would
        /// leave those three out.
        /// </summary>
        public const string ADD_OPT_SRC3_FAIL = "ADD_OPT_SRC3_FAIL";

        public const string DELETE_OPT_SRC3_FAIL = "DELETE_OPT_SRC3_FAIL";

        public const string DELETE_OPT_IDEA_SRC3_FAIL = "DELETE_OPT_IDEA_SRC3_FAIL"; 

        public const string GET_ISRC3_UID_FAIL = "GET_ISRC3_UID_FAIL";

        public const string GET_IDEA_BY_UID_FAIL = "GET_IDEA_BY_UID_FAIL";

        public const string GET_KEYWORD_BY_UID_FAIL = "GET_KEYWORD_BY_UID_FAIL";

        public const string ADD_KEYWORD_FAIL = "ADD_KEYWORD_FAIL";

        public const string UPDATE_KEYWORD_FAIL = "UPDATE_KEYWORD_FAIL";

        public const string DELETE_KEYWORD_FAIL = "DELETE_KEYWORD_FAIL";

        public const string GET_KEYWORD_BY_UKEY_FAIL = "GET_KEYWORD_BY_UKEY_FAIL";

        /// <summary>
        /// GET_REV_DETAIL_DEF_FAIL, GET_REV_DEF_FAIL, GET_REV_NAME_FAIL and GET_REV_ROUTE_FAIL
        /// share the GET_REV_ prefix, so a prefix test cannot tell them apart; only full equality
        /// does.
        /// </summary>
        public const string GET_REV_DETAIL_DEF_FAIL= "GET_REV_DETAIL_DEF_FAIL";

        public const string GET_KEYWORD_BY_UINT_ID_FAIL = "GET_KEYWORD_BY_UINT_ID_FAIL";

        public const string GET_SRC3_BY_KW_FAIL = "GET_SRC3_BY_KW_FAIL";

        public const string GET_TRACKING_EVENT_FAIL = "GET_TRACKING_EVENT_FAIL";

        public const string GET_REV_DEF_FAIL = "GET_REV_DEF_FAIL";

        public const string GET_REV_NAME_FAIL = "GET_REV_NAME_FAIL";

        public const string GET_REV_ROUTE_FAIL = "GET_REV_ROUTE_FAIL";

        public const string GET_TRACKING_EVENT_ROUTE_FAIL = "GET_TRACKING_EVENT_ROUTE_FAIL";

        public const string ADD_UNIT_FAIL = "ADD_UNIT_FAIL";
        
        public const string UPDATE_UNIT_FAIL = "UPDATE_UNIT_FAIL";

        public const string DELETE_UNIT_FAIL = "DELETE_UNIT_FAIL";

        public const string GET_UNIT_BY_PLAN_ID_FAIL = "GET_UNIT_BY_PLAN_ID_FAIL";

        /// <summary>
        /// The search, alliance and combined status codes are three separate values; the combined
        /// one is not built from the other two, so a caller has to test for it on its own.
        /// </summary>
        public const string UPDATE_SEARCH_ACCOUNT_STATUS_FAIL = "UPDATE_SEARCH_ACCOUNT_STATUS_FAIL";

        public const string UPDATE_ALLIANCE_ACCOUNT_STATUS_FAIL = "UPDATE_ALLIANCE_ACCOUNT_STATUS_FAIL";

        public const string UPDATE_SEARCH_AND_ALLIANCE_ACCOUNT_STATUS_FAIL = "UPDATE_SEARCH_AND_ALLIANCE_ACCOUNT_STATUS_FAIL";
        
        public const string ADD_PLAN_FAIL = "ADD_PLAN_FAIL";

        public const string UPDATE_PLAN_FAIL = "UPDATE_PLAN_FAIL";

        public const string DELETE_PLAN_FAIL = "DELETE_PLAN_FAIL";

        public const string GET_PLAN_BY_ACCID_FAIL = "GET_PLAN_BY_ACCID_FAIL";
        
        public const string ADD_IDEA_FAIL = "ADD_IDEA_FAIL";

        public const string UPDATE_IDEA_FAIL = "UPDATE_IDEA_FAIL";

        public const string DELETE_IDEA_FAIL = "DELETE_IDEA_FAIL";

        public const string GET_IDEA_BY_UNIT_ID = "GET_IDEA_BY_UNIT_ID";

        /// <summary>
        /// SETREFRESHTOKEN_FAIL and UPDATEREFRESHTOKEN_FAIL join their words without underscores,
        /// unlike UPDATE_ACCOUNT_TOKEN_FAIL, and each is matched only as written.
        /// </summary>
        public const string SETREFRESHTOKEN_FAIL = "SETREFRESHTOKEN_FAIL";

        /// <summary>
        /// Matched only by this exact text, the FIAL ending included.
        /// </summary>
        public const string GETCUSTOMERBYCUSTOMERNAME_FIAL = "GETCUSTOMERBYCUSTOMERNAME_FIAL";

        public const string UPDATEREFRESHTOKEN_FAIL = "UPDATEREFRESHTOKEN_FAIL";

        public const string ADD_ACCOUNT_TASK_FAIL = "ADD_ACCOUNT_TASK_FAIL";

        /// <summary>
        /// The line break is inside the declaration only; the value is one string equal to the
        /// name.
        /// </summary>
        public const string SOME_MSG_IS_NOT_BELONG_TO_THE_CID_OR_PID
                = "SOME_MSG_IS_NOT_BELONG_TO_THE_CID_OR_PID";
    }
}
