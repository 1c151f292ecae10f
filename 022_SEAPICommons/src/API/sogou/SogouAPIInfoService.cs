/*
 * Converts between the external API's numeric status and match-type codes (the SE side) and the
 * AG-side values, and supplies Chinese text for its error, keyword-status and creative-status
 * codes. The conversions work in pairs: GetAGStatus and GetSEStatus for statuses, and
 * GetAGMatchType and GetSEMatchType for match types. CheckMatchType screens free-text match types
 * before they are converted. TransMatchType_CN produces Chinese labels that GetSEMatchType reads
 * back to the same code. The three Init…Map overrides fill dictionary fields declared on
 * BaseService, and each builds its dictionary only while the field is still null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SEAPICommons.common;

namespace SEAPICommons.API.sogou
{
    /// <summary>
    /// Holds no state of its own: the conversion methods are pure functions of their arguments, and
    /// the only shared state is the three inherited dictionaries filled by the overrides at the
    /// end.
    /// </summary>
    public class SogouAPIInfoService : BaseService, IAPIInfoService
    {
        public SogouAPIInfoService()
        { 
        
        }

        /// <summary>
        /// Extracts the integer between the first '[' and the first ']' in a position string. For
        /// example, "keywords[3].price" gives 3, and "a[1].b[2]" gives 1 because only the first
        /// bracket pair is read.
        /// </summary>
        public int GetFailurePosition(string position)
        { 
            // Never used as -1 in the end: once both brackets are found, TryParse overwrites pos,
            // either with the parsed number or with 0 on failure.
            int pos = -1;
            // A string with no '[' returns -1 before ']' is searched. A null position throws
            // instead, because IndexOf is called on it directly.
            int startPos =position.IndexOf('[');
            if (startPos == -1)
                return -1;
            // The search starts at index 0, not after '[', so an input such as "]x[" yields a
            // negative Substring length, and Substring throws ArgumentOutOfRangeException.
            int endPos =position.IndexOf(']');
            if (endPos == -1)
                return -1;
            // The length endPos - startPos - 1 excludes both brackets: for "[12]", startPos 0 and
            // endPos 3 give Substring(1, 2) = "12". Non-numeric or empty content such as "[abc]"
            // or "[]" makes TryParse set pos to 0, so callers get 0 rather than -1 in that case.
            int.TryParse(position.Substring(startPos + 1, endPos - startPos - 1), out pos);
            return pos;
        }

        /// <summary>
        /// Maps an SE status code to an AG status number. The accepted codes 31 to 37 are the same
        /// keys that InitKeywordStatusMap labels. Any other code, including the creative codes 41
        /// to 45, returns -1.
        /// </summary>
        public int GetAGStatus(int seStatus)
        {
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
                case 36:
                    return 6;
                case 37:
                    return 7;
                // -1 is the only out-of-range marker, so callers must test for it before using the
                // result as a status.
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Reverses GetAGStatus for AG values 0 to 4 only. For example, GetAGStatus(33) = 1 and
        /// GetSEStatus(1) = 33. AG values 6 and 7, which GetAGStatus produces from 36 and 37, have
        /// no case here and come back as -1, so only SE codes 31 to 35 survive a round trip.
        /// </summary>
        public int GetSEStatus(int agStatus)
        {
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
                // The same -1 marker as GetAGStatus, so both directions report an unmapped value
                // the same way.
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Turns an SE match-type code into the AG string form. The result depends on seMatchType
        /// alone. The three phrase variants keep their numeric code as a suffix ("PHRASE-2",
        /// "PHRASE-4", "PHRASE-5"), so GetSEMatchType can parse each string back to exactly the
        /// code it came from.
        /// </summary>
        public string GetAGMatchType(int seMatchType, int phraseType)
        {
            //0：精确匹配；1：广泛匹配；2：短语匹配-核心包含；4：短语匹配-精确包含；5：短语匹配-同义包含
            switch (seMatchType)
            {
                case 0:
                    return "EXACT";
                case 1:
                    return "BROAD";
                case 2:
                    return "PHRASE-2";
                case 4:
                    return "PHRASE-4";
                case 5:
                    return "PHRASE-5";
                // Any unlisted code, code 3 for example, falls back to "BROAD", which
                // GetSEMatchType reads as 1. An unknown SE type is therefore stored as broad
                // rather than rejected.
                default:
                    return "BROAD";
            }
        }
        /// <summary>
        /// Parses a loosely written match type in English or Chinese into the SE numeric code 0, 1,
        /// 2, 4 or 5. The branches run in order and the first match wins, so a Contains test placed
        /// earlier would capture strings meant for a later branch. Null, empty or unrecognised text
        /// returns 1 (broad).
        /// </summary>
        public int GetSEMatchType(string agMatchType, out int phraseType)
        {
            // phraseType is assigned -1 here and nowhere else, so every caller receives -1
            // whatever the input.
            phraseType = -1;
            //精确:EXACT  广泛:BROAD  短语:PHRASE(PHRASE-2:核心包含 PHRASE-4:精确包含 PHRASE-5:同义包含 
            if (!string.IsNullOrEmpty(agMatchType))
            {
                // Trimming and upper-casing let " phrase-4 " match "PHRASE-4" and return 4.
                // ToUpper leaves the Chinese alternatives unchanged, so those still compare as
                // written.
                agMatchType = agMatchType.Trim().ToUpper();
                // The Chinese exact-match test uses Equals, not Contains. Phrase labels that
                // contain the word for exact, such as "短语-精确包含", therefore skip this branch and
                // reach the PHRASE-4 branch.
                if (agMatchType == "EXACT" || agMatchType == "EXACTMATCH" || agMatchType.Equals("精确") || agMatchType.Equals("精确匹配"))
                {
                    return 0;
                }
                else if (agMatchType == "BROAD" || agMatchType == "BROADMATCH" || agMatchType.Equals("广泛") || agMatchType.Contains("广泛匹配"))
                {
                    return 1;
                }
                else if (agMatchType == "PHRASE" || agMatchType == "PHRASE-2" || agMatchType == "PHRASEMATCH" || agMatchType.Equals("词组") || agMatchType.Contains("短语匹配-核心包含") || agMatchType.Contains("短语-核心包含") || agMatchType.Equals("短语"))
                {
                    return 2;
                }
                else if (agMatchType.Contains("短语匹配-精确包含") || agMatchType.Contains("短语-精确包含") || agMatchType == "PHRASE-4")
                {
                    return 4;
                }
                else if (agMatchType.Contains("短语匹配-同义包含") || agMatchType.Contains("短语-同义包含") || agMatchType == "PHRASE-5")
                {
                    return 5;
                }
            }
            // Reached both for null or empty input and for non-empty text that matches no branch.
            return 1;
        }

        /// <summary>
        /// Decides whether a match-type string is acceptable input. It applies the same Trim and
        /// ToUpper as GetSEMatchType, but it is more permissive. It also accepts "ABROAD" and
        /// "ABROADMATCH", and any text containing the Chinese word for exact, broad or phrase. Null
        /// or empty returns false.
        /// </summary>
        public bool CheckMatchType(string matchType)
        {
            if (!string.IsNullOrEmpty(matchType))
            {
                matchType = matchType.Trim().ToUpper();
                // Every string GetAGMatchType or TransMatchType_CN can return passes this test. So
                // do strings that GetSEMatchType would send to its default of 1, such as "ABROAD",
                // which makes true here no guarantee of a specific code.
                if (matchType == "EXACT" || matchType == "EXACTMATCH" || matchType.Contains("精确") || matchType.Contains("短语-核心包含")
                    || matchType.Contains("短语-精确包含") || matchType.Contains("短语-同义包含") || matchType == "PHRASE"
                    || matchType == "PHRASEMATCH" || matchType.Contains("词组") || matchType.Contains("短语匹配-核心包含")
                    || matchType.Contains("短语匹配-精确包含") || matchType.Contains("短语匹配-同义包含")
                    || matchType == "BROAD" || matchType == "BROADMATCH" || matchType == "ABROAD" || matchType == "ABROADMATCH"
                    || matchType.Contains("广泛") || matchType.Contains("短语") || matchType == "PHRASE-2" || matchType == "PHRASE-4" || matchType == "PHRASE-5")
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gives the Chinese label for an AG match-type string. Each label, passed to
        /// GetSEMatchType, yields the code behind the input. For example, "PHRASE-5" becomes
        /// "短语-同义包含", which GetSEMatchType reads as 5.
        /// </summary>
        public string TransMatchType_CN(string agMatchType)
        {
            // This method has no null check before Trim, unlike the other string methods here, so
            // a null argument throws NullReferenceException.
            agMatchType = agMatchType.Trim().ToUpper();
            switch (agMatchType)
            {
                case "EXACT":
                    return "精确";
                case "PHRASE-2":
                    return "短语-核心包含";
                case "PHRASE-4":
                    return "短语-精确包含";
                case "PHRASE-5":
                    return "短语-同义包含";
                case "BROAD":
                    return "广泛";
                // Unknown strings, including plain "PHRASE", get the broad label, and that label
                // reads back as 1.
                default:
                    return "广泛";
            }
        }

        /// <summary>
        /// Fills the inherited error-message dictionary, keyed by the API's error code as a string.
        /// The codes fall into ranges by topic: one- and two-digit codes cover authentication,
        /// headers and whole-account download; 1000xxx covers the account; 1005xxx plans; 1010xxx
        /// groups; 1020xxx and 1023xxx keywords; 1015xxx and 1018xxx creatives; 1025xxx and 1028xxx
        /// reports; 1030xxx additional creatives; 2080xxx IP exclusion; 2103xxx keyword
        /// recommendation; and 9000xxx images.
        /// </summary>
        protected override void InitMessageMap()
        {
            // The null guard makes repeat calls do nothing, so the dictionary is built once and is
            // then shared by every later lookup through the same instance.
            if (_messageMap == null)
            {
                // Dictionary.Add throws ArgumentException on a repeated key, and the field has
                // already been assigned at that point. A duplicate code added below would
                // therefore throw and leave a half-filled map in place. Each new entry needs a
                // code not already listed.
                _messageMap = new Dictionary<string, string>();
                _messageMap.Add("1", "用户Id不存在");
                _messageMap.Add("2", "用户操作没权限");
                _messageMap.Add("3", "系统错误");
                _messageMap.Add("4", "参数为空");
                _messageMap.Add("5", "请求头里缺少用户名");
                _messageMap.Add("6", "无效的用户名");
                _messageMap.Add("7", "请求头里缺少密码");
                _messageMap.Add("8", "密码错误");
                _messageMap.Add("9", "请求头里缺少token");
                _messageMap.Add("10", "无效的token");
                _messageMap.Add("18", "配额不足");
                _messageMap.Add("20", "请求头无效，一般为soapheader设置authheader格式不正确");
                _messageMap.Add("22", "请求头里缺少代理商密码");
                _messageMap.Add("23", "无效的代理商用户名");
                _messageMap.Add("24", "代理商密码错误");
                _messageMap.Add("25", "您不是API用户");
                _messageMap.Add("26", "该IP已经被封禁");
                // The entry count is not reused: the 5000 limit and the other figures in these
                // messages appear only as text and are never checked anywhere in this class.
                _messageMap.Add("29", "上传的物料数量超过最大上限(5000)");
                _messageMap.Add("30", "用户状态无效，请联系搜狗客服");
                _messageMap.Add("53", "整账户下载fileId无效");
                _messageMap.Add("54", "整账户下载过程出现异常");
                _messageMap.Add("55", "整账户下载文件未生成");
                _messageMap.Add("56", "该账户有正在处理的下载请求");
                _messageMap.Add("1000002", "账户预算不是数字");
                _messageMap.Add("1000003", "账户预算超出范围");
                _messageMap.Add("1000004", "账户预算次数超过限制");
                _messageMap.Add("1000005", "账户投放地区无效");
                _messageMap.Add("1000006", "IP 排除数超过最大限制");
                _messageMap.Add("1000007", "IP 排除输入值有误");
                _messageMap.Add("1000008", "startTime 为空");
                _messageMap.Add("1000009", "startTime 不能晚于当前时间");
                _messageMap.Add("1000010", "startTime 时间不能早于 3 个月");
                _messageMap.Add("1000011", "计划 ID 不存在");
                _messageMap.Add("1000012", "推广组 Id 不存在");
                _messageMap.Add("1000013", "关键词 ID 不存在");
                _messageMap.Add("1000014", "创意 Id 不存在");
                _messageMap.Add("1000015", "计划不存在");
                _messageMap.Add("1000016", "推广组不存在");
                _messageMap.Add("1000017", "关键词不存在");
                _messageMap.Add("1000018", "创意不存在");
                _messageMap.Add("1000019", "没有权限操作计划");
                _messageMap.Add("1000020", "没有权限操作推广组");
                _messageMap.Add("1000021", "没有权限操作关键词");
                _messageMap.Add("1000022", "没有权限操作创意");
                _messageMap.Add("1000023", "推广组 ID 与计划 ID 不匹配");
                _messageMap.Add("1000024", "创意为空");
                _messageMap.Add("1000037", "帐户预算超出范围");
                _messageMap.Add("1000038", "账户 ID 不存在");
                _messageMap.Add("1003001", "Type 输入参数非法");
                // For 1005001 and 1010001 the stored text is the code itself, so a lookup of
                // either returns the number as its message.
                _messageMap.Add("1005001", "1005001");
                _messageMap.Add("1005002", "计划名称为空");
                _messageMap.Add("1005003", "计划名称超出长度范围");
                _messageMap.Add("1005004", "计划预算不是整数");
                _messageMap.Add("1005005", "计划预算超出范围");
                _messageMap.Add("1005006", "计划投放地区值非法");
                _messageMap.Add("1005007", "计划是否关联值非法");
                _messageMap.Add("1005008", "同一个账号下计划数超过 300 个");
                _messageMap.Add("1005009", "与账户内计划名称重复");
                _messageMap.Add("1005010", "与本次新增的计划名称重复");
                _messageMap.Add("1005011", "计划投放时段格式出错");
                _messageMap.Add("1005012", "计划预算调整次数超出范围");
                _messageMap.Add("1005013", "计划预算超出范围");
                _messageMap.Add("1005014", "否定关键词为空");
                _messageMap.Add("1005015", "否定关键词含有特殊字符");
                _messageMap.Add("1005016", "否定关键词超长");
                _messageMap.Add("1005017", "否定关键词格式错误");
                _messageMap.Add("1005018", "否定 / 精确否定关键词与系统中的否定 / 精确否定关键词重复");
                _messageMap.Add("1005019", "否定关键词直接字面重复");
                _messageMap.Add("1005020", "否定关键词数目超过最大值");
                _messageMap.Add("1005021", "精确否定关键词为空");
                _messageMap.Add("1005022", "精确否定关键词含有特殊字符");
                _messageMap.Add("1005023", "精确否定关键词超长");
                _messageMap.Add("1005024", "精确否定关键词格式错误");
                _messageMap.Add("1005025", "精确否定关键词与当前系统中的关键词重复");
                _messageMap.Add("1005026", "精确否定关键词直接字面重复");
                _messageMap.Add("1005027", "精确否定关键词数目超过最大值");
                _messageMap.Add("1005028", "精确否定关键词与否定关键词重复");
                _messageMap.Add("1005029", "精确否定关键词与否定关键词加起来数目超过最大值");
                _messageMap.Add("1005030", "计划推广时段不合法 ");
                _messageMap.Add("1005031", "计划保存失败");
                _messageMap.Add("1005032", "计划内存在待审核的关键词");
                _messageMap.Add("1005033", "计划内存在待审核的创意");
                _messageMap.Add("1005034", "计划内存在修改未生效创意");
                _messageMap.Add("1005035", "计划内存在待审核的关键词访问 URL");
                _messageMap.Add("1005036", "创建计划发生未知错误");
                _messageMap.Add("1005037", "计划否定 / 精确否定关键词与关键词重复");
                _messageMap.Add("1005038", "计划的投放地区无效");
                _messageMap.Add("1005039", "创建计划时候账户推广地区未设置");
                _messageMap.Add("1005040", "计划名称存在特殊字符");
                _messageMap.Add("1005042", "否定关键词与系统中已存在的精确否定关键词重复");
                _messageMap.Add("1005043", "精确否定关键词与系统中已经存在的否定关键词重复");
                _messageMap.Add("1005044", "计划的移动价格比例超出范围");
                _messageMap.Add("1010001", "1010001");
                _messageMap.Add("1010002", "未填写推广组名");
                _messageMap.Add("1010003", "推广组名超长");
                _messageMap.Add("1010004", "推广组价格不是数字");
                _messageMap.Add("1010005", "推广组出价超出范围");
                _messageMap.Add("1010006", "同一个计划下推广组数超过上限");
                _messageMap.Add("1010007", "与计划内的组名称重复");
                _messageMap.Add("1010008", "与本次新增的组名称重复");
                _messageMap.Add("1010009", "推广组不存在");
                _messageMap.Add("1010010", "推广组存储失败");
                _messageMap.Add("1010011", "推广组内存在待审核的关键词");
                _messageMap.Add("1010012", "推广组内存在待审核的创意");
                _messageMap.Add("1010013", "推广组内存在修改未生效创意");
                _messageMap.Add("1010014", "推广组内存在待审核的关键词访问 URL");
                _messageMap.Add("1010015", "推广组属性非法");
                _messageMap.Add("1010016", "推广组出价未设置");
                _messageMap.Add("1010017", "推广组名存在非法字符");
                _messageMap.Add("1020002", "未填写关键词");
                _messageMap.Add("1020003", "关键词有特殊字符");
                _messageMap.Add("1020004", "关键词超长");
                _messageMap.Add("1020005", "关键词格式错误");
                _messageMap.Add("1020006", "关键词与该组已有的关键词重复");
                _messageMap.Add("1020007", "同组同一次添加的关键词重复");
                _messageMap.Add("1020008", "关键词匹配方式为空");
                _messageMap.Add("1020009", "关键词匹配方式无效");
                _messageMap.Add("1020010", "出价不是数字");
                _messageMap.Add("1020011", "出价超出范围");
                _messageMap.Add("1020012", "存在非法字符");
                _messageMap.Add("1020013", "关键词访问 URL 超长");
                _messageMap.Add("1020014", "关键词访问 URL 无效");
                _messageMap.Add("1020015", "关键词访问 URL 主域名与注册推广主域不一致");
                _messageMap.Add("1020018", "同组关键词超过 5000");
                _messageMap.Add("1020019", "关键词触犯黑名单");
                _messageMap.Add("1020020", "关键词触犯注册商标");
                _messageMap.Add("1020021", "关键词触犯品牌词");
                _messageMap.Add("1020022", "请求获得是否未生效关键词参数取值非法");
                _messageMap.Add("1020023", "关键词待审核");
                _messageMap.Add("1020024", "关键词默认访问URL或者移动URL待审核");
                _messageMap.Add("1020025", "创建关键词时参数错误");
                _messageMap.Add("1020026", "创建关键词时未设置组出价");
                _messageMap.Add("1020027", "按 ID 未找到关键词");
                _messageMap.Add("1020028", "未设置关键词出价");
                _messageMap.Add("1020029", "无效的关键词访问 URL");
                _messageMap.Add("1020030", "关键词访问 URL 和推广主域名不一致");
                _messageMap.Add("1020031", "关键词访问 URL 超长");
                _messageMap.Add("1020033", "关键词转以后目标组词数将超过上限");
                _messageMap.Add("1020034", "审核中的关键词不能转移");
                // Messages 1020035 to 1020037 end with a colon, so text looked up for these codes
                // reads as a lead-in to a list of keywords.
                _messageMap.Add("1020035", "以下关键词相同，不可转移到同一个推广组下：");
                _messageMap.Add("1020036", "以下关键词与目标组的关键词重复 :");
                _messageMap.Add("1020037", "以下关键词在目标计划已设置为否定 / 精确否定关键词：");
                _messageMap.Add("1020038", "键词命中否定关键词");
                _messageMap.Add("1020043", "关键词已被冻结 ，需要先调整出价到正常起价以上以上，才能修改访问url");
                _messageMap.Add("1020044", "关键词已被冻结 ，需要先调整出价到正常起价以上以上，才能修改匹配方式");
                _messageMap.Add("1020057", "关键词URL更新失败");
                _messageMap.Add("1020058", "关键词移动访问URL存在非法字符");
                _messageMap.Add("1020059", "关键词移动访问URL超过1024字节");
                _messageMap.Add("1020060", "关键词移动访问URL不符合要求");
                _messageMap.Add("1020061", "关键词移动访问URL与注册推广的URL的主域名不一致");
                _messageMap.Add("1023001", "关键词状态没有生成");
                _messageMap.Add("1015001", "创意处于待审核状态");
                _messageMap.Add("1015002", "创意存在修改未生效创意");
                _messageMap.Add("1015003", "一个推广组下最多添加 50 套创意，不能再继续");
                _messageMap.Add("1015004", "创建创意时参数错误");
                _messageMap.Add("1015005", "创意标题为空");
                _messageMap.Add("1015006", "创意描述为空");
                _messageMap.Add("1015007", "创意显示 URL 为空");
                _messageMap.Add("1015008", "创意访问 URL 为空");
                _messageMap.Add("1015009", "创意显示 URL 超长");
                _messageMap.Add("1015010", "创意显示 URL 不合规范");
                _messageMap.Add("1015011", "创意显示 URL 与主域名不一致");
                _messageMap.Add("1015012", "创意访问 URL 超长");
                _messageMap.Add("1015013", "创意访问 URL 不合规范");
                _messageMap.Add("1015014", "创意访问 URL 与主域名不一致");
                _messageMap.Add("1015015", "创意同组内已有创意重复");
                _messageMap.Add("1015016", "创意没有进行任何修改");
                _messageMap.Add("1015017", "创意修改参数错误");
                _messageMap.Add("1015018", "创意与组内修改待审核的创意重复");
                _messageMap.Add("1015019", "查询的创意超过 5 万条，请分批查询");
                _messageMap.Add("1015021", "标题含有非法字符");
                _messageMap.Add("1015022", "标题长度非法");
                _messageMap.Add("1015023", "存在嵌套的 {}");
                _messageMap.Add("1015024", "存在非法的 { 或 }");
                _messageMap.Add("1015025", "标题触犯黑名单");
                _messageMap.Add("1015026", "标题触犯注册商标");
                _messageMap.Add("1015027", "标题触犯品牌词");
                _messageMap.Add("1015028", "没有填写描述 1");
                _messageMap.Add("1015029", "描述 1 包含非法字符");
                _messageMap.Add("1015030", "描述 1 长度非法");
                _messageMap.Add("1015031", "描述 1 存在嵌套的 {}");
                _messageMap.Add("1015032", "描述 1 存在非法的 { 或 }");
                _messageMap.Add("1015033", "描述 1 触犯黑名单");
                _messageMap.Add("1015034", "描述 1 触犯注册商标");
                _messageMap.Add("1015035", "描述 1 触犯品牌词");
                _messageMap.Add("1015036", "描述 2 包含非法字符");
                _messageMap.Add("1015037", "描述 2 超过字数限制");
                _messageMap.Add("1015038", "描述 2 存在嵌套的 {}");
                _messageMap.Add("1015039", "描述 2 存在非法的 { 或 }");
                _messageMap.Add("1015040", "描述 2 触犯黑名单");
                _messageMap.Add("1015041", "描述 2 触犯注册商标");
                _messageMap.Add("1015042", "描述 2 触犯品牌词");
                _messageMap.Add("1015043", "未填写默认关键词");
                _messageMap.Add("1015044", "默认关键词有特殊字符");
                _messageMap.Add("1015045", "默认关键词超");
                _messageMap.Add("1015046", "默认关键词格式错");
                _messageMap.Add("1015047", "默认关键词触犯黑名单");
                _messageMap.Add("1015048", "默认关键词触犯注册商标");
                _messageMap.Add("1015049", "默认关键词触犯品牌词");
                _messageMap.Add("1015050", "显示 URL 为空");
                _messageMap.Add("1015051", "显示 URL 存在非法字符");
                _messageMap.Add("1015052", "显示 URL 不在限制范围之内");
                _messageMap.Add("1015053", "显示 URL 不是有效的 URL");
                _messageMap.Add("1015054", "显示 URL 主域名与注册推广主域名不一致");
                _messageMap.Add("1015055", "访问 URL 为空");
                _messageMap.Add("1015056", "访问 URL 包含非法字符");
                _messageMap.Add("1015057", "访问 URL 超长");
                _messageMap.Add("1015058", "访问 URL 无效");
                _messageMap.Add("1015059", "访问 URL 主域名与注册推广主域名不一致");
                _messageMap.Add("1015060", "同组下创意数超过 50 个");
                _messageMap.Add("1015061", "与已经存在的创意重复");
                _messageMap.Add("1015062", "本次新增创意重复");
                _messageMap.Add("1015063", "标题和默认关键词触犯黑名单");
                _messageMap.Add("1015064", "标题和默认关键词触犯商标");
                _messageMap.Add("1015065", "标题和默认关键词触犯品牌词");
                _messageMap.Add("1015066", "描述 1 和默认关键词触犯黑名单");
                _messageMap.Add("1015067", "描述 1 和默认关键词触犯商标");
                _messageMap.Add("1015068", "描述 1 和默认关键词触犯品牌词");
                _messageMap.Add("1015069", "描述 2 和默认关键词触犯黑名单");
                _messageMap.Add("1015070", "描述 2 和默认关键词触犯商标");
                _messageMap.Add("1015071", "描述 2 和默认关键词触犯品牌词");
                _messageMap.Add("1015072", "是否获取未生效值出错");
                _messageMap.Add("1015073", "未填写标题");
                _messageMap.Add("1015074", "标题未填写默认关键词");
                _messageMap.Add("1015075", "标题默认关键词中有特殊字符");
                _messageMap.Add("1015076", "标题默认关键词超长");
                _messageMap.Add("1015077", "描述1未填写默认关键词");
                _messageMap.Add("1015078", "描述1默认关键词中有特殊字符");
                _messageMap.Add("1015079", "描述1默认关键词超长");
                _messageMap.Add("1015080", "描述2未填写默认关键词");
                _messageMap.Add("1015081", "描述2默认关键词中有特殊字符");
                _messageMap.Add("1015082", "描述2默认关键词超长");
                _messageMap.Add("1015083", "创意移动展示URL超长");
                _messageMap.Add("1015084", "创意移动展示URL不合规范");
                _messageMap.Add("1015085", "创意移动显示url与推广主域名不一致");
                _messageMap.Add("1015086", "创意移动显示URL含有特殊字符");
                _messageMap.Add("1015087", "创意移动访问URL超长");
                _messageMap.Add("1015088", "创意移动访问URL不合规范");
                _messageMap.Add("1015089", "创意移动访问URL与主域名不一致");
                _messageMap.Add("1015090", "创意移动访问URL含有特殊字符");
                _messageMap.Add("1015095", "创意标题地域替换符有错");
                _messageMap.Add("1015096", "创意描述一地域替换符有错");
                _messageMap.Add("1015097", "创意描述二地域替换符有错");
                _messageMap.Add("1015098", "创意显示URL不支持汉字输入");
                _messageMap.Add("1015099", "创意移动显示url不支持汉字输入");
                _messageMap.Add("1015101", "创意标题节日符格式不符合要求");
                _messageMap.Add("1015102", "创意标题倒数符格式不符合要求");
                _messageMap.Add("1015103", "创意描述一节日符格式不符合要求");
                _messageMap.Add("1015104", "创意描述一倒数符格式不符合要求");
                _messageMap.Add("1015105", "创意描述二节日符格式不符合要求");
                _messageMap.Add("1015106", "创意描述二倒数符格式不符合要求");
                _messageMap.Add("1015107", "创意标题倒数符日期已过期");
                _messageMap.Add("1015108", "创意描述一倒数符日期已过期");
                _messageMap.Add("1015109", "创意描述二倒数符日期已过期");
                _messageMap.Add("1018001", "创意没有更新的属性");
                _messageMap.Add("1025001", "报告类型错误");
                _messageMap.Add("1025002", "报告统计范围有错");
                _messageMap.Add("1025003", "报告统计时间单位有错");
                _messageMap.Add("1025004", "报告绩效数据为空");
                _messageMap.Add("1025005", "报告绩效数据有错");
                _messageMap.Add("1025006", "报告运行时异常");
                _messageMap.Add("1025007", "报告类型跟报告统计范围不匹配");
                _messageMap.Add("1025008", "查询报告的 ReportID 无效");
                _messageMap.Add("1025009", "查询报告没有数据");
                _messageMap.Add("1025010", "报告还未生成");
                _messageMap.Add("1025011", "报告的统计范围 Id 有错");
                _messageMap.Add("1025012", "报告统计开始时间超过一年前");
                _messageMap.Add("1025013", "报告统计开始时间晚于结束时间");
                _messageMap.Add("1025014", "报告统计结束时间晚于昨天");
                _messageMap.Add("1025015", "报告统计开始时间为空");
                _messageMap.Add("1025016", "报告统计结束时间为空");
                _messageMap.Add("1025017", "报告设备类型错误");
                _messageMap.Add("1025018", "报告老数据只提供全部查询");
                _messageMap.Add("1028001", "报表系统忙，请稍后再试");
                _messageMap.Add("2080001", "输入的 IP 与历史成功提交的 IP 重复");
                _messageMap.Add("2080002", "您输入的 IP 地址格式不符合要求，请修改");
                _messageMap.Add("2080003", "您输入的 IP 地址重复");
                _messageMap.Add("2080004", "您最多可输入 20 个");
                _messageMap.Add("2080005", "对不起，您操作的对象已经不存在。");
                _messageMap.Add("2103001", "同步查询词超过5个");
                _messageMap.Add("2103002", "排除词超过5个");
                _messageMap.Add("2103003", "包含词超过5个");
                _messageMap.Add("2103004", "关键词推荐FILEIDMD5无效");
                _messageMap.Add("2103005", "关键词推荐还没有生成");
                _messageMap.Add("2103006", "关键词推荐产生异常");
                _messageMap.Add("2103007", "异步查询词超过100个");
                _messageMap.Add("2103008", "PV无效");
                _messageMap.Add("2103009", "竞争激烈程度无效");
                _messageMap.Add("2103010", "量身推荐指定计划Id或者组Id无效");
                _messageMap.Add("2103011", "量身推荐指定TYPE为无效值");
                _messageMap.Add("2103012", "种子词长度超过最大限制");
                _messageMap.Add("2103013", "Flag无效");
                _messageMap.Add("2103014", "当前使用关键词以词推词接口用户过多，请稍后再试");
                _messageMap.Add("1030002", "附加创意子链为空");
                _messageMap.Add("1030003", "计算机附加创意子链最多不能超过5个");
                _messageMap.Add("1030004", "计算机附加创意请至少输入3条子链");
                _messageMap.Add("1030005", "移动附加创意子链最多不能超过4个");
                _messageMap.Add("1030006", "移动附加创意至少输入1条子链");
                _messageMap.Add("1030007", "子链不完整（缺少子链名称或者url）");
                _messageMap.Add("1030008", "有图片，但没有图片放问url");
                _messageMap.Add("1030009", "只填写了图片访问url，需填写图片");
                _messageMap.Add("1030010", "附加创意id不存在");
                _messageMap.Add("1030011", "附加创意没有更新");
                _messageMap.Add("1030012", "附加创意图片在审核中，不能删除或修改");
                _messageMap.Add("1030013", "附加创意子链在审核中，不能删除或修改");
                _messageMap.Add("1030014", "附加创意处于未知状态");
                _messageMap.Add("1030015", "每一个推广组下最多添加一个计算机附加创意和一个移动附加创意");
                _messageMap.Add("1030016", "附加创意设备类型错误");
                _messageMap.Add("1030018", "子链名称相同");
                _messageMap.Add("1030019", "有附加创意处于审核中，不能删除，修改，复制，更新");
                _messageMap.Add("1030020", "附加创意暂停信息错误");
                _messageMap.Add("1030021", "附加创意子链rank字段为空");
                _messageMap.Add("1030024", "附加创意子链Rank顺序错误");
                _messageMap.Add("1030026", "子链的URL中含有特殊字符");
                _messageMap.Add("1030027", "附加创意子链访问URL超长");
                _messageMap.Add("1030028", "子链访问URL无效");
                _messageMap.Add("1030029", "子链访问url的主域名与推广主域名不一致");
                _messageMap.Add("1030030", "图片访问url和推广主域名不一致");
                _messageMap.Add("1030031", "附加创意图片访问URL有特殊字符");
                _messageMap.Add("1030032", "附加创意图片访问URL超长");
                _messageMap.Add("1030033", "附加创意图片访问URL无效");
                _messageMap.Add("1030035", "附加创意一个子链名称长度不能大于16个字节");
                _messageMap.Add("1030036", "附加创意子链名称存在非法字符");
                _messageMap.Add("1030037", "文字子链名称的总字节数超过最大限制50个字节");
                _messageMap.Add("1030038", "移动附加创意文字子链名称的总字节数不能超过32个字节");
                _messageMap.Add("1030039", "移动附加创意文字子链名称的总字节数不能小于8个字节");
                _messageMap.Add("1030045", "图片和子链请至少添加一个");
                _messageMap.Add("9000032", "图片格式错误，目前只允许jpg，jpeg，png三种格式图片");
                _messageMap.Add("9000041", "图片大小不能超过55k");
                _messageMap.Add("9000045", "图片尺寸不正确，只支持像素大小为128*128的图片");
            }
        }

        /// <summary>
        /// Labels SE keyword status codes 31 to 37, the same range GetAGStatus converts. Looking up
        /// a status in this map and converting it with GetAGStatus therefore accept the same codes.
        /// The null guard gives the same build-once behaviour as InitMessageMap.
        /// </summary>
        protected override void InitKeywordStatusMap()
        {
            if (_keywordStatusMap == null)
            {
                // Keys are strings, so a numeric status must be converted to its decimal text, for
                // example 35 to "35", before a lookup will find it.
                _keywordStatusMap = new Dictionary<string, string>();
                _keywordStatusMap.Add("31", "审核未通过");
                _keywordStatusMap.Add("32", "暂停");
                _keywordStatusMap.Add("33", "审核中");
                _keywordStatusMap.Add("34", "搜索无效");
                _keywordStatusMap.Add("35", "正常");
                _keywordStatusMap.Add("36", "关键词计算机搜索无效");
                _keywordStatusMap.Add("37", "关键词移动搜索无效正常");
            }
        }

        /// <summary>
        /// Labels SE creative status codes 41 to 45. GetAGStatus has no cases for these codes, so
        /// this map gives their text but no AG-side number. Like the other two maps, it is built
        /// only once.
        /// </summary>
        protected override void InitCreativeStatusMap()
        {
            if (_creativeStatusMap == null)
            {
                // Keys are decimal strings, as in the keyword map. Any code outside "41" to "45"
                // is absent, so a lookup of an unknown creative status will not find it.
                _creativeStatusMap = new Dictionary<string, string>();
                _creativeStatusMap.Add("41", "审核未通过");
                _creativeStatusMap.Add("42", "暂停");
                _creativeStatusMap.Add("43", "审核中");
                _creativeStatusMap.Add("44", "正常");
                _creativeStatusMap.Add("45", "移动显示URL无效");
            }
        }
    }
}
