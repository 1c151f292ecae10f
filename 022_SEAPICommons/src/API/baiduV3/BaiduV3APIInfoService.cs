/*
 * Translates between Baidu V3 API values and this program's own status codes, match-type codes and
 * Chinese display text. GetAGStatus folds the API's numeric statuses into a small internal set (0,
 * 1, 2 and 4 through 7, or -1 for unknown). The status maps below show these API statuses as plan
 * 21–25, unit 31–33, keyword 40–50 and creative 51–57. TransAGStatus turns an internal code into
 * text, and GetSEStatus turns it back into one representative API status. Match types move the
 * same way: GetSEMatchType and CheckMatchType recognise the same spellings, and GetAGMatchType and
 * TransMatchType_CN produce text from them. The overridden map initializers fill dictionaries
 * inherited from common.BaseService only while they are still null, and the quality-reason getters
 * call their initializer before handing the map to the inherited GetStatus.
 */
using System;
using System.Collections.Generic;

using log4net;

namespace SEAPICommons.API.baiduV3
{
    /// <summary>
    /// BaiduV3进行时服务类。
    /// </summary>
    public class BaiduV3APIInfoService:common.BaseService,common.IAPIInfoService
    {
        /// <summary>
        /// BaiduV3进行时服务类构造函数。
        /// </summary>
        public BaiduV3APIInfoService()
        {
        }

        /// <summary>
        /// 获取错误位置。
        /// </summary>
        /// <param name="position">错误消息。</param>
        /// <returns>错误行数。</returns>
        public int GetFailurePosition(string position)
        {
            // Starts at -1 so that a message with no bracketed part reports no position.
            int positionIndex = -1;
            // The position is taken from the text between the first '[' and the first ']'. For
            // example, "items[3] invalid" gives indexL 5 and indexR 7, so the substring is "3" and
            // the result is 3.
            int indexL = position.IndexOf('[');
            // A message with no '[' returns -1 before any ']' search is made.
            if (indexL == -1) return -1;

            int indexR = position.IndexOf(']');
            // A '[' with no ']' anywhere in the message also returns -1.
            if (indexR == -1) return -1;

            // The length passed to Substring is indexR - indexL - 1, which drops both brackets. If
            // the text inside is not an integer, int.TryParse writes 0 to positionIndex, so
            // "[abc]" and "[]" return 0 rather than -1.
            int.TryParse(position.Substring(indexL + 1, indexR - indexL - 1), out positionIndex);

            return positionIndex;
        }

        /// <summary>
        /// 获取账户状态对应的状态码。
        /// </summary>
        /// <param name="status">通过百度V3进行时接口获取到的账户状态。</param>
        /// <returns>转换过的状态代码</returns>
        public int GetAGStatus(int status)
        {
            // Collapses the API's per-object status codes into the internal codes that
            // TransAGStatus and GetSEStatus read. Codes for plans, units, keywords and creatives
            // come into the same switch. Where two objects share a meaning, they share one result;
            // for example, paused plan 23 and paused creative 52 both give 4.
            switch (status)
            {
                // The effective states return 0: plan 21, unit 31, keyword 40 (effective with
                // mobile URL under review), keyword 41 and creative 51.
                case 21:
                case 31:
                case 40:
                case 41:
                case 51:
                    return 0;
                // Keyword 44 (search-invalid) is the only input that yields 2.
                case 44:
                    return 2;
                // Keyword 46 and creative 55 both mean "under review" and share code 1.
                // GetSEStatus sends code 1 back as 55, so a keyword that was 46 comes back as the
                // creative value 55.
                case 46:
                case 55:
                    return 1;
                // The pause-related states of every object type return 4: plan 22 and 23, unit 32
                // and 33, keyword 42 and creative 52.
                case 22:
                case 23:
                case 32:
                case 33:
                case 42:
                case 52:
                    return 4;
                // Budget-short, unsuitable, pending-activation and low-volume states also return
                // 0. After this step they cannot be told apart from an effective status. For
                // example, plan 24 yields 0, and GetSEStatus(0) then yields 41.
                case 24:
                case 25:
                case 43:
                case 45:
                case 47:
                case 53:
                case 54:
                    return 0;
                // Keyword 48, 49 and 50 are the only statuses that keep their own internal codes,
                // 5, 6 and 7.
                case 48:
                    return 5;
                case 49:
                    return 6;
                case 50:
                    return 7;
                // Any code not listed yields -1, including creative statuses 56 and 57, which do
                // have text in the creative status map. TransAGStatus then gives "未知", and
                // GetSEStatus maps -1 to 55.
                default:
                    return -1;
            }
        }

        /// <summary>
        /// 物料状态转中文。
        /// </summary>
        /// <param name="status">物料状态。</param>
        /// <returns>物料状态中文。</returns>
        public string TransAGStatus(int status)
        {
            // Reads the codes produced by GetAGStatus. GetAGStatus never produces 3, so 3, like
            // -1, falls to the default text.
            switch (status)
            {
                // Codes 0 through 7 give the same wording as the matching keyword statuses in the
                // keyword status map. For example, code 5 gives "部分无效", which is the text of
                // keyword 48.
                case 0:
                    return "有效";
                case 2:
                    return "搜索无效";
                case 1:
                    return "审核中";
                case 4:
                    return "暂停推广";
                case 5:
                    return "部分无效";
                case 6:
                    return "计算机搜索无效";
                case 7:
                    return "移动搜索无效";
                default:
                    return "未知";
            }
        }

        /// <summary>
        /// 获取搜索状态代码。
        /// </summary>
        /// <param name="agStatus">物料状态。</param>
        /// <returns>转换后的物料状态。</returns>
        public int GetSEStatus(int agStatus)
        { 
            // Maps an internal code back to one representative API status, so a round trip keeps
            // only some inputs. For example, 44→2→44 and 48→5→48, but 21→0→41, 32→4→42 and
            // 46→1→55.
            switch (agStatus)
            {
                // Every status that GetAGStatus folds into 0 comes back as keyword 41, whether it
                // began as a plan, unit, keyword or creative status.
                case 0:
                    return 41;
                case 2: 
                    return 44;
                case 1:
                    return 55;
                case 4:
                    return 42;
                case 5:
                    return 48;
                case 6:
                    return 49;
                case 7:
                    return 50;
                // -1, the unknown result of GetAGStatus, is treated as under review (55). Any
                // other unlisted code, such as 3, falls to 41 instead.
                case -1:
                    return 55;
                default:
                    return 41;
            }
        }

