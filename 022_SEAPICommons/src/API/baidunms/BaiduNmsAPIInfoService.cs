/*
 * Turns numeric error codes returned by the Baidu NMS API into Chinese messages, and pulls the
 * index out of a failure position string such as 推广计划[3]. The code-to-text table is built lazily
 * by InitMessageMap into the _messageMap inherited from BaseService. The account and code services
 * in this namespace each create one instance and call GetErrorMessge on it with
 * failure.code.ToString(), so the table keys are the decimal text of those codes. The status and
 * match-type conversions required by IAPIInfoService return fixed values here: -1 for numbers,
 * "unknown" for strings and false for the check.
 */
using System;
using System.Collections.Generic;

using SEAPICommons.common;
using SEAPICommons.common.Entity;

using log4net;

namespace SEAPICommons.API.baidunms
{
    /// <summary>
    /// Keeps no fields of its own: every result is either the constant table below or computed from
    /// the arguments.
    /// </summary>
    public class BaiduNmsAPIInfoService : BaseService, IAPIInfoService
    {
        #region 构造函数
        /// <summary>
        /// Does no work, and the message table is not built here; it is filled by the
        /// InitMessageMap override below.
        /// </summary>
        public BaiduNmsAPIInfoService()
        { }
        #endregion

        #region 与API对象状态相关
        
        /// <summary>
        /// 从nms api返回的错误信息中获取具体的错误对象位置.
        /// 如：推广计划[3]，关键词[4] etc.
        /// 返回-1，为无效
        /// </summary>
        /// <param name="position">基于0</param>
        /// <returns></returns>
        public int GetFailurePosition(string position)
        {
            // The result is -1 for a string that has no '[' or no ']'; once both brackets are
            // found, the parsed number replaces it.
            int index = -1;
            // Only the first '[' and the first ']' count, so "推广计划[3]，关键词[4]" gives 3, not 4.
            int start = position.IndexOf('[');
            if (start == -1)
                return -1;
            // A missing ']' also gives -1, even when a '[' was found.
            int end = position.IndexOf(']');
            if (end == -1)
                return -1;

            // For "关键词[4]", start is 3 and end is 5, so Substring(4, 1) yields "4" and the result
            // is 4. int.TryParse writes 0 into index when the text between the brackets is empty
            // or not a number, so "[]" or "[x]" gives 0 rather than -1.
            int.TryParse(position.Substring(start + 1, end - start - 1), out index);
            return index;
        }

        /// <summary>
        /// Returns -1 whatever status is passed; this class does no NMS status conversion.
        /// </summary>
        public int GetAGStatus(int status)
        {
            return -1;
        }

        /// <summary>
        /// Returns -1 for every agStatus, the same as GetAGStatus.
        /// </summary>
        public int GetSEStatus(int agStatus)
        {
            return -1;
        }

        #endregion

        #region 与匹配方式相关
        /// <summary>
        /// Returns "unknown" for any pair of arguments.
        /// </summary>
        public string GetAGMatchType(int matchType, int phraseType)
        {
            return "unknown";
        }

        /// <summary>
        /// Sets phraseType to -1 and returns -1 for any input, so callers get no match-type mapping
        /// from this service.
        /// </summary>
        public int GetSEMatchType(string agMatchType, out int phraseType)
        {
            phraseType = -1;
            return -1;
        }

        /// <summary>
        /// Rejects every match type by returning false.
        /// </summary>
        public bool CheckMatchType(string matchType)
        {
            return false;
        }

        /// <summary>
        /// Gives "unknown" instead of a Chinese label for any input.
        /// </summary>
        public string TransMatchType_CN(string agMatchType)
        {
            return "unknown";
        }

        #endregion

