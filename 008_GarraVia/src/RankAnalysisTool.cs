/*
 * Answers questions about crawled search-result pages held as PageRecord objects. It checks
 * whether a URL belongs to a domain, counts a domain's paid (SemPos > 0) or natural (Seopos > 0)
 * results on a page, and finds the URL in the first natural, first left or first right paid slot.
 * Pages come either as a PageRecord or as a page-number dictionary, and a missing page or null
 * RecordItems yields 0, false or the placeholder "无". Domain matching goes through
 * CLFunction.CheckWebSite, either widened to the parent domain by BelongDomainYn or as given by
 * belongDomainYn. It also maps SearchEngine and Agent values to display names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraVia.Entity;
using NorraTor.Function;

namespace GarraVia
{
    public class RankAnalysisTool
    {
        private static bool isUrlCaseSensitive = false;

        /// <summary>
        /// Process-wide setting read by the two-argument BelongDomainYn and so by every counting
        /// method built on it; changing it affects all callers at once.
        /// </summary>
        public static bool IsUrlCaseSensitive
        {
            get { return  isUrlCaseSensitive ; }
            set { isUrlCaseSensitive = value; }
        }

        /// <summary>
        /// For a domain with two or more dots the parent domain decides the match, so a.b.com also
        /// matches c.b.com; the first check's result is replaced. A two-part suffix such as com.cn
        /// is no parent: b.com.cn is matched as it is.
        /// </summary>
        public static bool BelongDomainYn(string domain, string site)
        {
            //判断site 含有 domain 或者 sub.example.com 含有 example.com
            //若为子域名，则采用比较父域名方式
            bool belongs = NorraTor.Function.CLFunction.CheckWebSite(site, domain, isUrlCaseSensitive);
            if (IsSubDomain(domain))
            {
                //如果为子域名，则取其父域名进行比较
                //如：a.b.com的父域名即为b.com，
                string parentDomain = domain.Substring(domain.IndexOf('.') + 1);
                // Only the first label is dropped: x.a.b.com is compared as a.b.com, not b.com.
                belongs = NorraTor.Function.CLFunction.CheckWebSite(site, parentDomain, isUrlCaseSensitive);
            }
            return belongs;
        }

        /// <summary>
        /// Skips the parent-domain step and ignores the static flag, so the caller chooses case
        /// sensitivity for this one check.
        /// </summary>
        public static bool BelongDomainYn(string domain, string site,bool isCaseSensitive)
        {
            //判断site 含有 domain
            return NorraTor.Function.CLFunction.CheckWebSite(site, domain, isCaseSensitive);
        }



        /// <summary>
        /// Counts the dots, then excludes names whose text after the first dot is one of five
        /// two-part suffixes, compared in lower case. Example: "shop.example.com" has 2 dots and
        /// suffix "example.com", so true; "b.com.cn" has 2 dots but suffix "com.cn", so false;
        /// "example.com" has 1 dot, so false.
        /// </summary>
        private static bool IsSubDomain(string domain)
        {
            int i = 0;
            for (int j = domain.Length, k = 0; k < j; k++)
            {
                if (domain[k] == '.')
                    i++;

            }
            return i > 1 && Array.IndexOf(new[] { "com.cn", "net.cn", "org.cn", "gov.cn", "edu.cn" }, domain.Substring(domain.IndexOf('.') + 1).ToLower()) < 0;
        }

        public static bool IsBelongDomain(string domain, string site)
        {
            if (string.IsNullOrEmpty(domain))
                return false;
            if (string.IsNullOrEmpty(site))
                return false;
            string dottedSite = "." + site.ToLower().Trim();
            string dottedDomain = "." + domain.ToLower().Trim();
            return dottedSite.Contains(dottedDomain);
        }


        /// <summary>
        /// 获取域名对应指定页的seo结果数
        /// </summary>
        /// <param name="keywordRecord"></param>
        /// <param name="page"></param>
        /// <param name="domain"></param>
        /// <returns></returns>
        public static int GetDomainSeoCnt(KeywordRecord keywordRecord, int page, string domain)
        {
            // A page number absent from PageRecordInfoDic gives 0 without touching RecordItems.
            Dictionary<int, PageRecord> pageDic = keywordRecord.PageRecordInfoDic;
            if (!pageDic.ContainsKey(page))
                return 0;

            int count = 0;
            PageRecord pageRecord = pageDic[page];
            RecordItem[] recordItems = pageRecord.RecordItems;
            if (recordItems != null)
            {
                for (int i = 0; i < recordItems.Length; i++)
                {
                    RecordItem item = recordItems[i];
                    // Uses the widening BelongDomainYn, so natural results from sibling subdomains
                    // of the same parent count as well.
                    if (item.Seopos > 0 && BelongDomainYn(domain, item.Url))
                        count++;
                }
            }
            return count;
        }

        /// <summary>
        /// 是否包含自然结果
        /// </summary>
        /// <param name="keywordRecord"></param>
        /// <param name="page"></param>
        /// <param name="domain"></param>
        /// <returns></returns>
        public static bool HaveDomainSeoYn(KeywordRecord keywordRecord, int page, string domain)
        {
            // Same test as GetDomainSeoCnt but stops at the first hit; it is true exactly when
            // that count would be above 0.
            Dictionary<int, PageRecord> pageDic = keywordRecord.PageRecordInfoDic;
            if (!pageDic.ContainsKey(page))
                return false;

            bool haveSeo = false;
            PageRecord pageRecord = pageDic[page];
            RecordItem[] recordItems = pageRecord.RecordItems;
            if (recordItems != null)
            {
                for (int i = 0; i < recordItems.Length; i++)
                {
                    RecordItem item = recordItems[i];
                    if (item.Seopos > 0 && BelongDomainYn(domain, item.Url))
                    {
                        haveSeo = true;
                        break;
                    }
                }
            }
            return haveSeo;
        }

        /// <summary>
        /// 判断一个页面上域名是否有品牌词
        /// </summary>
        /// <param name="pageRecord"></param>
        /// <param name="domain"></param>
        /// <returns></returns>
        public static bool PageBelongDomainYn(PageRecord pageRecord,string domain)
        {
            // Looks only at paid results (SemPos > 0) of the domain on this page; natural results
            // are ignored, and pageRecord is dereferenced without a null check.
            bool result = false;
            RecordItem[] recordItems = pageRecord.RecordItems;
            if (recordItems != null)
            {
                for (int i = 0; i < recordItems.Length; i++)
                {
                    RecordItem item = recordItems[i];
                    string url = item.Url;
                    if (BelongDomainYn(domain, url) && item.SemPos > 0)
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 页面左侧SEM个数
        /// </summary>
        /// <param name="pageRecord"></param>
        /// <returns></returns>
        public static int GetLeftSemCnt(PageRecord pageRecord)
        {
            // Counts paid results on the left side; getLeftSEMCnt does the same after looking the
            // page up in a dictionary.
            int result = 0;
            RecordItem[] recordItems = pageRecord.RecordItems;
            if (recordItems != null)
            {
                for (int i = 0; i < recordItems.Length; i++)
                {
                    RecordItem item = recordItems[i];
                    if (item.SemPos > 0 && item.IsLeft)
                        result++;
                }
            }
            return result;
        }

        /// <summary>
        /// 页面SEM个数
        /// </summary>
        /// <param name="pageRecord"></param>
        /// <returns></returns>
        public static int GetTotalSemCnt(PageRecord pageRecord)
        {
            // Counts paid results on both sides, so it equals GetLeftSemCnt plus the right-side
            // count for the same page.
            int result = 0;
            RecordItem[] recordItems = pageRecord.RecordItems;
            if (recordItems != null)
            {
                for (int i = 0; i < recordItems.Length; i++)
                {
                    RecordItem item = recordItems[i];
                    if (item.SemPos > 0)
                        result++;
                }
            }
            return result;
        }

        /// <summary>
        /// 取得搜索引擎名
        /// </summary>
        /// <param name="searchEngine"></param>
        /// <returns></returns>
        public static string getSearchEnginName(SearchEngine searchEngine)
        {
            // Mobile variants share the desktop name; any other engine returns null, so callers
            // must allow for a null name.
            string seName = null;
            switch (searchEngine)
            {
                case SearchEngine.BAIDU:
                case SearchEngine.BAIDUMOBILE:
                    seName = "百度";
                    break;
                case SearchEngine.GOOGLE:
                    seName = "谷歌";
                    break;
                case SearchEngine.SOGOU:
                case SearchEngine.SOGOUMOBILE:
                    seName = "搜狗";
                    break;
                default:
                    break;
            }
            return seName; 
        }

        public static RecordItem get1stSemDomainRecordItem(string domain, PageRecord pageRecord)
        {
            // Returns the first paid item in array order that belongs to the domain, or null when
            // pageRecord or its items are null or nothing matches. Any exception during the scan
            // is logged and also gives null.
            RecordItem item = null;
            try
            {
                if (pageRecord != null)
                {
                    RecordItem[] recordArray = pageRecord.RecordItems;
                    if (recordArray != null)
                    {
                    
                        for (int i = 0; i < recordArray.Length; i++)
                        {
                            RecordItem recordItem = recordArray[i];
                            if (RankAnalysisTool.BelongDomainYn(domain, recordItem.Url) && recordItem.SemPos > 0)
                            {
                                item = recordItem;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Error(e.Message, e);
            }

            return item;
        }

        public static string getAgentName(Agent agent)
        {
            // Agent values without a case return null.
            string ret = null;
            switch (agent)
            {
                case Agent.LOCAL:
                    ret = "本地";
                    break;
                case Agent.BEIJING:
                    ret = "北京";
                    break;
                case Agent.GUANGZHOU:
                    ret = "广东";
                    break;
                case Agent.SHANGHAI:
                    ret = "上海";
                    break;
                case Agent.OTHER:
                    ret = "其他";
                    break;
                default:
                    break;
            }
            return ret;
        }
        
        public static string get1stSEOURL(Dictionary<int, PageRecord> pageDic, int page)
        {
            // The dictionary itself must not be null; a missing page, null items or no item with
            // Seopos 1 all give "无".
            if (!pageDic.ContainsKey(page) || pageDic[page].RecordItems ==null )
                return "无";
            RecordItem[] itemArray = pageDic[page].RecordItems;
            string url = "无";
            for (int i = 0; i < itemArray.Length; i++)
            {
                RecordItem recordItem = itemArray[i];
                if (recordItem.Seopos == 1)
                {
                    url = recordItem.Url;
                    break;
                }
            }
            return url;
        }

        public static string getLeft1stSEMURL(Dictionary<int, PageRecord> pageDic, int page)
        {
            if (!pageDic.ContainsKey(page) || pageDic[page].RecordItems == null)
                return "无";
            RecordItem[] itemArray = pageDic[page].RecordItems;
            string url = "无";
            for (int i = 0; i < itemArray.Length; i++)
            {
                RecordItem recordItem = itemArray[i];
                // Left paid slots are numbered from 1, so IsLeft with SemPos 1 marks the top left
                // ad.
                if (recordItem.IsLeft && recordItem.SemPos == 1)
                {
                    url = recordItem.Url;
                    break;
                }
            }
            return url;
        }

        public static string getRight1stSEMURL(Dictionary<int, PageRecord> pageDic, int page)
        {
            if (!pageDic.ContainsKey(page) || pageDic[page].RecordItems == null)
                return "无";
            RecordItem[] itemArray = pageDic[page].RecordItems;
            string url = "无";
            // The second loop treats right-side positions as following the left ones in one
            // sequence. Example: with 3 left ads, the right item with SemPos 4 gives 4 - 3 = 1 and
            // its URL is returned.
            int leftSemCount = 0;
            for (int i = 0; i < itemArray.Length; i++)
            {
                RecordItem recordItem = itemArray[i];
                if (recordItem.IsLeft && recordItem.SemPos > 0)
                    leftSemCount++;
            }

            for (int i = 0; i < itemArray.Length; i++)
            {
                RecordItem recordItem = itemArray[i];
                if (!recordItem.IsLeft && recordItem.SemPos > 0 && recordItem.SemPos - leftSemCount== 1)
                {
                    url = recordItem.Url;
                    break;
                }
            }
            return url;
        }

        /// <summary>
        /// 取关键词记录中所有域名
        /// 第一个域名为关键词自身域名
        /// 其余域名依次为用户设定域名
        /// </summary>
        /// <param name="keywordRecord"></param>
        /// <returns></returns>
        public static List<string> getAllDomains(KeywordRecord keywordRecord)
        {
            List<string> domains = new List<string>();
            string ourDomain = keywordRecord.OurDomain;
            List<string> competitorDomains = keywordRecord.CompetitorDomainList;
            // OurDomain is added even when null; CompetitorDomainList is appended in its own
            // order, and only when not null.
            domains.Add(ourDomain);
            if (competitorDomains != null)
                domains.AddRange(competitorDomains);

            return domains;
        }

        /// <summary>
        /// 返回指定域名在指定页的排序序号字符串
        /// </summary>
        /// <param name="pageDic"></param>
        /// <param name="pageNo"></param>
        /// <param name="domain"></param>
        /// <returns>关键词1页左3，如 1页右2 </returns>
        public static string getDomainSEMRankInfo_string(Dictionary<int, PageRecord> pageDic,int pageNo, string domain )
        {
            if (!pageDic.ContainsKey(pageNo) || pageDic[pageNo].RecordItems == null)
                return "无";

            string str = string.Empty;
            RecordItem[] itemArray = pageDic[pageNo].RecordItems;
            for (int i = 0; i < itemArray.Length; i++)
            {
                RecordItem recordItem = itemArray[i];
                string recordItem_url = recordItem.Url;
                // Uses the lower-case belongDomainYn, so there is no parent-domain widening and
                // the static case flag is not passed.
                if (belongDomainYn(domain, recordItem_url) && recordItem.SemPos > 0)
                {

                    // Each match appends a space, the page number, 页, 左 or 右, and the slot counted
                    // from that side; right slots subtract the left ad count, which getLeftSEMCnt
                    // recomputes for every right match. Example: page 1 with 2 left ads and a
                    // match at right SemPos 3 adds " 1页右1".
                    str += " " + pageNo + "页" + (recordItem.IsLeft == true ? "左" : "右") + (recordItem.IsLeft == true ? recordItem.SemPos : recordItem.SemPos - getLeftSEMCnt(pageDic, pageNo));
                }
            }

            // Every non-empty result starts with a space; an empty one becomes "无" so callers
            // always get text.
            if (str == string.Empty)
                str = "无";
            return str;
        }

        public static bool belongDomainYn(string domain, string url)
        {
            // Passes url first and domain second with no case argument, unlike BelongDomainYn,
            // which passes the static flag.
            return NorraTor.Function.CLFunction.CheckWebSite(url , domain);
        }

        /// <summary>
        /// A missing page or null items counts as 0.
        /// </summary>
        public static int getLeftSEMCnt(Dictionary<int, PageRecord> pageDic, int pageNo)
        {
            if (!pageDic.ContainsKey(pageNo) || pageDic[pageNo].RecordItems == null)
                return 0;
            int  resultCount = 0;
            RecordItem[] itemArray = pageDic[pageNo].RecordItems;
            for (int i = 0; i < itemArray.Length; i++)
            {
                RecordItem recordItem = itemArray[i];
                if (recordItem.IsLeft && recordItem.SemPos > 0)
                {
                    resultCount++;
                    
                }
            }
            return resultCount;
        }

        /// <summary>
        /// 返回指定域名在指定页的自然排序序号字符串
        /// </summary>
        /// <param name="pageDic"></param>
        /// <param name="pageNo"></param>
        /// <param name="domain"></param>
        /// <returns>如 1页9 </returns>
        public static string getDomainSEORankInfo_string(Dictionary<int, PageRecord> pageDic, int pageNo, string domain)
        {
            if (!pageDic.ContainsKey(pageNo) || pageDic[pageNo].RecordItems == null)
                return "无";

            string str = string.Empty;
            RecordItem[] itemArray = pageDic[pageNo].RecordItems;
            for (int i = 0; i < itemArray.Length; i++)
            {
                RecordItem recordItem = itemArray[i];
                string recordItem_url=recordItem.Url;
                if (belongDomainYn(domain, recordItem_url) && recordItem.Seopos > 0)
                {
                    // Each natural match appends " pageNo页Seopos", e.g. " 1页9" for the ninth
                    // result on page 1; several matches are concatenated in array order.
                    str += " " + pageNo + "页" + recordItem.Seopos;
                }
            }

            if (str == string.Empty)
                str = "无";
            return str;
        }

        public static int getRightSEMCnt(Dictionary<int, PageRecord> pageDic, int page)
        {
            // Counts paid items not on the left; together with getLeftSEMCnt it adds up to
            // GetTotalSemCnt for the same page.
            if (!pageDic.ContainsKey(page) || pageDic[page].RecordItems == null)
                return 0;
            int resultCount = 0;
            RecordItem[] itemArray = pageDic[page].RecordItems;
            for (int i = 0; i < itemArray.Length; i++)
            {
                RecordItem recordItem = itemArray[i];
                if (!recordItem.IsLeft && recordItem.SemPos > 0)
                {
                    resultCount++;
                }
            }
            return resultCount;
        }





    }
}
