/*
 * Describes the outcome of one database operation: a status code, the operation type, a failure
 * category, a validation category and two message strings, all public fields starting at UNKNOWN
 * or empty. Entity-specific result classes derive from it and add a payload, setting operType
 * through the same field. The two static methods turn a failure or validation category into a
 * fixed Chinese message, falling back to a generic text for any category without its own case.
 */
using System;

namespace FennoRix.Entity
{
    /// <summary>
    /// 数据库操作结果对象
    /// </summary>
    [Serializable]
    public class OpResult
    {
        /// <summary>
        /// Only three distinct values exist, 0, 100 and -1; the extra names below share them.
        /// </summary>
        public enum STATUS
        {
            UNKNOWN = 0,    //未知
            SUCCESS = 100,    //成功
            FAIL = -1,          //失败
            // Names that callers written against a newer FennoRix use for the same outcomes. They
            // stay out of the XML (SOAP) form, where each value keeps its first name.
            [System.Xml.Serialization.XmlIgnore] OP_SUCCEED = SUCCESS,
            /// <summary>
            /// Because these names share underlying values, code == STATUS.OK is true exactly when
            /// code == STATUS.SUCCESS, and a CID_ERROR result cannot be told from FAIL by code
            /// alone; failType and validateTYPE carry the detail. ToString on a shared value may
            /// return any of its names.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore] SUCCEED = SUCCESS,
            [System.Xml.Serialization.XmlIgnore] OK = SUCCESS,
            [System.Xml.Serialization.XmlIgnore] OP_FAIL = FAIL,
            [System.Xml.Serialization.XmlIgnore] ERROR = FAIL,
            [System.Xml.Serialization.XmlIgnore] DB_ERROR = FAIL,
            [System.Xml.Serialization.XmlIgnore] CID_ERROR = FAIL
        }

        /// <summary>
        /// Values after UNKNOWN are implicit, so ADD is 1 and TYPE_GET_CREATIVE_FROM_SEID is 9;
        /// inserting a member in the middle renumbers those after it.
        /// </summary>
        public enum OPER_TYPE
        {
            UNKNOWN = 0,    //未知
            ADD,              //添加
            UPDATE,           //修改
            ACTIVE,           //启用
            DEACTIVE,         //暂停
            DELETE,           //删除
            CHECK,            //检查
            VALIDATE,         //验证
            GET,              //获取
            TYPE_GET_CREATIVE_FROM_SEID
        }

        /// <summary>
        /// Values are explicit and not ordered, so compare by name, not by numeric range; each is
        /// distinct within this enum.
        /// </summary>
        public enum FAIL_TYPE
        {
            UNKNOWN = 0,    //未知

            DB = 1,            //数据库操作异常
            PRECHECK = 2,     //预检查异常
            GENERAL = 3,      //其他异常
            ACCOUNTNOEXIST = 404,   //账户不存在异常
            VALIDATE = 300,         //验证异常

            PLANEXIST = 99,     //层级已存在
            PLANNOEXIST = 88,   //层级不存在

            UNITEXIST = 77,     //层级已存在
            UNITNOEXIST = 33,   //层级不存在

            KEYWORDEXIST = 66,   //层级已存在
            KEYWORDNOEXIST = 55, //层级不存在

            IDEAEXIST = 11,      //层级已存在
            IDEANOEXIST = 44,     //层级不存在

            DELETEUNITDB = 123,    //数据库操作异常

            GETDELETEDPLANDB = 222,//获取已删除计划异常
            GETDELETEDUNITDB = 444, //获取已删除单元异常

            DELETEKEYWORDDB = 777, //删除关键词异常
            DELETEIDEADB = 999,    //删除创意异常

            UPDATEKEYWORDDB = 456,//设置关键词价格异常
            UPDATEIDEADB = 333,//设置创意价格异常
        }

        /// <summary>
        /// Several numbers, such as 777, 999, 444, 33 and 11, also appear in FAIL_TYPE with other
        /// meanings, so a raw int needs its enum type to be read.
        /// </summary>
        public enum VALIDATE_TYPE
        {
            UNKNOWN = 0,                //未知

            INVALIDCID = 5000,          //无效的客户ID
            INVALIDACCID = 2500,        //无效的账户ID

            INVALIDDES1 = 2222,         //无效的计划描述
            INVALIDPLANSEID = 666,      //无效的计划媒体ID
            INVALIDSRC1 = 777,          //无效的计划ID

            INVALIDDES2 = 11,           //无效的单元描述
            INVALIDUNITSEID = 999,      //无效的单元媒体ID
            INVALIDSRC2 = 444,          //无效的单元ID

            INVALIDDES3 = 33,           //无效的关键词或创意
            INVALIDKEYWORDSEID = 888,   //无效的关键词媒体ID
            INVALIDIDEASEID = 5555,     //无效的创意媒体ID
        }