        /// <summary>
        /// Fills the table only while _messageMap is still null, so a repeated call keeps the first
        /// table instead of re-adding entries; a second Add of an existing key would throw
        /// ArgumentException.
        /// </summary>
        protected override void InitMessageMap()
        {
            if (_messageMap == null)
            {
                // Keys are the decimal text of NMS error codes, and values are the Chinese
                // messages shown to users. Codes of different lengths are separate keys: "9021"
                // (参数错误), "902100" and "9021000" never match each other, so a lookup must use the
                // exact code text.
                _messageMap = new Dictionary<string, string>();
                // Codes 800-802 and the 8xxx range cover login, token, permission, quota and
                // request-format problems reported in the response header.
                _messageMap.Add("800", "系统错误");
                _messageMap.Add("801", "错误的用户名、密码或者token请求过于频繁");
                _messageMap.Add("802", "错误的密码请求过于频繁");
                _messageMap.Add("8001", "SOAP版本不合法，请使用SOAP/1.1");
                _messageMap.Add("8002", "Json message不合法");
                _messageMap.Add("8101", "缺少用户名信息");
                _messageMap.Add("8102", "用户名不合法");
                _messageMap.Add("8103", "用户名不合法");
                _messageMap.Add("8104", "没有权限操作该用户");
                _messageMap.Add("8201", "缺少密码信息");
                _messageMap.Add("8202", "密码不合法");
                _messageMap.Add("8301", "被操作的用户不合法");
                _messageMap.Add("8303", "没有权限操作该用户");
                _messageMap.Add("8401", "缺少token信息");
                _messageMap.Add("8402", "token不合法");
                _messageMap.Add("8403", "token已删除");
                _messageMap.Add("8404", "没有申请搜索推广API服务");
                _messageMap.Add("8405", "没有申请网盟推广API服务");
                _messageMap.Add("8406", "没有权限使用搜索推广API服务");
                _messageMap.Add("8407", "没有权限使用网盟推广API服务");
                _messageMap.Add("8408", "没有权限使用该token");
                _messageMap.Add("8409", "没有权限操作该用户");
                _messageMap.Add("8410", "没有权限使用该token");
                _messageMap.Add("8411", "没有权限操作其他用户");
                _messageMap.Add("8412", "没有权限使用该token");
                _messageMap.Add("8501", "配额不足");
                // Several codes share one text: 8601, 8602 and 8604-8606 all read 未知服务器错误，稍后再试.
                // The message alone therefore does not identify the code.
                _messageMap.Add("8601", "未知服务器错误，稍后再试");
                _messageMap.Add("8602", "未知服务器错误，稍后再试");
                _messageMap.Add("8603", "请求头信息不合法");
                _messageMap.Add("8604", "未知服务器错误，稍后再试");
                _messageMap.Add("8605", "未知服务器错误，稍后再试");
                _messageMap.Add("8606", "未知服务器错误，稍后再试");
                _messageMap.Add("8607", "请求的SOAP信息不合法");
                // Codes 9020-9022 are the general system, parameter and permission errors. The
                // longer codes after them are grouped by object: 90210xx for campaigns (推广计划),
                // 90220xx for groups (推广组), 9023xxx for creatives and 9028xxx for reports.
                _messageMap.Add("9020", "系统错误");
                _messageMap.Add("9021", "参数错误");
                _messageMap.Add("9022", "没有权限");
                _messageMap.Add("902100", "用户不存在");
                _messageMap.Add("9021000", "推广计划不存在");
                _messageMap.Add("9021001", "批量条数过多");
                _messageMap.Add("9021002", "推广计划不属于该用户");
                _messageMap.Add("9021003", "推广计划名称长度超过限制");
                _messageMap.Add("9021004", "推广计划名称不能重复");
                _messageMap.Add("9021005", "推广计划预算超出限制");
                _messageMap.Add("9021006", "推广计划状态非法");
                _messageMap.Add("9021007", "非删除的推广计划总数超过限制");
                _messageMap.Add("9021008", "推广计划已开始");
                _messageMap.Add("9021009", "推广计划开始时间不能在今日之前");
                _messageMap.Add("9021010", "时间格式不合法");
                _messageMap.Add("9021011", "推广计划已结束");
                _messageMap.Add("9021012", "推广计划结束时间不能在开始时间之前");
                _messageMap.Add("9021013", "推广计划结束时间不能在今日之前");
                _messageMap.Add("9021014", "推广计划预算不得小于其下所有推广组的最高出价");
                _messageMap.Add("9021015", "推广计划总数超过限制");
                _messageMap.Add("9021016", "推广计划名称不能为空");
                _messageMap.Add("9021017", "推广计划名称仅支持字母、数字、汉字、中划线及下划线");
                _messageMap.Add("9021018", "投放日程格式不合法");
                _messageMap.Add("9021019", "查询的推广计划数量过大");
                _messageMap.Add("9021020", "不能暂停处于删除状态的推广计划 ");
                _messageMap.Add("9021021", "创建推广计划失败");
                _messageMap.Add("9022001", "属性验证不通过");
                _messageMap.Add("9022002", "同一推广计划下的推广组个数超过限制");
                _messageMap.Add("9022003", "同一推广计划下的非删除推广组个数超过限制");
                _messageMap.Add("9022004", "提交错误");
                _messageMap.Add("9022005", "输入参数错误");
                _messageMap.Add("9022006", "推广组名称仅支持字母、数字、汉字、中划线及下划线");
                _messageMap.Add("9022007", "推广组状态错误");
                _messageMap.Add("9022008", "推广组价格错误");
                _messageMap.Add("9022009", "推广组不存在");
                _messageMap.Add("9022010", "推广组操作状态不合法");
                _messageMap.Add("9022011", "推广组添加失败");
                _messageMap.Add("9022012", "同一推广计划下的推广组名称不能重复");
                _messageMap.Add("9022013", "推广组名称不能为空");
                _messageMap.Add("9022014", "推广组名称超过限制");
                _messageMap.Add("9022015", "推广组出价价格不得大于该推广组所属推广计划的每日预算值");
                _messageMap.Add("9022016", "没有提交贴片推广组的权限");
                _messageMap.Add("9022017", "推广组类型无法修改");
                _messageMap.Add("9022018", "没有修改贴片推广组的权限");
                _messageMap.Add("9022019", "主题词不存在");
                _messageMap.Add("9022020", "查询的推广组数量过大");
                _messageMap.Add("9022021", "添加的推广组数量过大");
                _messageMap.Add("9023000", "创意不存在");
                // The creative messages spell out the limits the API reports, such as titles of up
                // to 26 characters or 13 Chinese characters, and batches of at most 100.
                _messageMap.Add("9023001", "批量数量过多，最多100条");
                _messageMap.Add("9023002", "推广组下创意个数超过限制");
                _messageMap.Add("9023003", "创意不属于该用户");
                _messageMap.Add("9023004", "推广组不存在");
                _messageMap.Add("9023005", "点击链接与网站域名不一致");
                _messageMap.Add("9023006", "物料类型错误");
                _messageMap.Add("9023007", "自动校验失败");
                _messageMap.Add("9023008", "图片数据错误");
                _messageMap.Add("9023009", "显示链接与网站域名不一致");
                _messageMap.Add("9023010", "上传Icon尺寸异常");
                _messageMap.Add("9023011", "标题不可为空");
                _messageMap.Add("9023012", "标题过长，请控制在26个字符或13个汉字以内");
                _messageMap.Add("9023013", "标题包含以下非法字符：“<”、“>”、“{”、“}”");
                _messageMap.Add("9023021", "显示链接不可为空");
                _messageMap.Add("9023022", "显示链接过长，请控制在35个字符以内");
                _messageMap.Add("9023023", "显示链接包含以下非法字符：“,”、“<”、“>”、“{”、“}”、“\"”、“'”、多字节字符");
                _messageMap.Add("9023024", "显示链接格式错误[输入的url中包含了http://]");
                _messageMap.Add("9023031", "点击链接不可为空");
                _messageMap.Add("9023032", "点击链接过长，请控制在1024个字符以内");
                _messageMap.Add("9023033", "点击链接包含以下非法字符：“,”、“<”、“>”");
                _messageMap.Add("9023034", "点击链接格式错误[输入的url没有http://]");
                _messageMap.Add("9023041", "所输入的描述过短，请输入不少于8个字符或4个汉字");
                _messageMap.Add("9023042", "所输入的描述过长，请控制在36个字符或18个汉字以内");
                _messageMap.Add("9023043", "描述中包含以下非法字符：“<”、“>”、“{”、“}”");
                _messageMap.Add("9023044", "描述1不可为空");
                _messageMap.Add("9023051", "所输入的描述过短，请输入不少于8个字符或4个汉字");
                _messageMap.Add("9023052", "所输入的描述过长，请控制在36个字符或18个汉字以内");
                _messageMap.Add("9023053", "描述中包含以下非法字符：“<”、“>”、“{”、“}”");
                _messageMap.Add("9023054", "描述2不可为空");
                _messageMap.Add("9023061", "文件大小不能超过55k ");
                _messageMap.Add("9023062", "尺寸与物料实际尺寸不一致");
                _messageMap.Add("9023063", "文件类型错误，图片仅支持jpg、gif格式");
                _messageMap.Add("9023064", "图片颜色空间错误");
                _messageMap.Add("9023065", "物料尺寸不符合要求");
                _messageMap.Add("9023066", "文件类型错误，flash仅支持swf格式 ");
                _messageMap.Add("9023067", "文件类型错误，贴片创意仅支持gif、swf格式");
                _messageMap.Add("9023068", "文件类型错误，贴片创意仅支持gif、swf格式");
                _messageMap.Add("9023071", "物料内容不可为空");
                _messageMap.Add("9023072", "物料宽度不可为空");
                _messageMap.Add("9023073", "物料高度不可为空");
                _messageMap.Add("9023110", "URL中含有特殊字符");
                _messageMap.Add("9023111", "URL中含有非法后缀");
                _messageMap.Add("9023112", "URL中含有非法前缀");
                _messageMap.Add("9023120", "标题触犯黑名单");
                _messageMap.Add("9023121", "标题触犯注册商标");
                _messageMap.Add("9023122", "标题触犯侵权词汇");
                _messageMap.Add("9023130", "标题+描述触犯黑名单规则");
                _messageMap.Add("9023131", "标题+描述触犯注册商标");
                _messageMap.Add("9023132", "标题+描述触犯侵权词汇");
                _messageMap.Add("9023140", "描述1触犯黑名单规则");
                _messageMap.Add("9023141", "描述1触犯注册商标规则");
                _messageMap.Add("9023142", "描述1触犯侵权词汇");
                _messageMap.Add("9023145", "描述2触犯黑名单规则");
                _messageMap.Add("9023146", "描述2触犯注册商标规则");
                _messageMap.Add("9023147", "描述2触犯侵权词汇");
                _messageMap.Add("9023201", "查询条数过多，最多一百条");
                _messageMap.Add("9023202", "批量删除条数过多，最多一百条");
                _messageMap.Add("9023203", "当前推广组下只有一条创意，不能删除");
                _messageMap.Add("9023204", "批量修改状态过多，最多一百条");
                _messageMap.Add("9023205", "批量修改状态过多，最多一百条");
                _messageMap.Add("9023206", "该创意状态不能改为搁置");
                _messageMap.Add("9023207", "处于审核状态中的创意不能进行修改");
                _messageMap.Add("9023208", "修改创意时出现异常");
                _messageMap.Add("9023209", "新增icon时出现异常");
                _messageMap.Add("9023210", "新增创意时出现异常");
                _messageMap.Add("9023250", "替换创意时出现异常");
                _messageMap.Add("9023251", "批量替换条数过多，最多一百条");
                _messageMap.Add("9023252", "替换的创意的推广组类型要一致");
                _messageMap.Add("9023253", "替换创意时创意不能为删除状态");
                _messageMap.Add("9023260", "复制创意时出现异常");
                _messageMap.Add("9023261", "批量复制的创意条数过多，最多一百条");
                _messageMap.Add("9023262", "批量复制的推广组条数过多，最多一百条");
                _messageMap.Add("9023263", "复制的创意的推广组类型要一致");
                _messageMap.Add("9023264 ", "替换创意时创意不能为删除状态");
                // The 9028xxx entries concern report queries: statIds permissions, date ranges,
                // report ids and request frequency.
                _messageMap.Add("9028000", "用户没有操作statIds指定的推广计划的权限");
                _messageMap.Add("9028001", "用户没有操作statIds指定的推广组的权限");
                _messageMap.Add("9028002", "用户没有操作statIds指定的创意的权限");
                _messageMap.Add("9028003", "用户没有操作statIds指定的主题词的权限");
                _messageMap.Add("9028004", "用户没有操作statIds指定的关键词的权限");
                _messageMap.Add("9028006", "statIds设置过长");
                _messageMap.Add("9028007", "报告类型和统计范围不符");
                _messageMap.Add("9028008", "结束时间不得早于开始时间");
                _messageMap.Add("9028009", "查询账户、推广计划、推广组、创意、有展现网站报告的开始时间不得早于2008-11-13");
                _messageMap.Add("9028010", "查询关键词报告的开始时间不得早于2011-06-23");
                _messageMap.Add("9028011", "查询关键词报告的开始时间不得早于2011-06-23");
                _messageMap.Add("9028012", "报告id格式错误");
                _messageMap.Add("9028013", "找不到报告id对应的文件");
                _messageMap.Add("9028014", "报告id错误");
                _messageMap.Add("9028015", "访问过于频繁，请稍后再试");
            }
        }
    }
}