        /// <summary>
        /// 获取数物料匹配方式文本。
        /// </summary>
        /// <param name="seMatchType">搜索物料匹配方式。</param>
        /// <param name="phraseType">短语匹配方式。</param>
        /// <returns>物料匹配方式文本。</returns>
        public string GetAGMatchType(int seMatchType,int phraseType)
        { 
            // Turns a numeric match type and phrase subtype back into text that GetSEMatchType
            // accepts. For example, GetSEMatchType(GetAGMatchType(2, 3)) returns 2 with phraseType
            // 3.
            switch (seMatchType)
            {
                // Exact match (1) ignores phraseType.
                case 1:
                    return "EXACT";
                case 2:
                    // Every inner case returns, so control never falls into case 3. A phraseType
                    // outside 1–3 gives "PHRASE-1"; this includes the -1 that GetSEMatchType sets
                    // for non-phrase types.
                    switch (phraseType)
                    {
                        case 1:
                            return "PHRASE-1";
                        case 2:
                            return "PHRASE-2";
                        case 3:
                            return "PHRASE-3";
                        default:
                            return "PHRASE-1";

                    }
                // Broad match (3) ignores phraseType, just as exact match does.
                case 3:
                    return "BROAD";
            }
            // Match types other than 1, 2 and 3 are reported as EXACT, the same default that
            // GetSEMatchType uses for unknown text.
            return "EXACT";
        }

        /// <summary>
        /// 获取搜索物料匹配方式。
        /// </summary>
        /// <param name="agMatchType">数物料匹配方式文本。</param>
        /// <param name="phraseType">短语匹配方式。</param>
        /// <returns>搜索物料匹配方式。</returns>
        public int GetSEMatchType(string agMatchType, out int phraseType)
        {
            // phraseType is set to -1 before any test, so the out parameter has a value on every
            // return path. Only the phrase branches overwrite it.
            phraseType = -1;

            if (!string.IsNullOrEmpty(agMatchType))
            {
                // Trim and ToUpper make the English spellings insensitive to case and surrounding
                // spaces; for example, " broadmatch " matches BROADMATCH. The Chinese spellings
                // are unchanged by ToUpper, so they must match exactly once trimmed.
                agMatchType=agMatchType.Trim().ToUpper();

                // Comparisons are exact string equality after normalisation, so a partial word
                // such as "EXAC" is not recognised.
                if (agMatchType == "EXACT"
                    || agMatchType == "EXACTMATCH"
                    || agMatchType == "精确"
                    || agMatchType == "精确匹配")
                {
                    return 1;
                }
                else if (agMatchType == "ABROAD"
                        || agMatchType == "ABROADMATCH"
                        || agMatchType == "BROAD"
                        || agMatchType == "BROADMATCH"
                        || agMatchType == "广泛"
                        || agMatchType == "广泛匹配"
                        || agMatchType == "智能匹配")
                {
                    // Broad spellings, including ABROAD and 智能匹配, give 3. 智能匹配-核心词 is a different
                    // string and is handled by the phrase-subtype-3 branch, not here.
                    return 3;
                }
                else if (agMatchType == "PHRASE"
                        || agMatchType == "PHRASEMATCH"
                        || agMatchType == "短语"
                        || agMatchType == "短语匹配")
                {
                    // Plain phrase spellings carry no subtype and default to subtype 1, the same
                    // result as PHRASE-1.
                    phraseType = 1;
                    return 2;
                }
                else if (agMatchType == "PHRASE-1"
                        || agMatchType == "短语-同义包含"
                        || agMatchType == "SYNONYMS_INCLUDE")
                {
                    // PHRASE-1 is the form that GetAGMatchType produces for subtype 1 and also for
                    // any out-of-range subtype.
                    phraseType = 1;
                    return 2;
                }
                else if (agMatchType == "PHRASE-2"
                        || agMatchType == "短语-精确包含"
                        || agMatchType == "EXACT_INCLUDE")
                {
                    // For example, "exact_include" becomes EXACT_INCLUDE and yields 2 with
                    // phraseType 2, the pair that GetAGMatchType renders as PHRASE-2.
                    phraseType = 2;
                    return 2;
                }
                else if (agMatchType == "PHRASE-3"
                        || agMatchType == "短语-核心包含"
                        || agMatchType == "智能匹配-核心词"
                        || agMatchType == "CORE_INCLUDE")
                {
                    // PHRASE-3 and CORE_INCLUDE, along with the two Chinese spellings, give phrase
                    // subtype 3.
                    phraseType = 3;
                    return 2;
                }
 
            }

            // Null, empty and unrecognised text all fall through to exact match 1 with phraseType
            // -1. CheckMatchType accepts exactly the spellings tested above, so calling it first
            // tells a real EXACT from this fallback. Any spelling added here must also be added
            // there to keep the two in step.
            return 1;
        }