        /// <summary>
        /// A result left untouched reads UNKNOWN (0) in all four codes, not SUCCESS (100).
        /// </summary>
        public STATUS code = STATUS.UNKNOWN;    //操作码,成功可不设置,失败则设置失败码及操作类型        
        public FAIL_TYPE failType = FAIL_TYPE.UNKNOWN;//异常码
        public OPER_TYPE operType = OPER_TYPE.UNKNOWN;//操作类型
        public VALIDATE_TYPE validateTYPE = VALIDATE_TYPE.UNKNOWN;//验证码

        /// <summary>
        /// Both messages start as empty strings, not null.
        /// </summary>
        public string returnMsg = string.Empty; //错误信息
        public string errorMsg = string.Empty; //错误详细信息

        /// <summary>
        /// Sets only operType; every other field keeps its initializer.
        /// </summary>
        public OpResult(OPER_TYPE operType)
        {
            this.operType = operType;
        }

        public OpResult()
        {

        }

        /// <summary>
        /// Maps each FAIL_TYPE with its own case to a fixed message; UNKNOWN, PRECHECK, GENERAL,
        /// VALIDATE, GETDELETEDPLANDB and GETDELETEDUNITDB fall to the default, which returns the
        /// same text as DB. Every path assigns a non-empty string.
        /// </summary>
        public static string GetErrorMsgByFailCode(FAIL_TYPE failtype)
        {
            string errormsg = string.Empty;
            switch (failtype)
            {
                case FAIL_TYPE.ACCOUNTNOEXIST:
                    errormsg = "账户不存在";
                    break;
                case FAIL_TYPE.DB:
                    errormsg = "获取数据发生异常";
                    break;
                case FAIL_TYPE.DELETEIDEADB:
                    errormsg = "删除创意发生异常";
                    break;
                case FAIL_TYPE.DELETEKEYWORDDB:
                    errormsg = "删除关键词发生异常";
                    break;
                case FAIL_TYPE.DELETEUNITDB:
                    errormsg = "删除单元发生异常";
                    break;
                case FAIL_TYPE.IDEAEXIST:
                    errormsg = "创意已存在";
                    break;
                case FAIL_TYPE.IDEANOEXIST:
                    errormsg = "创意不存在";
                    break;
                case FAIL_TYPE.KEYWORDEXIST:
                    errormsg = "关键词已存在";
                    break;
                case FAIL_TYPE.KEYWORDNOEXIST:
                    errormsg = "关键词不存在";
                    break;
                case FAIL_TYPE.PLANEXIST:
                    errormsg = "计划已存在";
                    break;
                case FAIL_TYPE.PLANNOEXIST:
                    errormsg = "计划不存在";
                    break;
                case FAIL_TYPE.UNITEXIST:
                    errormsg = "单元已存在";
                    break;
                case FAIL_TYPE.UNITNOEXIST:
                    errormsg = "单元不存在";
                    break;
                case FAIL_TYPE.UPDATEKEYWORDDB:
                    errormsg = "更新关键词失败";
                    break;
                case FAIL_TYPE.UPDATEIDEADB:
                    errormsg = "更新创意失败";
                    break;
                default:
                    errormsg = "获取数据发生异常";
                    break;

            }
            return errormsg;
        }

        /// <summary>
        /// Returns a fixed message per VALIDATE_TYPE; UNKNOWN, or any other value cast into the
        /// enum, falls to the generic default text, so the result is never empty.
        /// </summary>
        public static string GetErrorMsgByValidateCode(VALIDATE_TYPE validatetype)
        {
            string errormsg = string.Empty;
            switch (validatetype)
            {
                case VALIDATE_TYPE.INVALIDACCID:
                    errormsg = "无效的账户ID";
                    break;
                case VALIDATE_TYPE.INVALIDCID:
                    errormsg = "无效的客户ID";
                    break;
                case VALIDATE_TYPE.INVALIDDES1:
                    errormsg = "无效的计划描述";
                    break;
                case VALIDATE_TYPE.INVALIDDES2:
                    errormsg = "无效的单元描述";
                    break;
                case VALIDATE_TYPE.INVALIDDES3:
                    errormsg = "无效的关键词或创意";
                    break;
                case VALIDATE_TYPE.INVALIDIDEASEID:
                    errormsg = "无效的创意媒体ID";
                    break;
                case VALIDATE_TYPE.INVALIDKEYWORDSEID:
                    errormsg = "无效的关键词媒体ID";
                    break;
                case VALIDATE_TYPE.INVALIDPLANSEID:
                    errormsg = "无效的计划媒体ID";
                    break;
                case VALIDATE_TYPE.INVALIDSRC1:
                    errormsg = "无效的计划ID";
                    break;
                case VALIDATE_TYPE.INVALIDSRC2:
                    errormsg = "无效的单元ID";
                    break;
                case VALIDATE_TYPE.INVALIDUNITSEID:
                    errormsg = "无效的单元媒体ID";
                    break;
                default:
                    errormsg = "存在无效的字段";
                    break;
            }
            return errormsg;
        }
    }
}
