/*
 * Translates between 360 search-engine API values and the values used elsewhere in this codebase,
 * and supplies text lookups for 360 result codes. The status and match-type conversions are plain
 * switch or string tests that share no state. The three lookup tables are inherited fields, and
 * each Init method fills its table only while it is still null. The constructor fills the message
 * table at once, so a new instance can resolve result codes straight away; the keyword and
 * creative tables are filled only when their Init methods are invoked. Match-type text is trimmed
 * and upper-cased before every comparison, so case and surrounding spaces never matter.
 */
using SEAPICommons.common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Web.Script.Serialization;

namespace SEAPICommons.API.qihoo
{
    /// <summary>
    /// 提供公用方法，获取360 api中信息；如消息代码对应的消息信息等
    /// </summary>
    public class QihooAPIInfoService : QihooBaseService, IAPIInfoService
    {
        /// <summary>
        /// 构造函数，初始化消息码
        /// </summary>
        public QihooAPIInfoService()
        {
            // Running this here means the message table exists before any lookup. Because the
            // method builds only when the table is null, a second call does not add the codes
            // again.
            InitMessageMap();
        }

        /// <summary>
        /// 从108009 词组重复，不允许添加[3]中提取出位置
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public int GetFailurePosition(string position)
        {
            // result is also the out target of TryParse, so its -1 start value is overwritten
            // whenever parsing is reached.
            int result = -1;
            // The number is taken from between the first '[' and the first ']'. For "108009
            // 词组重复，不允许添加[3]" the indices give a one-character Substring, "3", and the method
            // returns 3. position must not be null, since IndexOf is called on it directly.
            int startIndex = position.IndexOf('[');
            // Text without an opening bracket has no position, so -1 is returned.
            if (startIndex == -1)
            {
                return -1;
            }
            int endIndex = position.IndexOf(']');
            if (endIndex == -1)
            {
                return -1;
            }
            // The length is endIndex minus startIndex minus 1, which covers only the characters
            // strictly inside the brackets. If that text is not an integer, as in "[]" or "[a]",
            // TryParse sets result to 0, so 0 comes back rather than -1.
            int.TryParse(position.Substring(startIndex + 1, endIndex - startIndex - 1), out result);
            return result;
        }