        /// <summary>
        /// 校验关键词匹配方式。
        /// </summary>
        /// <param name="matchType">关键词匹配方式。</param>
        /// <returns>true--合法，false--不合法。</returns>
        public bool CheckMatchType(string matchType)
        {
            // Null or empty input skips straight to false, whereas GetSEMatchType treats the same
            // input as exact.
            if (!string.IsNullOrEmpty(matchType))
            {
                // Uses the same Trim and ToUpper normalisation as GetSEMatchType, so the two agree
                // on which inputs are valid.
                matchType = matchType.Trim().ToUpper();
                if (matchType == "EXACT"
                    || matchType == "EXACTMATCH"
                    || matchType == "精确"
                    || matchType == "精确匹配"
                    || matchType == "PHRASE"
                    || matchType == "PHRASEMATCH"
                    || matchType == "短语"
                    || matchType == "短语匹配"
                    || matchType == "SYNONYMS_INCLUDE"
                    || matchType == "PHRASE-1"
                    || matchType == "EXACT_INCLUDE"
                    || matchType == "PHRASE-2"
                    || matchType == "CORE_INCLUDE"
                    || matchType == "PHRASE-3"
                    || matchType == "短语-同义包含"
                    || matchType == "短语-精确包含"
                    || matchType == "短语-核心包含"
                    || matchType == "智能匹配-核心词"
                    || matchType == "ABROAD"
                    || matchType == "ABROADMATCH"
                    || matchType == "BROAD"
                    || matchType == "BROADMATCH"
                    || matchType == "广泛"
                    || matchType == "广泛匹配"
                    || matchType == "智能匹配")
                {
                    // The accepted set is the same 25 spellings that GetSEMatchType maps to 1, 2
                    // or 3.
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 数物料匹配方式转换为中文。
        /// </summary>
        /// <param name="agMatchType">数物料匹配方式。</param>
        /// <returns>物料匹配方式中文。</returns>
        public string TransMatchType_CN(string agMatchType)
        {
            // Null or empty input goes straight to the default text.
            if (!string.IsNullOrEmpty(agMatchType))
            {
                agMatchType = agMatchType.Trim().ToUpper();
                // Translates only these English values: the ones GetAGMatchType produces, plus
                // PHRASE, SYNONYMS_INCLUDE, EXACT_INCLUDE and CORE_INCLUDE. Chinese input and
                // variants such as EXACTMATCH, BROADMATCH or ABROAD have no case here.
                switch (agMatchType)
                {
                    case "EXACT":
                        return "精确";
                    case "PHRASE":
                    case "SYNONYMS_INCLUDE":
                    case "PHRASE-1":
                        return "短语匹配";
                    // The PHRASE-2 group yields the same text as the PHRASE-1 group. That text
                    // reads back through GetSEMatchType as subtype 1, so subtype 2 is not kept in
                    // the Chinese form.
                    case "PHRASE-2":
                    case "EXACT_INCLUDE":
                        return "短语匹配";
                    case "PHRASE-3":
                    case "CORE_INCLUDE":
                        return "智能匹配-核心词";
                    // BROAD yields 智能匹配, which GetSEMatchType reads back as broad 3. PHRASE-3
                    // yields 智能匹配-核心词, which it reads back as phrase subtype 3.
                    case "BROAD":
                        return "智能匹配";
                }

            }

            // Null, empty and any unlisted value give 精确, which GetSEMatchType reads back as exact
            // 1.
            return "精确";
        }

        #region 初始化消息Map。
        /// <summary>
        /// 初始化消息Map。
        /// </summary>
        protected override void InitMessageMap()
        {
            // The null check lets the fill run only while the map is unset. Dictionary.Add throws
            // ArgumentException on a repeated key, so filling twice would fail, and so would
            // adding an entry whose code is already present.
            if (_messageMap == null)
            {
                // Keys are the API's error codes held as strings, and values are the message text.
                // A Dictionary lookup matches only the exact key string.
                _messageMap = new Dictionary<string, string>();

                //通用错误码
                _messageMap.Add("800", "系统错误");
                // Several codes share one message, for example 8102 and 8103, or 8601, 8602, 8604,
                // 8605 and 8606. Each code still needs its own key.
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
                _messageMap.Add("8601", "未知服务器错误，稍后再试");
                _messageMap.Add("8602", "未知服务器错误，稍后再试");
                _messageMap.Add("8603", "请求头信息不合法");
                _messageMap.Add("8604", "未知服务器错误，稍后再试");
                _messageMap.Add("8605", "未知服务器错误，稍后再试");
                _messageMap.Add("8606", "未知服务器错误，稍后再试");
                _messageMap.Add("8607", "请求的SOAP信息不合法");
                _messageMap.Add("8611", "请求超时，请稍后再试");

                //inside框架相关错误码
                _messageMap.Add("9012", "没有操作该用户的权限");
                _messageMap.Add("9013", "系统错误");
                // Seven-digit codes such as 9013001 are separate keys from 9013, so a lookup of
                // 9013001 does not fall back to the shorter code.
                _messageMap.Add("9013001", "后端服务异常");
                _messageMap.Add("9013002", "后端服务超时");
                _messageMap.Add("9013003", "后端业务错误");
                _messageMap.Add("9014", "请求的对象为空");
                _messageMap.Add("9015", "请求的对象中包含空元素");
                _messageMap.Add("9016", "该用户为未签约用户");
                _messageMap.Add("9019", "请求的数据容量超过系统上限");

                //core相关错误码
                _messageMap.Add("90111", "计划ID不存在");
                _messageMap.Add("90112", "单元ID不存在");
                _messageMap.Add("90113", "关键词ID不存在");
                _messageMap.Add("90114", "创意ID不存在");
                _messageMap.Add("90115", "计划不存在");
                _messageMap.Add("90116", "单元不存在");
                _messageMap.Add("90117", "关键词不存在");
                _messageMap.Add("90118", "创意不存在");
                _messageMap.Add("90121", "没有操作计划的权限");
                _messageMap.Add("90122", "没有操作单元的权限");
                _messageMap.Add("90123", "没有操作关键词的权限");
                _messageMap.Add("90124", "没有操作创意的权限");
                _messageMap.Add("90125", "因数据量过大，操作未完全成功，请重试");
                _messageMap.Add("90126", "该请求中有重复的物料ID，系统会以多个重复ID中的最后一个ID操作为准。");
                _messageMap.Add("90127", "操作部分失败");
                _messageMap.Add("90128", "SublinkId不存在");
                _messageMap.Add("90129", "mobileSublink Id 不存在");
                // Codes from different areas are interleaved by number, for example 901111 here
                // and 901155 in the plan group. Search the whole map for a code before adding it,
                // not just its group.
                _messageMap.Add("901111", "获取账户财务信息时输入type值有误,1为凤巢，2为网盟");
                _messageMap.Add("901121", "获取有变化的物料时输入Type值非法");
                _messageMap.Add("901122", "开始时间为空");
                _messageMap.Add("901123", "开始时间晚于结束时间");
                _messageMap.Add("901124", "开始时间不能为三个月之前的时间");
                _messageMap.Add("901125", "获取的变化关键词数量超过最大限制20000");
                _messageMap.Add("901126", "获取的变化创意数量超过最大限制20000");
                _messageMap.Add("901127", "获取的变化单元数量超过最大限制20000");
                _messageMap.Add("901128", "startTime早于上个月1号");
                _messageMap.Add("901131", "没有权限设置账户IP排除");
                _messageMap.Add("901132", "账户IP排除数组中包含空值");
                _messageMap.Add("901133", "账户IP排除数量超过最大限制30个");
                _messageMap.Add("901134", "账户IP排除的输入值有误");
                _messageMap.Add("901135", "账户IP排除的系统返回值超过33，请重试");
                _messageMap.Add("901136", "账户高级IP的排除数量超过最大限制3个");
                _messageMap.Add("901141", "没有权限设置账户的投放地域");
                _messageMap.Add("901142", "账户投放地域输入值有误");
                _messageMap.Add("901151", "没有权限设置账户预算");
                _messageMap.Add("901152", "账户预算不能低于50元");
                _messageMap.Add("901153", "账户预算不能高于1,000,000");
                _messageMap.Add("901154", "设置账户预算次数超过限制");
                _messageMap.Add("901161", "错误的压缩格式");
                _messageMap.Add("901162", "该用户的上一个请求仍在处理中");
                _messageMap.Add("901163", "文件ID不存在");
                _messageMap.Add("901164", "文件生成错误，请稍后再试");
                _messageMap.Add("901165", "文件仍在处理中");
                _messageMap.Add("901166", "campaignSelectedColumn的输入参数不完整");
                _messageMap.Add("901167", "adgroupSelectedColumn的输入参数不完整");
                _messageMap.Add("901168", "keywordSelectedColumn的输入参数不完整");
                _messageMap.Add("901169", "creativeSelectedColumn的输入参数不完整");
                _messageMap.Add("901170", "selectedRow输入值有误");
                _messageMap.Add("901171", "campaignSelectedColumn输入值有误");
                _messageMap.Add("901172", "adgroupSelectedColumn输入值有误");
                _messageMap.Add("901173", "keywordSelectedColumn输入值有误");
                _messageMap.Add("901174", "creativeSelectedColumn输入值有误");
                _messageMap.Add("901175", "请输入temp值");
                _messageMap.Add("901176", "NewCreativeType输入值不合法");
                _messageMap.Add("901177", "Type输入值不合法");
                _messageMap.Add("901178", "changedNewCreativeScales输入值不合法");
                _messageMap.Add("901179", "operator 输入值不合法");
                _messageMap.Add("901180", "NewCreativeLevel输入值不合法");
                // Not in numeric order: 901673 and 901183 sit among the 9011xx entries, and 901673
                // is not in the keyword group near 901672.
                _messageMap.Add("901673", "includePhraseType输入值非法");
                _messageMap.Add("901183", "extended 输入值非法");
                _messageMap.Add("9011519", "Request field输入值非法");
                _messageMap.Add("9011379", "不存在有效的计算机计划id");
                

                //推广计划相关错误码
                _messageMap.Add("901201", "计划名称不能为空");
                _messageMap.Add("901202", "推广计划名称最长为15个汉字或30个英文");
                _messageMap.Add("901203", "计划名称已存在");
                _messageMap.Add("901204", "推广计划数量不能超过100个");
                _messageMap.Add("901205", "无权限设置计划名称");
                _messageMap.Add("901211", "未输入“是否参加网盟”");
                _messageMap.Add("901212", "已参加网盟，但未输入“网盟出价”");
                _messageMap.Add("901213", "网盟价格不在合法范围(0,999.99]");
                _messageMap.Add("901221", "无权限暂停计划");
                _messageMap.Add("901231", "无权限设置计划预算");
                _messageMap.Add("901232", "计划预算不能低于50元");
                _messageMap.Add("901233", "计划日预算不能高于1000000.0元");
                // 901155 and 901156 belong to the general 9011xx series but are listed here beside
                // the plan budget codes. Where an entry is placed has no effect on lookup.
                _messageMap.Add("901155", "计划周预算不能低于388元");
                _messageMap.Add("901156", "计划周预算不能高于10000000元");
                _messageMap.Add("901235", "设置计划预算次数超过限制");
                _messageMap.Add("901241", "无权限设置计划投放地域");
                _messageMap.Add("901242", "该地域设置只能由管理员操作");
                _messageMap.Add("901243", "计划的投放地域输入值有误");
                _messageMap.Add("901250", "无权限设置计划的否定/精确否定关键词");
                _messageMap.Add("901251", "计划的否定关键词数量最多200个");
                _messageMap.Add("901252", "计划的精确否定关键词数量最多200个");
                _messageMap.Add("901253", "计划的否定关键词字面最长为20个汉字或40个英文");
                _messageMap.Add("901254", "计划的精确否定关键词字面最长为20个汉字或40个英文");
                _messageMap.Add("901255", "计划的否定关键词之间存在相同字面冲突");
                _messageMap.Add("901256", "计划的精确否定关键词之间存在相同字面冲突");
                _messageMap.Add("901257", "计划否定关键词与现有广泛或短语关键词冲突");
                _messageMap.Add("901258", "计划精确否定关键词与现有广泛或短语关键词冲突");
                _messageMap.Add("901259", "计划否定关键词与精确否定关键词冲突");
                _messageMap.Add("901260", "计划否定关键词包含空字符");
                _messageMap.Add("901261", "计划精确否定关键词包含空字符");
                _messageMap.Add("901262", "计划否定关键词含有特殊字符");
                _messageMap.Add("901265", "计划精确否定关键词含有特殊字符");
                _messageMap.Add("901271", "无权限设置计划IP排除");
                _messageMap.Add("901272", "计划的IP排除数组中包含空值");
                _messageMap.Add("901273", "计划的IP排除输入值有误");
                _messageMap.Add("901274", "计划IP排除数量最多20个");
                _messageMap.Add("901275", "系统返回的计划IP排除数量超过20个，请重试");
                _messageMap.Add("901278", "计划否定词数量超出限制");
                _messageMap.Add("901281", "设置创意展现方式时，输入参数有误");
                _messageMap.Add("901284", "计划精确否定词数量超出限制");
                _messageMap.Add("901291", "无权限设置计划推广时段");
                _messageMap.Add("901292", "设置计划推广时段时，输入时段不合法或结束时间早于起始时间");
                _messageMap.Add("901294", "设置计划推广时段的输入格式必须为数字");
                _messageMap.Add("901295", "计划推广时段的起始时间必须早于结束时间");
                _messageMap.Add("901301", "无权限删除推广计划");
                _messageMap.Add("901303", "device输入值有误");
                _messageMap.Add("901305", "priceRatio输入值有误");
                _messageMap.Add("901306", "不能修改rmktStatus或者rmktPriceRatio字段");



                //推广单元相关错误码
                _messageMap.Add("901401", "获取单元信息时输入type值有误");
                // Unit codes use the 9014xx range. 901414 limits units per plan, while 901671 in
                // the keyword group limits keywords per unit.
                _messageMap.Add("901411", "推广单元名已存在");
                _messageMap.Add("901412", "推广单元名为空");
                _messageMap.Add("901413", "推广单元名称最长为15个汉字或30个英文");
                _messageMap.Add("901414", "1个推广计划下的推广单元不能超过1000个");
                _messageMap.Add("901421", "推广单元出价必须大于0");
                _messageMap.Add("901422", "推广单元出价不能大于999.99");
                _messageMap.Add("901425", "单元出价不能为空");
                _messageMap.Add("901431", "没有权限暂停/启用推广单元");
                _messageMap.Add("901440", "无权限设置单元否定/精确否定关键词");
                _messageMap.Add("901441", "推广单元否定关键词数量不超过200个");
                _messageMap.Add("901442", "推广单元精确否定关键词数量不超过200个");
                _messageMap.Add("901443", "推广单元否定关键词字面最长为20个汉字或40个英文");
                _messageMap.Add("901444", "推广单元精确否定关键词字面最长为20个汉字或40个英文");
                _messageMap.Add("901447", "单元的否定关键词与现有的广泛或短语模式的关键词冲突");
                _messageMap.Add("901448", "单元精确否定关键词与现有的广泛或短语模式的关键词冲突");
                _messageMap.Add("901449", "单元否定关键词与精确否定关键词冲突");
                _messageMap.Add("901450", "单元否定关键词包含空字符");
                _messageMap.Add("901451", "单元精确否定关键词包含空字符");
                _messageMap.Add("901452", "单元否定关键词含有特殊字符");
                _messageMap.Add("901455", "单元精确否定关键词含有特殊字符");
                _messageMap.Add("901461", "无权限修改单元名称");
                _messageMap.Add("901464", "单元否定词数量超出限制");
                _messageMap.Add("901469", "单元精确否定词数量超出限制");
                _messageMap.Add("901471", "无权限删除单元");
                _messageMap.Add("901472", "精确，短语，广泛三种出价系数必须同时输入或同时不输");
                _messageMap.Add("901473", "精确出价系数错误");
                _messageMap.Add("901474", "短语出价系数错误");
                _messageMap.Add("901475", "广泛出价系数错误");
                _messageMap.Add("901476", "分匹配出价状态错误");
                _messageMap.Add("901477", "第一次开启分匹配模式时必须提交全部信息");
                _messageMap.Add("901478", "出价比例范围错误(精确>=短语>=广泛)");
                _messageMap.Add("901479", "分匹配模式出价状态为空（如果设置分匹配信息，则状态字段不能为空）");
                _messageMap.Add("901481", "不支持单元移动出价比设置");
                _messageMap.Add("901482", "单元移动出价比不合法");


                //推广关键词相关错误码
                _messageMap.Add("901601", "获取关键词ID时输入getTemp值错误");
                _messageMap.Add("901611", "获取关键词信息type值错误");
                _messageMap.Add("901612", "获取关键词信息时输入getTemp值错误");
                _messageMap.Add("901613", "获取关键词状态type值错误");
                _messageMap.Add("901614", "获取关键词质量度type值错误");
                _messageMap.Add("901631", "关键词重复");
                _messageMap.Add("901632", "关键词不能包含换行符");
                _messageMap.Add("901633", "关键词不能为空字符");
                _messageMap.Add("901634", "关键词最长为20个汉字或40个英文字符");
                _messageMap.Add("901635", "关键词与已有的关键词冲突");
                _messageMap.Add("901636", "关键词与已有的否定/精确否定关键词冲突");
                _messageMap.Add("901637", "关键词中含有特殊字符");
                _messageMap.Add("901638", "关键词触犯黑名单规则");
                _messageMap.Add("901639", "关键词触犯注册商标规则");
                _messageMap.Add("901640", "关键词含侵犯他人合法权益词汇");
                _messageMap.Add("901641", "关键词匹配模式错误");
                _messageMap.Add("901651", "关键词出价必须大于0");
                _messageMap.Add("901652", "关键词的出价不能超过999.99");
                _messageMap.Add("901662", "关键词的计算机访问URL最长为1024个英文字符");
                _messageMap.Add("901669", "关键词的移动访问URL最长为1017个英文字符");
                _messageMap.Add("901663", "关键词URL主域名和注册网站不一致");
                _messageMap.Add("901664", "关键词URL主域名和其他用户相冲突");
                _messageMap.Add("901665", "关键词URL中含有特殊字符");
                _messageMap.Add("901666", "关键词URL中含有非法后缀");
                _messageMap.Add("901667", "关键词URL中含有非法前缀");
                _messageMap.Add("901671", "1个单元下的关键词数量不能超过5000个");
                _messageMap.Add("901681", "没有暂停/启用关键词的权限");
                _messageMap.Add("901691", "无权限删除关键词");
                _messageMap.Add("901668", "关键词访问url非法");
                _messageMap.Add("901672", "phraseType输入值非法");
                _messageMap.Add("901674", "extended输入值非法");
                _messageMap.Add("9011035", "10分质量度type不合法");
                _messageMap.Add("9011036", "10分质量度device不合法");
                _messageMap.Add("9011037", "10分质量度ids长度不合法");
                _messageMap.Add("9011754", "启用单元分匹配出价比例状态错误");
                _messageMap.Add("901630", "关键词URL主域不合法");
                _messageMap.Add("901860", "创意URL主域不合法");
                _messageMap.Add("901676", "未生效账户（徽章三颗灰色星）关键词数量不超过1000个 ");



                //推广创意相关错误码
                _messageMap.Add("901801", "获取创意IDgetTemp值错误");
                _messageMap.Add("901811", "获取创意信息type取值有误");
                _messageMap.Add("901812", "获取创意信息getTemp值错误");
                _messageMap.Add("901813", "1个单元下的创意数量不能超过50个");
                _messageMap.Add("901814", "获取创意状态type取值有误");
                _messageMap.Add("901821", "标题包含空字段");
                _messageMap.Add("901822", "描述1包含空字段");
                _messageMap.Add("901823", "访问URL包含空字段");
                _messageMap.Add("901824", "默认关键词不能为空");
                _messageMap.Add("901831", "标题断句符不能多于1个");
                _messageMap.Add("901832", "标题断句符不能在起始和末尾");
                _messageMap.Add("901833", "标题不能多于50个字节或少于等于8个字节");
                _messageMap.Add("901834", "标题中含有特殊字符");
                _messageMap.Add("901835", "标题触犯黑名单");
                _messageMap.Add("901836", "标题触犯注册商标");
                _messageMap.Add("901837", "标题默认关键字词含有特殊字符");
                _messageMap.Add("901838", "标题默认关键字触犯黑名单规则");
                _messageMap.Add("901839", "标题默认关键字触犯注册商标规则");
                _messageMap.Add("901841", "描述1断句符不能多于1个");
                _messageMap.Add("901842", "描述1断句符不能在起始和末尾");
                _messageMap.Add("901843", "描述1不能多于80个字节或少于等于8个字节");
                _messageMap.Add("901844", "描述1中含有特殊字符");
                _messageMap.Add("901845", "描述1触犯黑名单规则");
                _messageMap.Add("901846", "描述1触犯注册商标规则");
                _messageMap.Add("901847", "描述1默认关键字中含有特殊字符");
                _messageMap.Add("901848", "描述1默认关键字触犯黑名单规则");
                _messageMap.Add("901849", "描述1默认关键字触犯注册商标规则");
                _messageMap.Add("901851", "描述2最长为40个汉字或80个英文");
                _messageMap.Add("901852", "描述2中含有特殊字符");
                _messageMap.Add("901853", "描述2触犯黑名单规则");
                _messageMap.Add("901854", "描述2触犯注册商标规则");
                _messageMap.Add("901855", "描述2默认关键字中含有特殊字符");
                _messageMap.Add("901856", "描述2默认关键字触犯黑名单规则");
                _messageMap.Add("901857", "描述2默认关键字触犯注册商标规则");
                _messageMap.Add("901861", "创意计算机访问URL不能超过1024个英文字符");
                _messageMap.Add("901862", "创意移动访问URL不能超过1017个英文字符");
                _messageMap.Add("901863", "创意访问URL主域名和注册网站不一致");
                _messageMap.Add("901864", "创意访问URL主域名和其他用户相冲突");
                _messageMap.Add("901865", "创意访问URL中含有特殊字符");
                _messageMap.Add("901866", "创意访问URL中含有非法后缀");
                _messageMap.Add("901867", "创意访问URL中含有非法前缀");
                _messageMap.Add("901871", "创意显示URL不能超过36个字符");
                _messageMap.Add("901872", "创意显示URL主域名和注册网站不一致");
                _messageMap.Add("901873", "创意显示URL主域名和其他用户相冲突");
                _messageMap.Add("901874", "创意显示URL中含有特殊字符");
                _messageMap.Add("901875", "创意显示URL中含有非法后缀");
                _messageMap.Add("901876", "创意显示URL中含有非法前缀");
                _messageMap.Add("901881", "没有权限暂停创意");
                _messageMap.Add("901882", "标题含侵犯他人合法权益词汇");
                _messageMap.Add("901883", "标题默认关键词含侵犯他人合法权益词汇");
                _messageMap.Add("901884", "描述1含侵犯他人合法权益词汇");
                _messageMap.Add("901886", "描述1默认关键词含侵犯他人合法权益词汇");
                _messageMap.Add("901887", "描述2含侵犯他人合法权益词汇");
                _messageMap.Add("901888", "描述2默认关键词含侵犯他人合法权益词汇");
                _messageMap.Add("901891", "无权限删除创意");
                _messageMap.Add("901892", "标题+描述触犯黑名单规则");
                _messageMap.Add("901893", "标题+描述触犯注册商标规则");
                _messageMap.Add("901894", "标题+描述含侵犯他人合法权益词汇");
                _messageMap.Add("901895", "创意包含某些可选资质行业的内容,无法正常推广,参见资质信息参考页面(url在content字段中)");
                _messageMap.Add("901868", "创意访问url非法");



                //报告相关错误码
                _messageMap.Add("901910", "系统内部错误");
                _messageMap.Add("901911", "请求的数据过多，请调整数据后，重新发送报告请求");
                _messageMap.Add("901912", "请求处理超时，建议重发请求或者调整参数后重发请求");
                _messageMap.Add("901913", "用户没有权限查看报告");
                _messageMap.Add("901914", "用户没有权限查看展现数据");
                _messageMap.Add("901915", "报告ID不合法");
                _messageMap.Add("901916", "报告ID不能为空");
                _messageMap.Add("901917", "报告ID格式非法");
                _messageMap.Add("901918", "系统错误，请稍后再试");
                _messageMap.Add("901919", "请求处理超时，建议重发请求或者调整参数后重发请求");
                _messageMap.Add("901920", "请求的platform值不在系统定义的合法范围内");
                _messageMap.Add("901921", "请求的报告类型reportType值不在系统定义的合法范围内");
                _messageMap.Add("901922", "请求的时间粒度unitOfTime值不在系统定义的合法范围内");
                _messageMap.Add("901923", "请求的报告格式format值不在系统定义的合法范围内");
                _messageMap.Add("901924", "请求的统计数据项performanceData取值不在系统定义的合法范围内");
                _messageMap.Add("901925", "地域报告的某个省份id不是有效省份");
                _messageMap.Add("901930", "报告的起始时间不能为空或早于20010917");
                _messageMap.Add("901931", "报告的终止时间不能为空");
                _messageMap.Add("901932", "报告的终止时间早于起始时间");
                _messageMap.Add("901933", "关键词(keywordid)报告的起始日期不能早于20091201");
                _messageMap.Add("901934", "地域报告的起始日期不能早于20090420");
                _messageMap.Add("901935", "搜索词报告结束时间非法：当天11:51分以后，startDate可取[昨天，昨天往前31天]；当天11:51分以前，startDate可取[前天，前天往前31天]；且endDate-startDate跨度不超过31天");
                _messageMap.Add("901936", "搜索词报告结束时间非法：当天11:51分以后，endDate可取[昨天，昨天往前31天]；当天11:51分以前，endDate可取[前天，前天往前31天]；且endDate-startDate跨度不超过31天");
                _messageMap.Add("901937", "配对报告的时间跨度不能大于31天");
                _messageMap.Add("901940", "搜索词报告的时间粒度只能是每天");
                _messageMap.Add("901950", "账户报告的统计粒度只能是账户粒度");
                _messageMap.Add("901951", "计划报告的统计粒度只能是计划粒度");
                _messageMap.Add("901952", "单元报告统计粒度只能是单元粒度");
                _messageMap.Add("901953", "关键词(wordid)报告的统计粒度只能是关键词(wordid)粒度");
                _messageMap.Add("901954", "关键词(keywordid)报告的统计粒度只能是关键词(keyoworidid)粒度");
                _messageMap.Add("901955", "创意报告统计粒度只能是创意粒度");
                _messageMap.Add("901956", "地域报告统计粒度只能是计划粒度、单元粒度、关键词(keywordid)粒度");
                _messageMap.Add("901957", "搜索词报告统计粒度只能是创意粒度");
                _messageMap.Add("901958", "配对报告统计粒度只能是关键词创意粒度");
                _messageMap.Add("901960", "账户报告统计范围只能是账户层级");
                _messageMap.Add("901961", "计划报告统计范围只能是账户或计划");
                _messageMap.Add("901962", "单元报告统计范围只能是账户、计划、单元");
                _messageMap.Add("901963", "关键词(wordid)报告统计范围只能是账户、计划、单元、关键词(wordid)");
                _messageMap.Add("901964", "关键词(keywordid)报告范围粒度只能是账户、计划、单元、关键词(keywordid)");
                _messageMap.Add("901965", "创意报告统计范围只能是账户、计划、单元、创意");
                _messageMap.Add("901966", "配对报告统计范围只能是账户、计划、单元、创意、关键词(keywordid)");
                _messageMap.Add("901967", "搜索词报告统计范围只能是账户、计划");
                _messageMap.Add("901968", "地域报告的统计范围不能细于当前的统计粒度，例如统计粒度为计划，则统计范围不能细化到单元");
                _messageMap.Add("901970", "配对报告的推广方式只能是搜索推广");
                _messageMap.Add("901971", "搜索词报告的推广方式只能是搜索推广");
                _messageMap.Add("901972", "关键词报告(keywordid)的推广方式不能是网盟推广");
                _messageMap.Add("901973", "关键词报告(wordid)的推广方式不能是网盟推广");
                _messageMap.Add("901974", "地域报告的统计粒度为关键词(keywordid)时，推广方式只能是搜索推广");
                _messageMap.Add("901980", "展现数据提供的起始日期不能早于20081031");
                _messageMap.Add("901981", "账户报告不能提供平均排名数据");
                _messageMap.Add("901982", "地域报告的起始日期早于20081031不能提供平均排名数据");
                _messageMap.Add("901983", "地域报告仅在推广方式为搜索推广时能够提供平均排名数据");
                _messageMap.Add("901984", "创意报告的起始日期早于20081031不能提供平均排名数据");
                _messageMap.Add("901985", "创意报告仅在推广方式为搜索推广时能够提供平均排名数据");
                _messageMap.Add("901986", "关键词(keywordid)报告的起始日期早于20081031不能提供平均排名数据");
                _messageMap.Add("901987", "关键词(keywordid)仅在推广方式为搜索推广时能够提供平均排名数据");
                _messageMap.Add("901988", "关键词(wordid)报告的起始日期早于20081031不能提供平均排名数据");
                _messageMap.Add("901989", "关键词(wordid)仅在推广方式为搜索推广时能够提供平均排名数据");
                _messageMap.Add("901990", "配对报告不能提供平均排名数据");
                _messageMap.Add("901991", "计划报告不能提供平均排名数据");
                _messageMap.Add("901992", "搜索词报告不能提供平均排名数据");
                _messageMap.Add("901993", "单元报告不能提供平均排名数据");
                _messageMap.Add("901994", "搜索词报告仅能提供展现数据");
                _messageMap.Add("901995", "配对报告的起始日期不能早于20091201");
                _messageMap.Add("901996", "地域报告在统计粒度为关键词时，起始日期不能早于20091201");
                _messageMap.Add("901997", "请求条数不能大于5000");
                _messageMap.Add("901998", "The timespan is over 367");
                _messageMap.Add("901999", "Dataitem size is litte than 3");
                _messageMap.Add("9011000", "缺少必填指标");

                //蹊径报告和异步报告报错码
                _messageMap.Add("9011004", "蹊径报告不能提供平均排名数据");
                _messageMap.Add("9011005", "蹊径报告的物料粒度不合法");
                _messageMap.Add("9011006", "蹊径报告的统计范围不合法");
                _messageMap.Add("9011007", "蹊径报告不提供转化率的绩效数据");
                _messageMap.Add("9011008", "历史排名报告的device只能选PC或MOBILE");
                _messageMap.Add("9011009", "历史排名报告“分日数据”最多只有30天（不包括当天）");
                _messageMap.Add("9011010", "历史排名报告“分时数据”最多只有3天（包括当天）");
                _messageMap.Add("9011011", "历史排名报告的时间粒度只能为“分日”和“分时”");
                _messageMap.Add("9011012", "历史排名报告的物料粒度只能是“关键词”");
                _messageMap.Add("9011013", "历史排名报告的统计范围只能是“帐户”或“关键词”");
                _messageMap.Add("9011014", "历史排名报告默认按日期排序，order字段需留空");
                _messageMap.Add("9011015", "历史排名报告请求的绩效数据（performanceData）不能为空");
                _messageMap.Add("9011016", "蹊径报告数据最多只有90天(可选当天）");
                _messageMap.Add("9011017", "蹊径报告的时间粒度只能为“分日”，“分周”，“分月”");
                _messageMap.Add("9011018", "蹊径报告的物料粒度只能是“关键词”");
                _messageMap.Add("9011019", "蹊径报告的统计范围只能是“帐户”");
                _messageMap.Add("9011020", "蹊径报告默认按日期排序，order字段需留空");
                _messageMap.Add("9011021", "performanceData只能从cost cpc click impression ctr中选");
                _messageMap.Add("9011027", "platform字段无效");
                _messageMap.Add("9011028", "此异步报告请求过于频繁");
                _messageMap.Add("9011031", "报告结束时间不能晚于今天");
                _messageMap.Add("9011033", "报告格式无效");
                _messageMap.Add("9011040", "报告正在生成中");

                //监控相关错误码
                _messageMap.Add("901501", "请求中包含重名的监控文件夹");
                _messageMap.Add("901502", "监控文件夹名称已存在");
                _messageMap.Add("901503", "监控文件夹名称不能超过30字节");
                _messageMap.Add("901504", "监控文件夹名称不能为空");
                _messageMap.Add("901505", "监控文件夹数量超过最大限制20个");
                _messageMap.Add("901506", "监控文件夹ID不存在");
                _messageMap.Add("901507", "请求中包含重复的监控文件夹ID");
                _messageMap.Add("901508", "监控关键词数量超过最大限制2000");
                _messageMap.Add("901509", "监控对象id不存在");
                _messageMap.Add("901510", "请求中包含重复的监控对象");
                _messageMap.Add("901511", "监控对象已存在");
                _messageMap.Add("901512", "请求中包含重复的监控对象ID");
                _messageMap.Add("901513", "请求中包含重复的关键词ID");


                //账户相关错误码
                _messageMap.Add("9011038", "device字段非法");

                //移动端相关错误码
                _messageMap.Add("901616", "device字段非法");
                _messageMap.Add("901693", "price非法");
                
                //KR相关错误码
                _messageMap.Add("901701", "种子词为空");
                _messageMap.Add("901702", "种子词不能超过64Bytes");
                _messageMap.Add("901703", "种子词数组为空");
                _messageMap.Add("901704", "种子词数组中包含空值");
                _messageMap.Add("901705", "请求种子词不能多于100个");
                _messageMap.Add("901710", "匹配模式不合法");
                _messageMap.Add("901711", "否定词数量不能超过10个");
                _messageMap.Add("901712", "否定词长度不能超过64Bytes");
                _messageMap.Add("901713", "pv下限值不合法");
                _messageMap.Add("901714", "pv上限值不合法");
                _messageMap.Add("901715", "Pv下限值大于上限值");
                _messageMap.Add("901716", "竞争激烈程度下限值不合法");
                _messageMap.Add("901717", "竞争激烈程度上限值不合法");
                _messageMap.Add("901718", "竞争激烈程度下限值大于上限值");
                _messageMap.Add("901719", "指定地域不合法");
                _messageMap.Add("901720", "返回结果最大数量不合法");
                _messageMap.Add("901721", "过滤月份数值不合法");
                _messageMap.Add("901722", "关键词推荐处理任务ID为空");
                _messageMap.Add("901723", "KRFileID不存在");
                _messageMap.Add("901724", "文件未生成完毕");
                _messageMap.Add("901725", "没有权限对指定的userId进行去重");
                _messageMap.Add("901726", "指定去重的userId不存在");
                _messageMap.Add("901727", "访问超时");
                _messageMap.Add("901728", "KR端内部异常");
                _messageMap.Add("901729", "否定词数组包含空值");
                _messageMap.Add("901730", "指定地域包含空值");
                _messageMap.Add("901741", "种子url为空");
                _messageMap.Add("901742", "种子url长度超过1023字节");
                _messageMap.Add("901743", "获取关键词推荐type值错误");
                _messageMap.Add("901755", "上次请求的文件还未生成完成");
                _messageMap.Add("901756", "种子词数超过100");
                _messageMap.Add("901761", "queryType非法");
                _messageMap.Add("9014001", "kr后端服务不可用");
                _messageMap.Add("9014002", "kr请求被拒绝（超过线程池上限）");
                _messageMap.Add("9014003", "kr请求超时");
                _messageMap.Add("8502", "KR配额不足");

            }
        }
        #endregion 初始化消息Map。

        #region 初始化计划状态Map。
        /// <summary>
        /// 初始化计划状态Map。
        /// </summary>
        protected override void InitPlanStatusMap()
        {
            // Codes 21–25 are the plan statuses that GetAGStatus handles. 21, 24 and 25 become 0,
            // and 22 and 23 become 4.
            if (_planStatusMap == null)
            {
                _planStatusMap = new Dictionary<string, string>();
                _planStatusMap.Add("21", "有效");
                _planStatusMap.Add("22", "处于暂停时段");
                _planStatusMap.Add("23", "暂停推广");
                _planStatusMap.Add("24", "推广计划预算不足");
                _planStatusMap.Add("25", "账户预算不足");
            }
        }
        #endregion 初始化计划状态Map。

        #region 初始化单元状态Map。
        /// <summary>
        /// 初始化单元状态Map。
        /// </summary>
        protected override void InitUnitStatusMap()
        {
            if (_unitStatusMap == null)
            {
                _unitStatusMap = new Dictionary<string, string>();
                // Unit statuses 31–33: GetAGStatus maps 31 to 0, and 32 and 33 to 4.
                _unitStatusMap.Add("31", "有效");
                _unitStatusMap.Add("32", "暂停推广");
                _unitStatusMap.Add("33", "推广计划暂停推广");
            }
        }
        #endregion 初始化单元状态Map。

        #region 初始化关键词状态Map。
        /// <summary>
        /// 初始化关键词状态Map。
        /// </summary>
        protected override void InitKeywordStatusMap()
        {
            if (_keywordStatusMap == null)
            {
                _keywordStatusMap = new Dictionary<string, string>();
                // Keyword statuses 40–50. GetAGStatus maps 40 and 41 to 0, and only 48–50 receive
                // their own internal codes, 5–7.
                _keywordStatusMap.Add("40", "有效,移动 url 审核中");
                _keywordStatusMap.Add("41", "有效");
                _keywordStatusMap.Add("42", "暂停推广");
                _keywordStatusMap.Add("43", "不宜推广");
                _keywordStatusMap.Add("44", "搜索无效");
                _keywordStatusMap.Add("45", "待激活");
                _keywordStatusMap.Add("46", "审核中");
                _keywordStatusMap.Add("47", "搜索量过低");
                _keywordStatusMap.Add("48", "部分无效");
                _keywordStatusMap.Add("49", "计算机搜索无效");
                _keywordStatusMap.Add("50", "移动搜索无效");
            }
        }
        #endregion 初始化关键词状态Map。

        #region 初始化创意状态Map。
        /// <summary>
        /// 初始化创意状态Map。
        /// </summary>
        protected override void InitCreativeStatusMap()
        {
            if (_creativeStatusMap == null)
            {
                _creativeStatusMap = new Dictionary<string, string>();
                // Creative statuses 51–57. 56 and 57 have text here but no case in GetAGStatus,
                // which returns -1 for them.
                _creativeStatusMap.Add("51", "有效");
                _creativeStatusMap.Add("52", "暂停推广");
                _creativeStatusMap.Add("53", "不宜推广");
                _creativeStatusMap.Add("54", "待激活");
                _creativeStatusMap.Add("55", "审核中");
                _creativeStatusMap.Add("56", "部分无效");
                _creativeStatusMap.Add("57", "有效-移动url审核中");
            }
        }
        #endregion 初始化创意状态Map。

        #region 获取凤巢PC环境下的物料质量度原因
        /// <summary>
        /// 获取凤巢PC环境下的物料质量度原因
        /// </summary>
        /// <param name="pcQuality">凤巢PC质量度</param>
        /// <param name="sePCReasonCode">凤巢PC质量度原因码</param>
        /// <returns>物料质量度原因</returns>
        public string GetPCQualityReason(string pcQuality, string sePCReasonCode)
        { 
            // Every branch below overwrites this value, so the initial empty string is only a
            // starting value.
            string returnStr=string.Empty;

            // The map is filled before the lookup, so GetStatus is never handed a null
            // _pcQualityReasonMap on the first call.
            InitPCQualityReasonMap();

            // Only quality "0" uses the reason code. "1" gets a fixed improvement hint. Every
            // other value, including null or "0" with spaces, gets the competitive text, because
            // these are exact string comparisons.
            if (pcQuality == "0")
            {
                // What is returned when the code is missing from the map depends on GetStatus.
                returnStr = GetStatus(_pcQualityReasonMap, sePCReasonCode);
            }
            else if (pcQuality == "1")
            {
                returnStr = "物料质量待提升，可参考细分维度诊断";
            }
            else
            {
                returnStr = "具备一定的竞争力，可持续优化";
            }

            return returnStr;
        }

        /// <summary>
        /// 初始化PC端物料质量度原因。
        /// </summary>
        protected override void InitPCQualityReasonMap()
        {
            // Same null guard as the other maps, so repeated calls from GetPCQualityReason do not
            // re-add keys.
            if (_pcQualityReasonMap == null)
            {
                // Reason codes 1–4. The mobile map has only 1–3, so code 4 has text only on the PC
                // side.
                _pcQualityReasonMap = new Dictionary<string, string>();
                _pcQualityReasonMap.Add("1", "该品牌已被保护，建议关注品牌资质");
                _pcQualityReasonMap.Add("2", "未进行加 V 认证，建议改善");
                _pcQualityReasonMap.Add("3", "未进行年审，建议改善");
                _pcQualityReasonMap.Add("4", "该类关键词推广风险高，建议更换");
            }
        }
        #endregion

        #region 获取凤巢移动环境下的物料质量度原因
        /// <summary>
        /// 获取凤巢移动环境下的物料质量度原因
        /// </summary>
        /// <param name="mobileQuality">凤巢移动质量度</param>
        /// <param name="seMobileReasonCode">凤巢移动质量度原因码</param>
        /// <returns>物料质量度原因</returns>
        public string GetMobileQualityReason(string mobileQuality, string seMobileReasonCode)
        {
            string returnStr = string.Empty;
            // Same order as the PC version: fill the map first, then branch on the quality value.
            InitMobileQualityReasonMap();

            // Mirrors GetPCQualityReason, except that the mobile map supplies the reason text for
            // quality "0".
            if (mobileQuality == "0")
            {
                returnStr = GetStatus(_mobileQualityReasonMap, seMobileReasonCode);
            }
            else if (mobileQuality == "1")
            {
                returnStr = "物料质量待提升，可参考细分维度诊断";
            }
            else
            {
                returnStr = "具备一定的竞争力，可持续优化";
            }

            return returnStr;
        }

        /// <summary>
        /// 初始化移动端物料质量度原因。
        /// </summary>
        protected override void InitMobileQualityReasonMap()
        {
            if (_mobileQualityReasonMap == null)
            {
                // Same texts as the PC map for codes 1–3; there is no key 4.
                _mobileQualityReasonMap = new Dictionary<string, string>();
                _mobileQualityReasonMap.Add("1", "该品牌已被保护，建议关注品牌资质");
                _mobileQualityReasonMap.Add("2", "未进行加 V 认证，建议改善");
                _mobileQualityReasonMap.Add("3", "未进行年审，建议改善");
            }
        }
        #endregion
    }
}