        /// <summary>
        /// 360状态转换为AG状态
        /// </summary>
        /// <param name="seStatus"></param>
        /// <returns></returns>
        public int GetAGStatus(int seStatus)
        {
            // Each known 360 status maps to a distinct value, and GetSEStatus holds the exact
            // inverse pairs. So for 31 to 35 a round trip returns the input: 33 gives 1 here, and
            // 1 gives 33 back. Any other code yields -1.
            switch (seStatus)
            {
                case 31:
                    return 3;
                case 32:
                    return 4;
                case 33:
                    return 1;
                case 34:
                    return 2;
                case 35:
                    return 0;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// AG状态转换为360状态
        /// </summary>
        /// <param name="agStatus"></param>
        /// <returns></returns>
        public int GetSEStatus(int agStatus)
        {
            // This inverts GetAGStatus for 0 to 4; for example, 3 becomes 31. Anything outside 0
            // to 4 becomes -1, which is also what GetAGStatus returns for unknown input, so -1
            // passes through both methods unchanged.
            switch (agStatus)
            {
                case 0:
                    return 35;
                case 1:
                    return 33;
                case 2:
                    return 34;
                case 3:
                    return 31;
                case 4:
                    return 32;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// 匹配模式：   360(0-精确匹配,1-短语匹配,2-广泛匹配,3-智能短语)
        /// </summary>
        /// <param name="seMatchType"></param>
        /// <param name="phraseType"></param>
        /// <returns></returns>
        public string GetAGMatchType(int seMatchType, int phraseType)
        {
            // Only seMatchType decides the result. 2 and any value outside 0, 1 and 3, such as 7,
            // fall to "BROAD". Every returned string is one of the four names that
            // TransMatchType_CN matches exactly.
            switch (seMatchType)
            {
                case 0:
                    return "EXACT";
                case 1:
                    return "PHRASE";
                case 3:
                    return "PHRASE_INTELLIGENCE";
                default:
                    return "BROAD";
            }
        }

        /// <summary>
        /// 匹配模式：   360(0-精确匹配,1-短语匹配,2-广泛匹配,3-智能短语)
        /// </summary>
        /// <param name="agMatchType"></param>
        /// <returns></returns>
        public int GetSEMatchType(string agMatchType, out int phraseType)
        {
            // phraseType is set to -1 on every path, since none of the branches below assign it.
            phraseType = -1;
            // Normalising first makes " exactMatch " equal "EXACTMATCH". agMatchType must not be
            // null. ToUpper leaves the Chinese substrings tested below unchanged.
            agMatchType = agMatchType.Trim().ToUpper();
            // The tests run in order: exact, phrase, broad, then intelligent phrase, and the first
            // hit wins. "智能短语" does not stop at the phrase branch, because that branch looks for
            // "普通短语" rather than the shorter "短语".
            if (agMatchType == "EXACT" || agMatchType == "EXACTMATCH" ||
                agMatchType.Contains("精确"))
            {
                return 0;
            }
            if (agMatchType == "PHRASE" || agMatchType == "PHRASEMATCH" ||
                agMatchType.Contains("普通短语"))
            {
                return 1;
            }
            // "ABROAD" and "ABROADMATCH" are accepted as broad alongside the plain forms.
            if (agMatchType == "BROAD" || agMatchType == "BROADMATCH" ||
                agMatchType == "ABROAD" || agMatchType == "ABROADMATCH" ||
                agMatchType.Contains("广泛"))
            {
                return 2;
            }
            // "PHRASE_INTELLIGENCE" is tested last, but the earlier branches only compare it for
            // equality with other names, so it cannot be captured before reaching here.
            if (agMatchType == "PHRASE_INTELLIGENCE" ||
                agMatchType.Contains("智能短语"))
            {
                return 3;
            }

            // Unrecognised text, such as "FUZZY", falls back to phrase (1) rather than failing.
            return 1;
        }

        /// <summary>
        /// 检查匹配类型是否有效
        /// </summary>
        /// <param name="matchType"></param>
        /// <returns></returns>
        public bool CheckMatchType(string matchType)
        {
            // This uses the same normalisation as GetSEMatchType, so matchType must not be null
            // and " broad " counts as valid. Any text containing one of the Chinese words passes
            // whatever surrounds it, as "广泛匹配" does.
            matchType = matchType.Trim().ToUpper();
            // The Chinese check uses "短语" alone, which accepts both "普通短语" and "智能短语". "ABROAD"
            // forms are accepted here, and GetSEMatchType maps them to broad (2).
            if (matchType == "EXACT" || matchType == "EXACTMATCH" || matchType.Contains("精确") ||
                matchType == "PHRASE" || matchType == "PHRASEMATCH" || matchType.Contains("短语") ||
                matchType == "BROAD" || matchType == "BROADMATCH" ||
                matchType == "ABROAD" || matchType == "ABROADMATCH" ||
                matchType == "PHRASE_INTELLIGENCE" ||
                matchType.Contains("广泛"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 匹配类型转换为中文匹配类型
        /// </summary>
        /// <param name="agMatchType"></param>
        /// <returns></returns>
        public string TransMatchType_CN(string agMatchType)
        {
            // Only the four bare English names are matched exactly. Other inputs, including
            // "EXACTMATCH" or "精确", reach the default and come back as "智能短语".
            agMatchType = agMatchType.Trim().ToUpper();
            switch (agMatchType)
            {
                case "EXACT":
                    return "精确";
                case "PHRASE":
                    return "普通短语";
                case "BROAD":
                    return "广泛";
                case "PHRASE_INTELLIGENCE":
                    return "智能短语";
                default:
                    return "智能短语"; 
            }
        }
        
        /// <summary>
        /// 初始化消息码对应的值
        /// </summary>
        protected override void InitMessageMap()
        {        
            // The null guard makes the table build only once. Dictionary.Add throws
            // ArgumentException on a repeated key, so each code added below must be unique, and a
            // second call must not reach these Adds.
            if (_messageMap == null)
            {
                _messageMap = new Dictionary<string, string>();

                // Keys are the codes stored as text, so lookups must use the same digit strings,
                // such as "30301", with no padding or numeric conversion. The leading digits
                // follow the subject of the messages: 2 for account budget and settings, 3 for
                // plans, 4 for groups, 5 for creatives (53 for sublinks), 6 for keywords, 7 for
                // login and reports, 8 for account access, and 9 for system errors.
                _messageMap.Add("10000", "操作全部成功");
                _messageMap.Add("10001", "操作部分成功");
                _messageMap.Add("10002", "操作全部失败");
                _messageMap.Add("20101", "缺少必要的参数-排除ip");
                _messageMap.Add("20102", "排除ip数量太多");
                _messageMap.Add("20201", "缺少必要的参数-账户预算");
                _messageMap.Add("20206", "预算修改频率过高");
                _messageMap.Add("20207", "预算修改次数超过上限");
                _messageMap.Add("20301", "更新频率过高");
                _messageMap.Add("20302", "账户预算格式不对");
                _messageMap.Add("20501", "账户预算值小于系统的最小限制");
                _messageMap.Add("20502", "账户预算低于系统下限");
                _messageMap.Add("20601", "Appid不存在");
                _messageMap.Add("20911", "用户预算须高于推广组出价/关键词出价");
                _messageMap.Add("30101", "计划ID不存在");
                _messageMap.Add("30201", "缺少必要参数-计划名称");
                _messageMap.Add("30202", "缺少必要参数-计划id");
                _messageMap.Add("30301", "推广计划名称已存在，不允许重复");
                _messageMap.Add("30401", "推广计划名称太长");
                _messageMap.Add("30402", "推广账户的计划数量太多");
                _messageMap.Add("30501", "计划预算小于系统的最小限制");
                _messageMap.Add("30502", "计划预算大于系统的最大限制");
                _messageMap.Add("30503", "计划预算格式不对");
                _messageMap.Add("30505", "推广计划每日预算十分钟内不能连续修改");
                _messageMap.Add("30601", "计划状态值错误，pause为暂停，enable为启用");
                _messageMap.Add("30602", "输入推广地域无效，请对照推广地域表");
                _messageMap.Add("30603", "计划推广时段格式错误");
                _messageMap.Add("30604", "计划推广开始日期大于结束日期");
                _messageMap.Add("30605", "计划推广扩展类型错误");
                _messageMap.Add("30606", "计划推广开始/结束日期格式错误");
                _messageMap.Add("30607", "计划移动出价比例值错误");
                _messageMap.Add("30608", "移动出价比例值低于系统下限");
                _messageMap.Add("30609", "移动出价比例值超出系统上限");
                _messageMap.Add("30610", "移动出价比例值只能为10的整数倍");
                _messageMap.Add("30611", "移动出价比例值修改频次过高");
                _messageMap.Add("30612", "计划投放设备值不合法");
                _messageMap.Add("30613", "计划搜索位置值不合法");
                _messageMap.Add("30703", "扩展类型参数不合法");
                _messageMap.Add("30705", "扩展类型百分比错误");
                _messageMap.Add("30706", "推广扩展类型百分比为空");
                _messageMap.Add("30707", "推广扩展类型百分比超过上限");
                _messageMap.Add("30708", "推广扩展类型百分比更新频次过高");
                _messageMap.Add("30709", "高级精确匹配参数值有误");
                _messageMap.Add("30801", "计划更新数量过多");
                _messageMap.Add("30911", "计划预算须高于推广组出价/关键词出价");
                _messageMap.Add("31000", "更新计划失败");
                _messageMap.Add("31001", "计划区域失败");
                _messageMap.Add("31002", "计划服务失败");

                _messageMap.Add("40101", "组ID不存在");
                _messageMap.Add("40102", "组参数不存在或不合法");
                _messageMap.Add("40201", "缺少必要参数-广告组名称");
                _messageMap.Add("40202", "缺少必要参数-广告组默认出价");
                _messageMap.Add("40203", "缺少必要参数-广告组id");
                _messageMap.Add("40204", "组号超过系统最大限制");
                _messageMap.Add("40301", "推广组名称已存在，不允许重复");
                _messageMap.Add("40302", "否定关键词与关键词冲突");
                _messageMap.Add("40303", "否定关键词超过最大长度");
                _messageMap.Add("40401", "推广组默认价格太大，大于系统最大限制（999.99）");
                _messageMap.Add("40402", "推广组名称太长");
                _messageMap.Add("40403", "否定关键词太长，每个关键词不能超过40个字符，即20个汉字");
                _messageMap.Add("40404", "推广计划的推广组数量太多");
                _messageMap.Add("40405", "否定关键词数过多，一种匹配模式不能超过100个");
                _messageMap.Add("40406", "否定关键词包含非法字符");
                _messageMap.Add("40501", "推广组默认价格小于系统最小限制（0.3）");
                _messageMap.Add("40601", "推广组状态值错误，pause为暂停，enable为启用");
                _messageMap.Add("40911", "推广组出价须低于计划预算/用户预算");

                _messageMap.Add("50101", "创意ID不存在");
                // The same text, "缺少必要参数-广告组id", is stored under 40203, 50201 and 53205. Several
                // other texts also repeat, such as those under 50701 and 50702. A message
                // therefore does not identify its code, and only the code-to-text direction is
                // reliable.
                _messageMap.Add("50201", "缺少必要参数-广告组id");
                _messageMap.Add("50202", "缺少必要参数-创意标题");
                _messageMap.Add("50203", "缺少必要参数-创意描述");
                _messageMap.Add("50204", "缺少必要参数-创意链接url");
                _messageMap.Add("50205", "缺少必要参数-创意id");
                _messageMap.Add("50206", "缺少必要参数-创意id列表");
                _messageMap.Add("50401", "一次请求操作的创意太多（1000）");
                _messageMap.Add("50402", "创意描述过长");
                _messageMap.Add("50403", "创意标题长度过长");
                _messageMap.Add("50404", "创意链接url过长");
                _messageMap.Add("50405", "创意显示url过长");
                _messageMap.Add("50406", "推广组的创意数量太多");
                _messageMap.Add("50601", "创意显示url与注册登记的url主域不符");
                _messageMap.Add("50602", "创意链接url与注册登记的url主域不符");
                _messageMap.Add("50603", "创意链接url中的文件后缀不合法");
                _messageMap.Add("50604", "创意显示URL不符合格式要求或与客户注册允许提交的url不一致");
                _messageMap.Add("50605", "创意链接URL不符合格式要求");
                _messageMap.Add("50606", "创意中包含非法字符");
                _messageMap.Add("50607", "创意中包含商标");
                _messageMap.Add("50608", "创意中包含竞品词");
                _messageMap.Add("50609", "创意中包含黑名单词");
                _messageMap.Add("50610", "创意状态值错误，pause为暂停，enable为启用");
                _messageMap.Add("50701", "创意日期不正确");
                _messageMap.Add("50702", "创意日期不正确");
                // This text refers to code 50604 by number, so the two entries need editing
                // together if either rule changes.
                _messageMap.Add("50901", "创意显示url符合50604规则，但是出现如下情况abc.com/【360官方认证】");
                _messageMap.Add("50902", "移动目标网址格式错误");
                _messageMap.Add("50903", "缺少必要参数-创意移动目标网址");
                _messageMap.Add("50904", "移动目标网址为空");
                _messageMap.Add("50905", "移动显示网址格式错误");
                _messageMap.Add("50906", "移动显示网址域名与注册域名不符");
                _messageMap.Add("50907", "移动目标网址域名与注册域名不符");
                _messageMap.Add("50908", "移动链接url中的文件后缀不合法 ");
                _messageMap.Add("50909", "移动显示网址不合法");
                _messageMap.Add("50910", "移动链接网址不合法");
                _messageMap.Add("50911", "缺少必要参数-创意移动显示链接");
                _messageMap.Add("50912", "移动显示网址为空");
                _messageMap.Add("51008", "创意标题通配符过多");
                _messageMap.Add("51009", "创意标题通配符无效");
                _messageMap.Add("51010", "创意描述通配符过多");
                _messageMap.Add("51011", "创意描述通配符无效");

                _messageMap.Add("53101", "sublinks参数不存在或不合法");
                _messageMap.Add("53102", "子链不存在");
                _messageMap.Add("53201", "缺少必要参数-子链文本");
                _messageMap.Add("53202", "缺少必要参数-子链链接");
                _messageMap.Add("53203", "缺少必要参数-子链id");
                _messageMap.Add("53204", "缺少必要参数-子链id列表");
                _messageMap.Add("53205", "缺少必要参数-广告组id");
                _messageMap.Add("53401", "一次请求操作的子链太多（1000）");
                _messageMap.Add("53402", "子链文本太长（14）");
                _messageMap.Add("53403", "子链link过长（1024）");
                _messageMap.Add("53404", "推广组下的子链数量太多（8）");
                _messageMap.Add("53501", "子链文本长度太短（8）");
                _messageMap.Add("53601", "子链link与注册登记的url主域不符");
                _messageMap.Add("53602", "子链link中的文件后缀不合法");
                _messageMap.Add("53603", "子链文本中包含非法字符");
                _messageMap.Add("53604", "子链文本中包含商标");
                _messageMap.Add("53605", "子链文本中包含竞品词");
                _messageMap.Add("53606", "子链文本中包含黑名单词");
                _messageMap.Add("53607", "子链status值错误，pause为暂停，enable为启用");
                _messageMap.Add("53608", "子链文本重名");
                _messageMap.Add("53609", "子链图片有误");

                _messageMap.Add("60101", "关键词不存在");
                _messageMap.Add("60201", "组ID不存在");
                _messageMap.Add("60202", "缺少必要参数-关键词id");
                _messageMap.Add("60203", "缺少必要参数-关键词id列表");
                _messageMap.Add("60304", "关键词已存在，推广组内不能重复添加关键词");
                _messageMap.Add("60401", "一次请求操作的关键词太多（1000）");
                _messageMap.Add("60402", "一次请求的结果数太多");
                _messageMap.Add("60403", "关键词出价太大，大于系统最大限制（999.99）");
                _messageMap.Add("60404", "关键词价格太大，大于推广计划的预算或者账户的每日预算");
                _messageMap.Add("60405", "添加关键词数超过上限（5000）");
                _messageMap.Add("60406", "关键词太长，每个关键词不能超过40个字符，即20个汉字");
                _messageMap.Add("60407", "关键词链接url过长");
                _messageMap.Add("60501", "关键词出价小于系统最小限制（0.3）");
                _messageMap.Add("60502", "关键词出价低于要求的最低起价");
                _messageMap.Add("60503", "关键词价格高于预算");
                _messageMap.Add("60601", "关键词状态值错误，pause为暂停，enable为启用");
                _messageMap.Add("60602", "关键词链接url与注册登记的url主域不符");
                _messageMap.Add("60603", "关键词链接URL中的文件后缀不合法");
                _messageMap.Add("60604", "关键词链接URL不符合格式要求");
                _messageMap.Add("60605", "匹配模式错误，phrase为短语，exact为精确，broad为广泛");
                _messageMap.Add("60606", "关键词中包含非法字符");
                _messageMap.Add("60607", "关键词中包含商标");
                _messageMap.Add("60608", "关键词中包含竞品词");
                _messageMap.Add("60609", "关键词中包含黑名单词");
                _messageMap.Add("60701", "关键词日期不正确");
                _messageMap.Add("60702", "关键词日期不正确");
                _messageMap.Add("60911", "关键词出价须低于计划预算/用户预算");

                _messageMap.Add("70001", "登录次数太多");
                _messageMap.Add("70002", "登录失败，账户名密码错误或者账户被锁");
                _messageMap.Add("70003", "报表查询级别有误");
                _messageMap.Add("70101", "报表查询时间超上限");
                _messageMap.Add("70102", "报表查询时间为空");
                _messageMap.Add("70103", "报表查询级别有误");
                _messageMap.Add("70104", "报表查询id为空");
                _messageMap.Add("70105", "报表查询地域为空");
                _messageMap.Add("70106", "报表查询分页参数有误");
                _messageMap.Add("70107", "报表开始日期大于结束日期");
                _messageMap.Add("70108", "结束日期有误");

                _messageMap.Add("80101", "广告账户不存在");
                _messageMap.Add("80102", "access Token不合法");
                _messageMap.Add("80103", "api key不合法");
                _messageMap.Add("80201", "激活失败");
                _messageMap.Add("80202", "激活码失效");
                _messageMap.Add("80203", "地区错误");
                _messageMap.Add("80401", "拉取物料次数超过最大限度每天50次");
                _messageMap.Add("80402", "请求太过频繁，等待30s后重试");

                _messageMap.Add("90001", "未知服务器错误，如果遇到此错误且稳定复现，请保留请求包向官方反馈");
                _messageMap.Add("90002", "系统繁忙");
                _messageMap.Add("90003", "No permission to access user data");
                _messageMap.Add("90004", "No permission to access data for this referer");
                _messageMap.Add("90005", "数据库错误");
                _messageMap.Add("90006", "Invalid/Used call_id parameter");
                _messageMap.Add("90007", "Incorrect signature");
                _messageMap.Add("90008", "Too many parameters");
                _messageMap.Add("90009", "Unsupported signature method");
                _messageMap.Add("90010", "Invalid user info field");
                _messageMap.Add("90011", "Invalid user id");
                _messageMap.Add("90012", "请求时间戳错误");
                _messageMap.Add("90101", "未知请求，请查看是否调用了错误的方法");
                _messageMap.Add("90103", "任务失败");
                _messageMap.Add("90201", "参数错误");
                _messageMap.Add("90202", "ID为空");
                _messageMap.Add("90203", "一次请求操作的对象太多");
                _messageMap.Add("90204", "用户名重复");
                _messageMap.Add("90301", "请求来源IP非法（IP被封禁）");
                _messageMap.Add("90401", "配额不足");
                _messageMap.Add("90601", "HTTP GET/POST方法选择错误");

                // Six-digit codes follow, with 180015 and 30615 added last. The order of the Add
                // calls has no effect on lookup; only key uniqueness matters.
                _messageMap.Add("200100", "参数值缺失、非法");
                _messageMap.Add("200101", "一次请求中组id数目超过限制");
                _messageMap.Add("200102", "组id重复");
                _messageMap.Add("200103", "一次请求中 sublink 数目超过限制");
                _messageMap.Add("200104", "请求中的 sublink 不应当为空");
                _messageMap.Add("200105", "一次请求中 image 数目超过限制");
                _messageMap.Add("200106", "请求中的 image 不应当为空");
                _messageMap.Add("200107", "一次请求中 phone 数目超过限制");
                _messageMap.Add("200108", "请求中的 phone 不应当为空");
                _messageMap.Add("200109", "id 重复");
                _messageMap.Add("200110", "phone格式错误");
                _messageMap.Add("180015", "比翼数量超过系统限制");
                _messageMap.Add("30615", "计划投放时段不能为空");
            }
        }

        /// <summary>
        /// 初始化关键词状态
        /// </summary>
        protected override void InitKeywordStatusMap()
        {
            // The keys are the 360 status codes used by GetAGStatus, stored as strings, and cover
            // 31, 32, 33 and 35. As with the message table, the null guard stops a second call
            // from hitting duplicate-key exceptions.
            if (_keywordStatusMap == null)
            {
                _keywordStatusMap = new Dictionary<string, string>();
                _keywordStatusMap.Add("35", "正常");
                _keywordStatusMap.Add("32", "暂停");
                _keywordStatusMap.Add("33", "待审核");
                _keywordStatusMap.Add("31", "审核不通过");

            }
        }

        /// <summary>
        /// 初始化创意状态
        /// </summary>
        protected override void InitCreativeStatusMap()
        {
            // This holds the same four codes and texts as the keyword table, but in a separately
            // created dictionary, so changing one table leaves the other untouched.
            if (_creativeStatusMap == null)
            {
                _creativeStatusMap = new Dictionary<string, string>();

                _creativeStatusMap.Add("35", "正常");
                _creativeStatusMap.Add("32", "暂停");
                _creativeStatusMap.Add("33", "待审核");
                _creativeStatusMap.Add("31", "审核不通过");
            }
        }
    }
}
