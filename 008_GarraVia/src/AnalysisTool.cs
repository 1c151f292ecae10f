/*
 * Turns search-result monitoring records into report data. For each tracked domain (our own first,
 * then competitors) it tests which captured result items belong to that domain, and counts paid
 * (SEM), organic (SEO) and brand-zone (ZONE) appearances per page. It lays the figures out as
 * DataTables whose columns are named col0, col1 and so on. Nearly every method reads the same
 * shape: a keyword record's map from page number to PageRecord, whose RecordItems carry SemPos,
 * Seopos, IsLeft and Website, with each domain test going through belongDomainYn. Report builders
 * first create a table's columns and header rows, then append value rows whose column positions
 * must match that header. Shared settings such as device, paths and our domain come from
 * Settings.GetInstance(), and a separate path writes brand-misuse hits into a spreadsheet workbook
 * under its lock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using NorraTor.Controls;
using NorraTor.Function;
using GarraVia.Common;
using GarraVia.Entity;
using log4net;

namespace GarraVia
{
    /// <summary>
    /// The only state is PageCnt, the number of snapshot columns getMonitorResultTableHeader
    /// reserves (default 1). Every other method works only on its arguments and on
    /// Settings.GetInstance(), so one instance can serve several reports in turn.
    /// </summary>
    public class AnalysisTool
    {
        // 默认列出前1页的数据
        public int PageCnt = 1;

        public AnalysisTool() { }

        /***
         * 获得SEM的分布情况:key是域名
         * */
        public Dictionary<string, SemDistribution> getSemDistribution(string[] domains, List<KeywordRecord> keywordRecordList)
        {
            // Builds one SemDistribution per distinct domain over all keywords of a single engine.
            // Returns null for a null or empty domain array. A repeated domain is counted once,
            // because a result is only added when its key is new. Each keyword is scanned page by
            // page, so a page other than 1 to 3 only feeds the overall average position and never
            // the coverage counters.
            if (domains == null || domains.Length == 0) return null;
            Dictionary<String, SemDistribution> resultDic = new Dictionary<string, SemDistribution>();
            for (int j = 0; j < domains.Length; j++)
            {
                string domain = domains[j];
                int totalCnt = 0;
                int firstPageTop1Cnt = 0;
                int firstPageLeftSemCnt = 0;
                int firstPageRightSemCnt = 0;
                int secondPageSemCnt = 0;
                int thirdPageSemCnt = 0;
                int sem1stTop1Cnt = 0;
                int sem1stCnt = 0;
                int semCnt = 0;
                double sem1stPosSum = 0.0;
                double semPosSum = 0.0;
                // Worked example for one domain: keyword A has its ad at SemPos 2 on page 1 and at
                // SemPos 1 on page 2, and keyword B has one at SemPos 4 on page 1. The first-page
                // average is (2+4)/2 = 3. The overall average maps the positions through getPos to
                // 2, 6 and 4, giving (2+6+4)/3 = 4.
                for (int i = 0; i < keywordRecordList.Count; i++)
                {
                    Boolean hasSem = false;
                    Boolean leftfirstpage = false;
                    Boolean rightfirstpage = false;
                    Boolean secondpage = false;
                    Boolean thirdpage = false;
                    KeywordRecord keywordRecord = keywordRecordList[i];
                    Dictionary<int, PageRecord> dic = keywordRecord.PageRecordInfoDic;
                    // Only the page keys present in the record are visited, so a page that was not
                    // captured contributes nothing rather than a zero position.
                    foreach (int key in dic.Keys)
                    {
                        bool csyn = false;
                        // getSemPos gives the SemPos of the first matching ad in array order, or
                        // -1 when the domain has no ad on this page. The sempos > 0 tests below
                        // therefore skip pages without an ad.
                        int sempos = getSemPos(key, dic, domain);
                        if (key == 1)
                        {
                            // Top-1 means the domain owns the left ad with SemPos 1 on page 1.
                            // getLeft1stSEMURL returns that ad's Website so it can go straight
                            // into the domain test.
                            if (belongDomainYn(domain, getLeft1stSEMURL(dic, 1))) firstPageTop1Cnt++;
                            // Left and right first-page presence are counted separately. A keyword
                            // with ads on both sides adds one to each side counter but only one to
                            // totalCnt.
                            csyn = belongLeftSemYn(dic, 1, domain);
                            firstPageLeftSemCnt = csyn ? firstPageLeftSemCnt + 1 : firstPageLeftSemCnt;
                            if (csyn) leftfirstpage = true;
                            csyn = belongRightSemYn(dic, 1, domain);
                            firstPageRightSemCnt = csyn ? firstPageRightSemCnt + 1 : firstPageRightSemCnt;
                            if (csyn) rightfirstpage = true;
                            // The first-page average uses the raw page-local SemPos, not the
                            // cross-page mapping that getPos applies for the overall average.
                            if (sempos > 0)
                            {
                                sem1stPosSum += sempos;
                                sem1stCnt++;
                            }
                        }
                        if (key == 2)
                        {
                            csyn = belongSemYn(dic, 2, domain);
                            secondPageSemCnt = csyn ? secondPageSemCnt + 1 : secondPageSemCnt;
                            if (csyn) secondpage = true;
                        }
                        if (key == 3)
                        {
                            csyn = belongSemYn(dic, 3, domain);
                            thirdPageSemCnt = csyn ? thirdPageSemCnt + 1 : thirdPageSemCnt;
                            if (csyn) thirdpage = true;
                        }
                        if (sempos > 0)
                        {
                            // getPos turns the page-local SemPos into a position across pages, so
                            // an ad on a later page weighs as a worse rank in the overall average.
                            semPosSum += getPos(sempos, key);
                            semCnt++;
                        }
                    }

                    // The non-short-circuit | gives the same result as || here. A keyword adds to
                    // coverage once, however many pages or sides show the domain.
                    if (leftfirstpage | rightfirstpage | secondpage | thirdpage) totalCnt++;
                }
                if (!resultDic.ContainsKey(domain))
                {
                    // The sums become averages only at this point. With no hits the average is set
                    // to 0, which avoids a division by zero.
                    sem1stPosSum = sem1stCnt > 0 ? sem1stPosSum / sem1stCnt : 0;
                    semPosSum = semCnt > 0 ? semPosSum / semCnt : 0;
                    resultDic.Add(domain, new SemDistribution(totalCnt, firstPageTop1Cnt, firstPageLeftSemCnt, firstPageRightSemCnt, secondPageSemCnt, thirdPageSemCnt, sem1stPosSum, semPosSum));
                }
            }
            return resultDic;
        }
        /*新添加的算SEM的平均排名*/

        private int getPos(int sempos, int page)
        {
            // Maps a page-local SemPos to an overall position, assuming five ads per page. Page p
            // with position s (1 to 5) gives (p-1)*5+s, so page 2 position 3 gives 8. A SemPos
            // outside 1 to 5 on pages 1 to 3 leaves the value 0. Any page other than 1, 2 or 3
            // returns 16 whatever the SemPos is.
            int pos = 0;
            if (page == 1) // 一页 每页 5 个
            {
                switch (sempos)
                {
                    case 1:
                        pos = 1;
                        break;
                    case 2:
                        pos = 2;
                        break;
                    case 3:
                        pos = 3;
                        break;
                    case 4:
                        pos = 4;
                        break;
                    case 5:
                        pos = 5;
                        break;
                }
            }
            else if (page == 2) // 每页 5 个
            {
                switch (sempos)
                {
                    case 1:
                        pos = 6;
                        break;
                    case 2:
                        pos = 7;
                        break;
                    case 3:
                        pos = 8;
                        break;
                    case 4:
                        pos = 9;
                        break;
                    case 5:
                        pos = 10;
                        break;
                }
            }
            else if (page == 3) // 每页 5 个
            {
                switch (sempos)
                {
                    case 1:
                        pos = 11;
                        break;
                    case 2:
                        pos = 12;
                        break;
                    case 3:
                        pos = 13;
                        break;
                    case 4:
                        pos = 14;
                        break;
                    case 5:
                        pos = 15;
                        break;
                }
            }
            else // 每页 5 个
            {
                pos = 16;
            }
            return pos;
        }

        /***
         * 获得SEO的分布情况:key是域名
         * */
        public Dictionary<string, SeoDistribution> getSeoDistribution(string[] domains, List<KeywordRecord> keywordRecordList)
        {
            // SEO counterpart of getSemDistribution. Per distinct domain it counts keywords with
            // an organic result (Seopos > 0) on page 1, 2 or 3, keywords with one in the top three
            // of page 1, and keywords covered on any of these pages. Returns null for a null or
            // empty domain array, and adds each domain once.
            if (domains == null || domains.Length == 0) return null;
            Dictionary<string, SeoDistribution> resultDic = new Dictionary<string, SeoDistribution>();
            for (int j = 0; j < domains.Length; j++)
            {
                string domain = domains[j];
                int totalCnt = 0;
                int firstPageTop3Cnt = 0;
                int firstPageSeoCnt = 0;
                int secondPageSeoCnt = 0;
                int thirdPageSeoCnt = 0;
                for (int i = 0; i < keywordRecordList.Count; i++)
                {
                    Boolean firstpage = false;
                    Boolean secondpage = false;
                    Boolean thirdpage = false;
                    KeywordRecord keywordRecord = keywordRecordList[i];
                    Dictionary<int, PageRecord> dic = keywordRecord.PageRecordInfoDic;
                    foreach (int key in dic.Keys)
                    {
                        if (key == 1)
                        {
                            // The top-three test runs independently of the first-page test. Any
                            // Seopos from 1 to 3 also passes belongSeoYn, so firstPageTop3Cnt can
                            // never exceed firstPageSeoCnt.
                            firstPageTop3Cnt = belongTop3SeoYn(dic, 1, domain) ? firstPageTop3Cnt + 1 : firstPageTop3Cnt;
                            bool csyn = belongSeoYn(dic, 1, domain);
                            firstPageSeoCnt = csyn ? firstPageSeoCnt + 1 : firstPageSeoCnt;
                            if (csyn) firstpage = true;
                        }
                        if (key == 2)
                        {
                            bool csyn = belongSeoYn(dic, 2, domain);
                            secondPageSeoCnt = csyn ? secondPageSeoCnt + 1 : secondPageSeoCnt;
                            if (csyn) secondpage = true;
                        }
                        if (key == 3)
                        {
                            bool csyn = belongSeoYn(dic, 3, domain);
                            thirdPageSeoCnt = csyn ? thirdPageSeoCnt + 1 : thirdPageSeoCnt;
                            if (csyn) thirdpage = true;
                        }
                    }

                    // A keyword adds one to totalCnt when any of the first three pages carries the
                    // domain organically, however many of those pages do.
                    if (firstpage | secondpage | thirdpage) totalCnt++;
                }

                if (!resultDic.ContainsKey(domain))
                    resultDic.Add(domain, new SeoDistribution(totalCnt, firstPageTop3Cnt, firstPageSeoCnt, secondPageSeoCnt, thirdPageSeoCnt));
            }
            return resultDic;
        }

        /***
         * 判断是否在pageDic的第page页是否有domain的出现
         * @param pageDic
         * @param page
         * @param domain
         * @return
         */
        public int getSeoCnt(Dictionary<int, PageRecord> pageDic, int page, string domain)
        {
            // Counts organic items on the page whose Website belongs to the domain. Returns 0 when
            // the page key is missing, its PageRecord is null or it has no RecordItems.
            // belongSeoYn below answers the same test as yes or no and stops at the first hit.
            if (!pageDic.ContainsKey(page) || pageDic[page] == null || pageDic[page].RecordItems == null) return 0;
            int cnt = 0;
            RecordItem[] records = pageDic[page].RecordItems;
            foreach (RecordItem r in records)
            {
                if (r.Seopos > 0 && belongDomainYn(domain, r.Website))
                {
                    cnt++;
                }
            }
            return cnt;
        }

        public bool belongSeoYn(Dictionary<int, PageRecord> pageDic, int page, string domain)
        {
            if (!pageDic.ContainsKey(page) || pageDic[page] == null || pageDic[page].RecordItems == null) return false;

            bool flag = false;
            RecordItem[] records = pageDic[page].RecordItems;
            foreach (RecordItem r in records)
            {
                if (r.Seopos > 0 && belongDomainYn(domain, r.Website))
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }

        /***
         * 判断是否在pageDic的第page页是否有domain的出现
         * @param pageDic
         * @param page
         * @param domain
         * @return
         */
        public int getTop3SeoCnt(Dictionary<int, PageRecord> pageDic, int page, string domain)
        {
            // Top three means Seopos 1, 2 or 3 (greater than 0 and below 4). A page whose only
            // organic result from the domain sits at position 4 returns 0 here.
            if (!pageDic.ContainsKey(page) || pageDic[page] == null || pageDic[page].RecordItems == null) return 0;
            int cnt = 0;
            RecordItem[] records = pageDic[page].RecordItems;
            foreach (RecordItem r in records)
            {
                if (r.Seopos > 0 && r.Seopos < 4 && belongDomainYn(domain, r.Website))
                {
                    cnt++;
                }
            }
            return cnt;
        }

        /// <summary>
        /// Boolean form of getTop3SeoCnt, used by getSeoDistribution for page 1. It has the same
        /// missing-page guard, which returns false.
        /// </summary>
        public bool belongTop3SeoYn(Dictionary<int, PageRecord> pageDic, int page, string domain)
        {
            if (!pageDic.ContainsKey(page) || pageDic[page] == null || pageDic[page].RecordItems == null) return false;

            bool flag = false;
            RecordItem[] records = pageDic[page].RecordItems;
            foreach (RecordItem r in records)
            {
                if (r.Seopos > 0 && r.Seopos < 4 && belongDomainYn(domain, r.Website))
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }

        /***
        * 判断该域名在第page页的推广出现次数
        * @param pageDic
        * @param page
        * @param domain
        * @return
        */
        public int getDomainSemCnt(Dictionary<int, RecordItem[]> itemDic, int page, string domain)
        {
            // Unlike the PageRecord-based helpers, this family takes each page's items directly as
            // a RecordItem array. It returns 0 when the key is absent or its array is null. Any
            // item with SemPos > 0 counts here, whichever side it sits on.
            if (!itemDic.ContainsKey(page) || itemDic[page] == null) return 0;
            int pageDomainResultCnt = 0;
            RecordItem[] items = itemDic[page];
            foreach (RecordItem item in items)
            {
                if (item.SemPos > 0 && belongDomainYn(domain, item.Website))
                {
                    pageDomainResultCnt++;
                }
            }
            return pageDomainResultCnt;
        }

        /***
         * 判断该域名在第page页的推广出现次数
         * @param pageDic
         * @param page
         * @param domain
         * @return
         */
        public int getDomainRightSemCnt(Dictionary<int, RecordItem[]> itemDic, int page, string domain)
        {
            // Counts right-side ads only (IsLeft false). The left variant below applies the mirror
            // test on IsLeft.
            if (!itemDic.ContainsKey(page) || itemDic[page] == null) return 0;
            int pageDomainResultCnt = 0;
            RecordItem[] items = itemDic[page];
            foreach (RecordItem item in items)
            {
                if (!item.IsLeft && item.SemPos > 0 && belongDomainYn(domain, item.Website))
                {
                    pageDomainResultCnt++;
                }
            }
            return pageDomainResultCnt;
        }

        /***
         * 判断该域名在第page页的推广出现次数
         * @param pageDic
         * @param page
         * @param domain
         * @return
         */
        public int getDomainLeftSemCnt(Dictionary<int, RecordItem[]> itemDic, int page, string domain)
        {
            if (!itemDic.ContainsKey(page) || itemDic[page] == null) return 0;
            int pageDomainResultCnt = 0;
            RecordItem[] items = itemDic[page];
            foreach (RecordItem item in items)
            {
                if (item.IsLeft && item.SemPos > 0 && belongDomainYn(domain, item.Website))
                {
                    pageDomainResultCnt++;
                }
            }
            return pageDomainResultCnt;
        }

        //判断是否包含左侧推广
        public bool belongLeftSemYn(Dictionary<int, PageRecord> pageDic, int page, string domain)
        {
            // True when the domain has at least one left-side ad on the page, and false for a
            // missing page or a page without items. getSemDistribution uses it for the first-page
            // left counter.
            if (!pageDic.ContainsKey(page) || pageDic[page] == null || pageDic[page].RecordItems == null) return false;
            bool flag = false;
            RecordItem[] items = pageDic[page].RecordItems;
            foreach (RecordItem item in items)
            {
                if (item.IsLeft && item.SemPos > 0 && belongDomainYn(domain, item.Website))
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }

        /// <summary>
        /// Returns the SemPos of the domain's first ad in array order, which is not necessarily its
        /// smallest SemPos on the page. Returns -1 when there is no page, no items or no ad from
        /// the domain.
        /// </summary>
        public int getSemPos(int page, Dictionary<int, PageRecord> pageDic, string domain)
        {
            int index = -1;
            if (!pageDic.ContainsKey(page) || pageDic[page] == null || pageDic[page].RecordItems == null) return index;
            RecordItem[] items = pageDic[page].RecordItems;
            foreach (RecordItem item in items)
            {
                if (item.SemPos > 0 && belongDomainYn(domain, item.Website))
                {
                    return item.SemPos;
                }
            }
            return index;
        }

        //判断是否包含右侧推广
        public bool belongRightSemYn(Dictionary<int, PageRecord> pageDic, int page, string domain)
        {
            // Right-side counterpart of belongLeftSemYn. getSemDistribution uses it for the
            // first-page right counter.
            if (!pageDic.ContainsKey(page) || pageDic[page] == null || pageDic[page].RecordItems == null) return false;
            bool flag = false;
            RecordItem[] items = pageDic[page].RecordItems;
            foreach (RecordItem item in items)
            {
                if (!item.IsLeft && item.SemPos > 0 && belongDomainYn(domain, item.Website))
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }

        //判断是否包含推广
        public bool belongSemYn(Dictionary<int, PageRecord> pageDic, int page, string domain)
        {
            // An ad on either side counts. getSemDistribution uses this for pages 2 and 3, where
            // left and right are not counted separately.
            if (!pageDic.ContainsKey(page) || pageDic[page] == null || pageDic[page].RecordItems == null) return false;
            bool flag = false;
            RecordItem[] items = pageDic[page].RecordItems;
            foreach (RecordItem item in items)
            {
                if (item.SemPos > 0 && belongDomainYn(domain, item.Website))
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }

        /// <summary>
        /// Returns the Url (not the Website) of the item with Seopos 1 on the page. Returns the
        /// placeholder 无 when there is no such item or the page is missing.
        /// </summary>
        public string get1stSEOURL(Dictionary<int, PageRecord> pageDic, int page)
        {
            if (!pageDic.ContainsKey(page) || pageDic[page] == null || pageDic[page].RecordItems == null) return "无";
            RecordItem[] records = pageDic[page].RecordItems;
            string url = "无";
            foreach (RecordItem r in records)
            {
                if (r.Seopos == 1)
                {
                    url = r.Url;
                    break;
                }
            }
            return url;
        }

        /***
     * 返回pageDic里的左侧推广的第一个URL
     * */
        public string getLeft1stSEMURL(Dictionary<int, PageRecord> pageDic, int page)
        {
            // SemPos numbering starts on the left side, so the left ad with SemPos 1 is the top
            // ad. Its Website is returned rather than its Url because getSemDistribution feeds the
            // value to belongDomainYn. Returns 无 when there is no such ad or page.
            if (!pageDic.ContainsKey(page) || pageDic[page] == null || pageDic[page].RecordItems == null) return "无";
            RecordItem[] records = pageDic[page].RecordItems;
            string url = "无";
            foreach (RecordItem r in records)
            {
                if (r.IsLeft && r.SemPos == 1)
                {
                    url = r.Website;
                    break;
                }
            }
            return url;
        }

        /***
        * 返回pageDic里的右侧推广的第一个URL
        * */
        public string getRight1stSEMURL(Dictionary<int, PageRecord> pageDic, int page)
        {
            // Finds the top right-side ad. Right ads carry SemPos values that continue after the
            // left ones, so the first pass only counts the page's left ads to learn the offset.
            if (!pageDic.ContainsKey(page) || pageDic[page] == null || pageDic[page].RecordItems == null) return "无";
            RecordItem[] records = pageDic[page].RecordItems;
            string url = "无";
            int leftCnt = 0;
            for (int i = 0; i < records.Length; i++)
            {
                RecordItem r = records[i];
                if (r.IsLeft && r.SemPos > 0) leftCnt++;
            }

            // Example: three left ads (SemPos 1 to 3) mean the right ad with SemPos 4 satisfies 4
            // - 3 == 1, and its Url is returned. The whole array is scanned because right ads need
            // not be listed in rank order.
            for (int i = 0; i < records.Length; i++)
            {
                RecordItem r = records[i];
                if (!r.IsLeft && r.SemPos > 0 && r.SemPos - leftCnt == 1)//右侧排序无序 排名数最低的1为排名1的
                {
                    url = r.Url;
                    break;
                }
            }
            return url;
        }

        /***
         * 返回keywordRecord关于domain及其竞争对手的所有域名，其中domain在第一位
         * @param keywordRecord
         * @return
         */
        public List<string> getAllDomains(KeywordRecord keywordRecord)
        {
            // Our domain goes first and competitors follow in their list order. A null or empty
            // competitor list leaves just our domain. getDomains(KeywordRecord) below builds the
            // same list.
            List<string> domainList = new List<string>();
            var ourdomain = keywordRecord.OurDomain;
            var competitorDomainList = keywordRecord.CompetitorDomainList;
            domainList.Add(ourdomain);
            if (competitorDomainList != null && competitorDomainList.Count > 0) domainList.AddRange(competitorDomainList);
            return domainList;
        }

        /// <summary>
        /// Describes each of the domain's ads on the page as the fragment '
        /// &lt;page&gt;页&lt;side&gt;&lt;rank&gt;' and concatenates the fragments. Returns 无 when
        /// there are none, or when the page is missing.
        /// </summary>
        public string getDomainSEMRankInfo_string(Dictionary<int, PageRecord> pageDic, int page, string domain)
        {
            if (!pageDic.ContainsKey(page) || pageDic[page] == null || pageDic[page].RecordItems == null) return "无";
            // Device 0 labels the two sides 左 and 右. Any other device value labels them 顶 and 底,
            // matching the wording in the monitor tables.
            int device = Settings.GetInstance().Device;
            string firstSideMsg = device == 0 ? "左" : "顶";
            string secondSideMsg = device == 0 ? "右" : "底";

            string result = string.Empty;
            RecordItem[] items = pageDic[page].RecordItems;
            for (int i = 0; i < items.Length; i++)
            {
                RecordItem item = items[i];
                string url = item.Url;
                if (belongDomainYn(domain, item.Website) && item.SemPos > 0)
                {
                    // A right-side rank is rebased by subtracting the page's left-ad count. With 3
                    // left ads, an ad at left SemPos 2 and another at SemPos 5 on page 1 give '
                    // 1页左2 1页右2'.
                    result += " " + page + "页" + (item.IsLeft ? firstSideMsg : secondSideMsg) + (item.IsLeft ? item.SemPos : item.SemPos - getLeftSEMCnt(pageDic, page));
                }
            }
            if (result == string.Empty) result = "无";
            return result;
        }

        /// <summary>
        /// Organic version of the rank string: one ' &lt;page&gt;页&lt;Seopos&gt;' fragment per
        /// matching item, for example ' 2页3'. Returns 无 when the domain has no organic result on
        /// the page.
        /// </summary>
        public string getDomainSEORankInfo_string(Dictionary<int, PageRecord> pageDic, int page, string domain)
        {
            if (!pageDic.ContainsKey(page) || pageDic[page] == null || pageDic[page].RecordItems == null) return "无";

            string result = string.Empty;
            RecordItem[] items = pageDic[page].RecordItems;
            for (int i = 0; i < items.Length; i++)
            {
                RecordItem item = items[i];
                string url = item.Url;
                if (belongDomainYn(domain, item.Website) && item.Seopos > 0)
                {
                    result += " " + page + "页" + item.Seopos;
                }
            }
            if (result == string.Empty) result = "无";
            return result;
        }

        /// <summary>
        /// Number of left ads on the page (IsLeft and SemPos &gt; 0), or 0 for a missing page.
        /// Every report that turns a right ad's SemPos into a right-side rank subtracts this value.
        /// </summary>
        public int getLeftSEMCnt(Dictionary<int, PageRecord> pageDic, int page)
        {
            if (!pageDic.ContainsKey(page) || pageDic[page] == null || pageDic[page].RecordItems == null) return 0;

            int cnt = 0;
            RecordItem[] items = pageDic[page].RecordItems;
            for (int i = 0; i < items.Length; i++)
            {
                RecordItem item = items[i];
                string url = item.Url;
                if (item.IsLeft && item.SemPos > 0) cnt++;
            }

            return cnt;
        }

        /// <summary>
        /// Number of right ads on the page, counted the same way as the left ones. It fills the
        /// first-page right-ad count of each monitor result.
        /// </summary>
        public int getRightSEMCnt(Dictionary<int, PageRecord> pageDic, int page)
        {
            if (!pageDic.ContainsKey(page) || pageDic[page] == null || pageDic[page].RecordItems == null) return 0;

            int cnt = 0;
            RecordItem[] items = pageDic[page].RecordItems;
            for (int i = 0; i < items.Length; i++)
            {
                RecordItem item = items[i];
                string url = item.Url;
                if (!item.IsLeft && item.SemPos > 0) cnt++;
            }

            return cnt;
        }

        /***
        * 能量趋势
        */
        public DataTable getDistributionOverviewTable(Dictionary<SearchEngine, List<KeywordRecord>> keywordRecordDic)
        {
            // Builds the distribution overview: header rows first, then an SEM block and an SEO
            // block per engine. The header must come first because it creates the columns col0 to
            // colN that the blocks write into.
            DataTable table = getInitializedOverviewTable(keywordRecordDic);
            setDistributionResult(keywordRecordDic, table);
            return table;
        }

        /// <summary>
        /// The table has one label column plus one column per domain from getDomains, so every
        /// later row can hold one value per domain. The six rows added here are title, device,
        /// keyword count, page count, monitoring time and a results caption.
        /// </summary>
        private DataTable getInitializedOverviewTable(Dictionary<SearchEngine, List<KeywordRecord>> keywordRecordDic)
        {
            int keywordCnt = getKeywordCnt(keywordRecordDic);
            int monitorPageCnt = getMonitorPageCnt(keywordRecordDic);
            DateTime monitorTime = DateTime.Now;
            DataTable table = new DataTable();
            List<string> domainList = getDomains(keywordRecordDic);
            //初始化列
            table.Columns.Add("col0");
            for (int i = 1; i <= domainList.Count; i++)
            {
                table.Columns.Add("col" + i);
            }
            //第0行
            var dataRow = table.NewRow();
            dataRow["col0"] = "排名监测报告";
            table.Rows.Add(dataRow);
            //第1行
            dataRow = table.NewRow();
            dataRow["col0"] = "设备";
            // A Settings Device value of 0 is shown as PC and any other value as mobile. The other
            // reports apply the same rule.
            dataRow["col1"] = Settings.GetInstance().Device == 0 ? "PC" : "移动";
            table.Rows.Add(dataRow);
            //第2行
            dataRow = table.NewRow();
            dataRow["col0"] = "关键词总数";
            dataRow["col1"] = keywordCnt;
            table.Rows.Add(dataRow);
            //第3行
            dataRow = table.NewRow();
            dataRow["col0"] = "监测页数";
            dataRow["col1"] = monitorPageCnt;
            table.Rows.Add(dataRow);
            //第4行
            dataRow = table.NewRow();
            dataRow["col0"] = "监测时间";
            dataRow["col1"] = monitorTime;
            table.Rows.Add(dataRow);
            dataRow = table.NewRow();
            dataRow["col0"] = "监测结果：";
            table.Rows.Add(dataRow);
            return table;
        }

        /// <summary>
        /// For each engine in turn, computes the distributions for the same domain list and appends
        /// the SEM block, a blank row, the SEO block and another blank row. The domain list comes
        /// from the first engine's first record and is reused for every engine.
        /// </summary>
        private void setDistributionResult(Dictionary<SearchEngine, List<KeywordRecord>> keywordRecordDic, DataTable distributionTable)
        {
            List<String> domains = getDomains(keywordRecordDic);
            foreach (SearchEngine se in keywordRecordDic.Keys)
            {
                // semDisDic is keyed by domain and must hold every entry of the domain list.
                // getSemDistribution ensures this by adding each distinct domain, even one whose
                // counts are all zero.
                Dictionary<String, SemDistribution> semDisDic = getSemDistribution(domains.ToArray(), keywordRecordDic[se]);
                Dictionary<String, SeoDistribution> seoDisDic = getSeoDistribution(domains.ToArray(), keywordRecordDic[se]);
                // 设置SEM 和 SEO的分布情况
                setSemDistributionResult(keywordRecordDic, distributionTable, semDisDic, se);
                //插入一个空行
                distributionTable.Rows.Add(distributionTable.NewRow());
                setSeoDistributionResult(keywordRecordDic, distributionTable, seoDisDic, se);
                //插入一个空行
                distributionTable.Rows.Add(distributionTable.NewRow());
            }
        }

        /// <summary>
        /// Returns the keyword count of the first engine the dictionary yields, treating that
        /// engine's list as representative of all engines. Returns 0 for a null or empty
        /// dictionary.
        /// </summary>
        public int getKeywordCnt(Dictionary<SearchEngine, List<KeywordRecord>> keywordRecordDic)
        {
            if (keywordRecordDic == null || keywordRecordDic.Count == 0) return 0;
            int keywordCnt = 0;
            foreach (SearchEngine se in keywordRecordDic.Keys)
            {
                keywordCnt = keywordRecordDic[se].Count;
                break;
            }
            return keywordCnt;
        }

        /// <summary>
        /// Returns the page count of the first record of the first engine. That engine's list must
        /// be non-empty, since indexing [0] on an empty list throws.
        /// </summary>
        public int getMonitorPageCnt(Dictionary<SearchEngine, List<KeywordRecord>> keywordRecordDic)
        {
            if (keywordRecordDic == null || keywordRecordDic.Count == 0) return 0;
            int PageCnt = 0;
            foreach (SearchEngine se in keywordRecordDic.Keys)
            {
                PageCnt = keywordRecordDic[se][0].PageCount;
                break;
            }
            return PageCnt;
        }

        /// <summary>
        /// Returns the domain list (ours first, then competitors) of the first record of the first
        /// engine. An empty dictionary gives an empty list. Callers use the result as the domain
        /// set for every engine.
        /// </summary>
        public List<string> getDomains(Dictionary<SearchEngine, List<KeywordRecord>> keywordRecordDic)
        {
            List<string> domainList = new List<string>();
            foreach (SearchEngine se in keywordRecordDic.Keys)
            {
                var ourdomain = keywordRecordDic[se][0].OurDomain;
                var competitorDomainList = keywordRecordDic[se][0].CompetitorDomainList;
                domainList.Add(ourdomain);
                if (competitorDomainList != null && competitorDomainList.Count > 0) domainList.AddRange(competitorDomainList);
                break;
            }
            return domainList;
        }

        /// <summary>
        /// Per-record form used by the relation-set, description and misuse helpers. It yields the
        /// same list as getAllDomains.
        /// </summary>
        public List<string> getDomains(KeywordRecord keywordRecord)
        {
            List<string> domainList = new List<string>();
            var ourdomain = keywordRecord.OurDomain;
            var competitorDomainList = keywordRecord.CompetitorDomainList;
            domainList.Add(ourdomain);
            if (competitorDomainList != null && competitorDomainList.Count > 0) domainList.AddRange(competitorDomainList);
            return domainList;
        }

        /**
        * 设置SEM的结果列
        * @param keywordRecordDic
        * @param distributionTable
        */
        private void setSemDistributionResult(Dictionary<SearchEngine, List<KeywordRecord>> keywordRecordDic, DataTable distributionTable, Dictionary<String, SemDistribution> semDisDic, SearchEngine se)
        {
            // Appends ten rows for one engine: domain names, a unit caption, coverage, first-page
            // top 1, first-page left (or top), first-page right (or bottom), page 2, page 3, then
            // the two rounded averages. Row labels switch between left/right and top/bottom by
            // device.
            int device = Settings.GetInstance().Device;
            List<string> domainList = getDomains(keywordRecordDic);
            DataRow dataRow = distributionTable.NewRow();
            dataRow["col0"] = getSearchEnginName(se) + " SEM";
            for (int i = 1; i <= domainList.Count; i++)
            {
                dataRow["col" + i] = domainList[i - 1];
            }
            distributionTable.Rows.Add(dataRow);
            dataRow = distributionTable.NewRow();
            dataRow["col0"] = "SEM分布";
            for (int i = 1; i <= domainList.Count; i++)
            {
                dataRow["col" + i] = "关键词数";
            }
            distributionTable.Rows.Add(dataRow);
            dataRow = distributionTable.NewRow();
            dataRow["col0"] = "SEM覆盖";
            for (int i = 1; i <= domainList.Count; i++)
            {
                // Every lookup by domain name throws if the domain is missing from semDisDic. The
                // domain list here must therefore be the same one that was passed to
                // getSemDistribution.
                dataRow["col" + i] = semDisDic[domainList[i - 1]].totalCnt;
            }
            distributionTable.Rows.Add(dataRow);
            dataRow = distributionTable.NewRow();
            dataRow["col0"] = device == 0 ? "SEM首页左侧TOP1" : "SEM首页顶部TOP1";
            for (int i = 1; i <= domainList.Count; i++)
            {
                dataRow["col" + i] = semDisDic[domainList[i - 1]].firstPageTop1Cnt;
            }
            distributionTable.Rows.Add(dataRow);
            dataRow = distributionTable.NewRow();
            dataRow["col0"] = device == 0 ? "SEM首页左侧" : "SEM首页顶部";
            for (int i = 1; i <= domainList.Count; i++)
            {
                dataRow["col" + i] = semDisDic[domainList[i - 1]].firstPageLeftSemCnt;
            }
            distributionTable.Rows.Add(dataRow);
            dataRow = distributionTable.NewRow();
            dataRow["col0"] = device == 0 ? "SEM首页右侧" : "SEM首页底部";
            for (int i = 1; i <= domainList.Count; i++)
            {
                dataRow["col" + i] = semDisDic[domainList[i - 1]].firstPageRightSemCnt;
            }
            distributionTable.Rows.Add(dataRow);
            dataRow = distributionTable.NewRow();
            dataRow["col0"] = "SEM第二页";
            for (int i = 1; i <= domainList.Count; i++)
            {
                dataRow["col" + i] = semDisDic[domainList[i - 1]].secondPageSemCnt;
            }
            distributionTable.Rows.Add(dataRow);
            dataRow = distributionTable.NewRow();
            dataRow["col0"] = "SEM第三页";
            for (int i = 1; i <= domainList.Count; i++)
            {
                dataRow["col" + i] = semDisDic[domainList[i - 1]].thirdPageSemCnt;
            }
            distributionTable.Rows.Add(dataRow);
            //新添加的SEM 1st平均排名
            dataRow = distributionTable.NewRow();
            dataRow["col0"] = "SEM首页平均排名";
            for (int i = 1; i <= domainList.Count; i++)
            {
                // Averages are rounded to two decimals. A domain with no first-page ad shows 0, as
                // set in getSemDistribution.
                dataRow["col" + i] = Math.Round(semDisDic[domainList[i - 1]].avg1stpos, 2);
            }
            distributionTable.Rows.Add(dataRow);
            dataRow = distributionTable.NewRow();
            dataRow["col0"] = "SEM平均排名";
            for (int i = 1; i <= domainList.Count; i++)
            {
                dataRow["col" + i] = Math.Round(semDisDic[domainList[i - 1]].avgpos, 2);
            }
            distributionTable.Rows.Add(dataRow);


        }

        /**
        * 设置SEO的结果列
        * @param keywordRecordDic
        * @param distributionTable
        */
        private void setSeoDistributionResult(Dictionary<SearchEngine, List<KeywordRecord>> keywordRecordDic, DataTable distributionTable, Dictionary<String, SeoDistribution> seoDisDic, SearchEngine se)
        {
            // Appends seven rows for one engine: domain names, a unit caption, coverage,
            // first-page top three, first page, page 2 and page 3. The same domain-list rule as in
            // setSemDistributionResult applies to the seoDisDic lookups.
            int device = Settings.GetInstance().Device;
            List<string> domainList = getDomains(keywordRecordDic);
            DataRow dataRow = distributionTable.NewRow();
            // The heading uses the SearchEngine enum's own name, whereas the SEM block heading
            // uses the display name from getSearchEnginName.
            dataRow["col0"] = se + " SEO";
            for (int i = 1; i <= domainList.Count; i++)
            {
                dataRow["col" + i] = domainList[i - 1];
            }
            distributionTable.Rows.Add(dataRow);
            dataRow = distributionTable.NewRow();
            dataRow["col0"] = "SEO分布";
            for (int i = 1; i <= domainList.Count; i++)
            {
                dataRow["col" + i] = "关键词数";
            }
            distributionTable.Rows.Add(dataRow);
            dataRow = distributionTable.NewRow();
            dataRow["col0"] = "SEO覆盖";
            for (int i = 1; i <= domainList.Count; i++)
            {
                dataRow["col" + i] = seoDisDic[domainList[i - 1]].totalCnt;
            }
            distributionTable.Rows.Add(dataRow);
            dataRow = distributionTable.NewRow();
            dataRow["col0"] = "SEO首页前三";
            for (int i = 1; i <= domainList.Count; i++)
            {
                dataRow["col" + i] = seoDisDic[domainList[i - 1]].firstPageTop3Cnt;
            }
            distributionTable.Rows.Add(dataRow);
            dataRow = distributionTable.NewRow();
            dataRow["col0"] = "SEO首页";
            for (int i = 1; i <= domainList.Count; i++)
            {
                dataRow["col" + i] = seoDisDic[domainList[i - 1]].firstPageSeoCnt;
            }
            distributionTable.Rows.Add(dataRow);
            dataRow = distributionTable.NewRow();
            dataRow["col0"] = "SEO第二页";
            for (int i = 1; i <= domainList.Count; i++)
            {
                dataRow["col" + i] = seoDisDic[domainList[i - 1]].secondPageSeoCnt;
            }
            distributionTable.Rows.Add(dataRow);
            dataRow = distributionTable.NewRow();
            dataRow["col0"] = "SEO第三页";
            for (int i = 1; i <= domainList.Count; i++)
            {
                dataRow["col" + i] = seoDisDic[domainList[i - 1]].thirdPageSeoCnt;
            }
            distributionTable.Rows.Add(dataRow);
        }

        /// <summary>
        /// Builds the competition report in a fixed order: summary rows, a two-row statistic
        /// header, six statistic rows, a three-row detail header, then one detail row per keyword.
        /// The V2 builder sets the column count at 11 per engine, the width the detail rows need.
        /// The statistic rows use only the first 2×engines of those columns.
        /// </summary>
        public DataTable getCompetitionTableV2(
            Dictionary<SearchEngine, List<KeywordRecord>> keywordRecordDic)
        {
            DataTable table = getInitializedCompetitionTableV2(keywordRecordDic);
            List<SearchEngine> seList = keywordRecordDic.Keys.ToList();
            setKeywordStatisticTableHeader(table, seList);
            setKeywordStatisticValues(table, seList, keywordRecordDic);
            setKeywordDetailTableHeader(table, seList);
            setKeywordDetailValues(table, seList, keywordRecordDic);
            return table;
        }

        /// <summary>
        /// Variant of the summary builder with 8 columns per engine. It takes the region name from
        /// Settings rather than from the records.
        /// </summary>
        private DataTable getInitializedCompetitionTable(
            Dictionary<SearchEngine, List<KeywordRecord>> keywordRecordDic)
        {
            int keywordCnt = getKeywordCnt(keywordRecordDic);
            int monitorPageCnt = getMonitorPageCnt(keywordRecordDic);
            DateTime monitorTime = DateTime.Now;
            List<string> domainList = getDomains(keywordRecordDic);
            DataTable table = new DataTable();
            //初始化列
            table.Columns.Add("col0");
            // With 8 columns per engine, two engines give col0 plus col1 to col16.
            int comCnt = keywordRecordDic.Keys.Count * 8;
            for (int i = 1; i <= comCnt; i++)
            {
                table.Columns.Add("col" + i);
            }
            //第0行
            var dataRow = table.NewRow();
            dataRow["col0"] = "竞争分析报告";
            table.Rows.Add(dataRow);
            //第1行
            dataRow = table.NewRow();
            dataRow["col0"] = "关键词监控总数";
            dataRow["col1"] = keywordCnt;
            table.Rows.Add(dataRow);
            //第2行
            dataRow = table.NewRow();
            dataRow["col0"] = "监控网站数";
            dataRow["col1"] = domainList.Count;
            table.Rows.Add(dataRow);
            //第3行
            dataRow = table.NewRow();
            dataRow["col0"] = "监控页数";
            dataRow["col1"] = monitorPageCnt;
            table.Rows.Add(dataRow);
            dataRow = table.NewRow();
            dataRow["col0"] = "监测时间";
            dataRow["col1"] = monitorTime;
            table.Rows.Add(dataRow);
            //第四行
            dataRow = table.NewRow();
            dataRow["col0"] = "监测地域";
            dataRow["col1"] = Settings.GetInstance().GlobalRegion.RegionName;
            table.Rows.Add(dataRow);
            dataRow = table.NewRow();
            dataRow["col0"] = "设备";
            dataRow["col1"] = Settings.GetInstance().Device == 0 ? "PC" : "移动";
            table.Rows.Add(dataRow);
            return table;
        }

        /// <summary>
        /// Adds col0 plus 11 columns per engine, matching the 11 detail values per engine that
        /// setKeywordDetailValues writes. With two engines that is col0 to col22. The seven summary
        /// rows each put their value in col1.
        /// </summary>
        private DataTable getInitializedCompetitionTableV2(
            Dictionary<SearchEngine, List<KeywordRecord>> keywordRecordDic)
        {
            int keywordCnt = getKeywordCnt(keywordRecordDic);
            int monitorPageCnt = getMonitorPageCnt(keywordRecordDic);
            DateTime monitorTime = DateTime.Now;
            List<string> domainList = getDomains(keywordRecordDic);
            DataTable table = new DataTable();
            //初始化列
            table.Columns.Add("col0");
            int comCnt = keywordRecordDic.Keys.Count * 11;
            for (int i = 1; i <= comCnt; i++)
            {
                table.Columns.Add("col" + i);
            }
            //第0行
            var dataRow = table.NewRow();
            dataRow["col0"] = "竞争分析报告";
            table.Rows.Add(dataRow);
            //第1行
            dataRow = table.NewRow();
            dataRow["col0"] = "关键词监控总数";
            dataRow["col1"] = keywordCnt;
            table.Rows.Add(dataRow);
            //第2行
            dataRow = table.NewRow();
            dataRow["col0"] = "监控网站数";
            dataRow["col1"] = domainList.Count;
            table.Rows.Add(dataRow);
            //第3行
            dataRow = table.NewRow();
            dataRow["col0"] = "监控页数";
            dataRow["col1"] = monitorPageCnt;
            table.Rows.Add(dataRow);
            dataRow = table.NewRow();
            dataRow["col0"] = "监测时间";
            dataRow["col1"] = monitorTime;
            table.Rows.Add(dataRow);
            //第四行
            dataRow = table.NewRow();
            dataRow["col0"] = "监测地域";
            // The region comes from the first record of the first engine. getRegionName shows a
            // null region or an empty name as local (本地).
            dataRow["col1"] = getRegionName(getMonitorRegion(keywordRecordDic));
            table.Rows.Add(dataRow);
            dataRow = table.NewRow();
            dataRow["col0"] = "设备";
            dataRow["col1"] = Settings.GetInstance().Device == 0 ? "PC" : "移动";
            table.Rows.Add(dataRow);
            return table;
        }

        /// <summary>
        /// Adds two header rows. The second names each engine twice: once over its count column col
        /// i, and once over its ratio column col i+n (n engines). The first row labels only the
        /// first column of each group. With 3 engines, counts sit in col1 to col3 and ratios in
        /// col4 to col6.
        /// </summary>
        private void setKeywordStatisticTableHeader(DataTable competitionTable, List<SearchEngine> seList)
        {
            DataRow dataRow1 = competitionTable.NewRow();
            DataRow dataRow2 = competitionTable.NewRow();
            for (int i = 1; i <= seList.Count; i++)
            {
                var se = seList[i - 1];
                string seName = getSearchEnginName(se);
                dataRow2["col" + i] = seName;
                dataRow2["col" + (i + seList.Count)] = seName;
                if (i == 1)
                {
                    dataRow1["col" + i] = "词数";
                    dataRow1["col" + (i + seList.Count)] = "占比";
                }
            }
            competitionTable.Rows.Add(dataRow1);
            competitionTable.Rows.Add(dataRow2);
        }

        /// <summary>
        /// Returns the Agent of the first record of the first engine, or OTHER when the dictionary
        /// is empty.
        /// </summary>
        public Entity.Agent getMonitorAgent(Dictionary<SearchEngine, List<KeywordRecord>> keywordRecordDic)
        {
            Entity.Agent Agent = Entity.Agent.OTHER;
            foreach (SearchEngine se in keywordRecordDic.Keys)
            {
                Agent = keywordRecordDic[se][0].Agent; // 获得区域的设置
                break;
            }
            return Agent;
        }

        /// <summary>
        /// Returns the Region of the first record of the first engine, or null when the dictionary
        /// is empty.
        /// </summary>
        public Entity.RemoteRegion getMonitorRegion(Dictionary<SearchEngine, List<KeywordRecord>> keywordRecordDic)
        {
            Entity.RemoteRegion Region = null;
            foreach (SearchEngine se in keywordRecordDic.Keys)
            {
                Region = keywordRecordDic[se][0].Region; // 获得区域的设置
                break;
            }
            return Region;
        }

        /// <summary>
        /// Fills the keyword-set statistics per engine: our exclusive, competitors' exclusive and
        /// overlapping keywords for SEM, then the same three for SEO. Each count goes to col i and
        /// its share of the engine's keyword count to col i+n, as a percentage rounded to two
        /// decimals. For example, 3 of 8 keywords gives 37.5%. Only the first six rows are added to
        /// the table.
        /// </summary>
        private void setKeywordStatisticValues(DataTable competitionTable, List<SearchEngine> seList,
            Dictionary<SearchEngine, List<KeywordRecord>> keywordRecordDic)
        {
            DataRow dataRow1 = competitionTable.NewRow();
            DataRow dataRow2 = competitionTable.NewRow();
            DataRow dataRow3 = competitionTable.NewRow();
            DataRow dataRow4 = competitionTable.NewRow();
            DataRow dataRow5 = competitionTable.NewRow();
            DataRow dataRow6 = competitionTable.NewRow();
            DataRow dataRow7 = competitionTable.NewRow();
            DataRow dataRow8 = competitionTable.NewRow();
            dataRow1["col0"] = "本网站SEM独有";
            dataRow2["col0"] = "竞争对手SEM独有";
            dataRow3["col0"] = "SEM覆盖重合";
            dataRow4["col0"] = "本网站SEO独有";
            dataRow5["col0"] = "竞争对手SEO独有";
            dataRow6["col0"] = "SEO覆盖重合";
            dataRow7["col0"] = "本网站ZONE独有";
            dataRow8["col0"] = "竞争对手ZONE独有";
            for (int i = 1; i <= seList.Count; i++)
            {
                SearchEngine se = seList[i - 1];
                List<KeywordRecord> keywordRecordList = keywordRecordDic[se];
                // Our domain and the competitors are read from the engine's first record, so all
                // records of an engine are treated as sharing them. The list must be non-empty.
                string ourDomain = keywordRecordList[0].OurDomain;
                List<string> competitorDomainList = keywordRecordList[0].CompetitorDomainList;
                List<KeywordRecord> exclusiveDomainSemKeywordList =
                    getExclusiveDomainSemKeywordList(ourDomain, keywordRecordList);
                List<KeywordRecord> exclusiveDomainsSemKeywordList =
                    getExclusiveDomainsSemKeywordList(competitorDomainList, keywordRecordList);
                List<KeywordRecord> intersectionDomainsSemKeywordList =
                    getIntersectionDomainsSemKeywordList(ourDomain, competitorDomainList, keywordRecordList);
                List<KeywordRecord> exclusiveDomainSeoKeywordList =
                    getExclusiveDomainSeoKeywordList(ourDomain, keywordRecordList);
                List<KeywordRecord> exclusiveDomainsSeoKeywordList =
                    getExclusiveDomainsSeoKeywordList(competitorDomainList, keywordRecordList);
                List<KeywordRecord> intersectionDomainsSeoKeywordList =
                    getIntersectionDomainsSeoKeywordList(ourDomain, competitorDomainList, keywordRecordList);
                dataRow1["col" + i] = exclusiveDomainSemKeywordList.Count;
                // The ratio is count×100 divided by the engine's keyword count, rounded and then
                // suffixed with %, so the cell holds text rather than a number.
                dataRow1["col" + (i + seList.Count)] =
                    (Math.Round(Convert.ToDouble(exclusiveDomainSemKeywordList.Count) * 100 /
                                Convert.ToDouble(keywordRecordList.Count), 2) + "%").ToString();
                dataRow2["col" + i] = exclusiveDomainsSemKeywordList.Count;
                dataRow2["col" + (i + seList.Count)] =
                    (Math.Round(Convert.ToDouble(exclusiveDomainsSemKeywordList.Count) * 100 /
                                Convert.ToDouble(keywordRecordList.Count), 2) + "%").ToString();
                dataRow3["col" + i] = intersectionDomainsSemKeywordList.Count;
                dataRow3["col" + (i + seList.Count)] =
                    (Math.Round(Convert.ToDouble(intersectionDomainsSemKeywordList.Count) * 100 /
                                Convert.ToDouble(keywordRecordList.Count), 2) + "%").ToString();
                dataRow4["col" + i] = exclusiveDomainSeoKeywordList.Count;
                dataRow4["col" + (i + seList.Count)] =
                    (Math.Round(Convert.ToDouble(exclusiveDomainSeoKeywordList.Count) * 100 /
                                Convert.ToDouble(keywordRecordList.Count), 2) + "%").ToString();
                dataRow5["col" + i] = exclusiveDomainsSeoKeywordList.Count;
                dataRow5["col" + (i + seList.Count)] =
                    (Math.Round(Convert.ToDouble(exclusiveDomainsSeoKeywordList.Count) * 100 /
                                Convert.ToDouble(keywordRecordList.Count), 2) + "%").ToString();
                dataRow6["col" + i] = intersectionDomainsSeoKeywordList.Count;
                dataRow6["col" + (i + seList.Count)] =
                    (Math.Round(Convert.ToDouble(intersectionDomainsSeoKeywordList.Count) * 100 /
                                Convert.ToDouble(keywordRecordList.Count), 2) + "%").ToString();
            }
            competitionTable.Rows.Add(dataRow1);
            competitionTable.Rows.Add(dataRow2);
            competitionTable.Rows.Add(dataRow3);
            competitionTable.Rows.Add(dataRow4);
            competitionTable.Rows.Add(dataRow5);
            competitionTable.Rows.Add(dataRow6);
        }

        /// <summary>
        /// A keyword is exclusive to the domain when, among the tracked domains of that record, the
        /// domain is the only one with a paid ad on any page. A related set {ours} qualifies, while
        /// {ours, rival} and an empty set do not.
        /// </summary>
        public List<KeywordRecord> getExclusiveDomainSemKeywordList(string domain,
            List<KeywordRecord> keywordRecordList)
        {
            List<KeywordRecord> exclusiveKeywordList = new List<KeywordRecord>();
            for (int i = 0; i < keywordRecordList.Count; i++)
            {
                KeywordRecord keywordRecord = keywordRecordList[i];
                HashSet<string> relatedDomainList = getKeywordSemRelatedDomainList(keywordRecord);
                // Checking Count == 1 together with Contains means no other tracked domain
                // advertised on this keyword.
                if (relatedDomainList.Contains(domain) && relatedDomainList.Count == 1)
                    exclusiveKeywordList.Add(keywordRecord);
            }
            return exclusiveKeywordList;
        }

        /// <summary>
        /// Collects the tracked domains (ours and this record's competitors) whose Website matches
        /// any brand-zone item on any page. Unlike the SEM and SEO versions, no position is
        /// checked: appearing in BrandItems is enough.
        /// </summary>
        private HashSet<string> GetKeywordZoneRelatedDomainList(KeywordRecord keywordRecord)
        {
            List<string> domainList = getDomains(keywordRecord);
            HashSet<string> retDomainList = new HashSet<string>();
            Dictionary<int, PageRecord> pageDic = keywordRecord.PageRecordInfoDic;
            foreach (int page in pageDic.Keys)
            {
                if (pageDic[page] != null)
                {
                    RecordItem[] brandItems = pageDic[page] != null ? pageDic[page].BrandItems : null;//Zone展示区域
                    if (brandItems != null)
                    {
                        for (int i = 0; i < brandItems.Length; i++)
                        {
                            RecordItem item = brandItems[i];
                            string url = item.Website;
                            for (int j = 0; j < domainList.Count; j++)
                            {
                                string domain = domainList[j];
                                if (belongDomainYn(domain, url))
                                {
                                    retDomainList.Add(domain);
                                }
                            }
                        }
                    }
                }
            }
            return retDomainList;
        }

        /// <summary>
        /// Returns the set of tracked domains that have at least one ad (SemPos &gt; 0) on any page
        /// of the record. The HashSet keeps each domain once however many ads it has, so Count is
        /// the number of distinct tracked advertisers.
        /// </summary>
        private HashSet<string> getKeywordSemRelatedDomainList(KeywordRecord keywordRecord)
        {
            List<string> domainList = getDomains(keywordRecord);
            HashSet<string> retDomainList = new HashSet<string>();
            Dictionary<int, PageRecord> semPageDic = keywordRecord.PageRecordInfoDic;
            foreach (int page in semPageDic.Keys)
            {
                if (semPageDic[page] != null)
                {
                    RecordItem[] items = semPageDic[page] != null ? semPageDic[page].RecordItems : null;
                    if (items != null)
                    {
                        for (int i = 0; i < items.Length; i++)
                        {
                            RecordItem item = items[i];
                            string url = item.Website;
                            for (int j = 0; j < domainList.Count; j++)
                            {
                                string domain = domainList[j];
                                if (belongDomainYn(domain, url) && item.SemPos > 0)
                                {
                                    retDomainList.Add(domain);
                                }
                            }
                        }
                    }
                }
            }
            return retDomainList;
        }

        /// <summary>
        /// Adds three header rows. The first is a caption. The second puts the engine name above
        /// the first column of each engine's 11-column group. The third holds the 11 sub-headings:
        /// SEO, SEM and ZONE coverage for us, for competitors and our advantage, then competitor
        /// count and competition ratio.
        /// </summary>
        private void setKeywordDetailTableHeader(DataTable competitionTable, List<SearchEngine> seList)
        {
            DataRow dataRow1 = competitionTable.NewRow();
            DataRow dataRow2 = competitionTable.NewRow();
            DataRow dataRow3 = competitionTable.NewRow();
            dataRow1["col0"] = "关键词明细";
            dataRow3["col0"] = "关键词";
            // comCnt keeps running across engines, so the second engine's group starts at col12.
            // This matches the i*11 offset in setKeywordDetailValues.
            int comCnt = 1;
            for (int i = 1; i <= seList.Count; i++)
            {
                dataRow2["col" + comCnt] = getSearchEnginName(seList[i - 1]);
                dataRow3["col" + (comCnt++)] = "本网站\r\nSEO覆盖";
                dataRow3["col" + (comCnt++)] = "竞争对手\r\nSEO覆盖";
                dataRow3["col" + (comCnt++)] = "本站SEO\r\n排名优势";
                dataRow3["col" + (comCnt++)] = "本网站\r\nSEM覆盖";
                dataRow3["col" + (comCnt++)] = "竞争对手\r\nSEM覆盖";
                dataRow3["col" + (comCnt++)] = "本站SEM\r\n排名优势";
                dataRow3["col" + (comCnt++)] = "本网站\r\nZONE覆盖";
                dataRow3["col" + (comCnt++)] = "竞争对手\r\nZONE覆盖";
                dataRow3["col" + (comCnt++)] = "本站ZONE\r\n排名优势";
                dataRow3["col" + (comCnt++)] = "竞争数";
                dataRow3["col" + (comCnt++)] = "竞争度";
            }
            competitionTable.Rows.Add(dataRow1);
            competitionTable.Rows.Add(dataRow2);
            competitionTable.Rows.Add(dataRow3);
        }

        /// <summary>
        /// Returns one display name per engine family, with the PC and mobile variants sharing a
        /// name. Any other enum value yields null.
        /// </summary>
        public string getSearchEnginName(SearchEngine se)
        {
            string seName = null;
            switch (se)
            {
                case SearchEngine.BAIDU:
                case SearchEngine.BAIDUMOBILE:
                    seName = "百度";
                    break;
                case SearchEngine.SOGOU:
                case SearchEngine.SOGOUMOBILE:
                    seName = "搜狗";
                    break;
                case SearchEngine.QIHOO:
                case SearchEngine.QIHOOMOBILE:
                    seName = "360";
                    break;
            }
            return seName;
        }

        /// <summary>
        /// Writes one row per keyword of the first engine. For engine i it reads the record at the
        /// same index k, so every engine's list must hold the same keywords in the same order, with
        /// at least as many entries.
        /// </summary>
        private void setKeywordDetailValues(DataTable competitionTable, List<SearchEngine> seList, Dictionary<SearchEngine, List<KeywordRecord>> keywordRecordDic)
        {
            // The total competitor count, used as the competition-ratio denominator, is taken from
            // the first engine's first record.
            List<String> compDomainList = getCompetitorDomains(keywordRecordDic);
            int comCnt = 0;
            List<KeywordRecord> keywordRecordList = keywordRecordDic[seList[0]];
            for (int k = 0; k < keywordRecordList.Count; k++)
            {
                DataRow dataRow = competitionTable.NewRow();
                dataRow["col0"] = keywordRecordList[k].Keyword;
                for (int i = 0; i < seList.Count; i++)
                {
                    // Engine i's values occupy col(11i+1) to col(11i+11), matching
                    // setKeywordDetailTableHeader.
                    comCnt = i * 11;
                    KeywordRecord keywordRecord = keywordRecordDic[seList[i]][k];
                    string ourDomain = keywordRecord.OurDomain;
                    string[] compDomains = null;
                    if (keywordRecord.CompetitorDomainList != null && keywordRecord.CompetitorDomainList.Count > 0)
                        compDomains = keywordRecord.CompetitorDomainList.ToArray();
                    HashSet<string> seoRelatedDomainList = getKeywordSeoRelatedDomainList(keywordRecord);
                    HashSet<string> semRelatedDomainList = getKeywordSemRelatedDomainList(keywordRecord);
                    HashSet<string> zoneRelatedDomainList = GetKeywordZoneRelatedDomainList(keywordRecord);

                    //SEO
                    dataRow["col" + (comCnt + 1)] = seoRelatedDomainList.Contains(ourDomain) ? "有" : "无";//覆盖
                    dataRow["col" + (comCnt + 2)] = "无";//竞争对手
                    if (compDomains != null && compDomains.Length > 0)
                    {
                        for (int j = 0; j < compDomains.Length; j++)
                        {
                            if (seoRelatedDomainList.Contains(compDomains[j]))
                            {
                                dataRow["col" + (comCnt + 2)] = "有";
                                break;
                            }
                        }
                    }
                    // Our SEO advantage is 有 only when we appear organically and no competitor
                    // does. It is derived from the two cells just written, so those must be set
                    // first.
                    dataRow["col" + (comCnt + 3)] = (dataRow["col" + (comCnt + 1)].ToString() == "有" && dataRow["col" + (comCnt + 2)].ToString() == "无") ? "有" : "无";
                    //SEM
                    dataRow["col" + (comCnt + 4)] = semRelatedDomainList.Contains(ourDomain) ? "有" : "无";//覆盖
                    dataRow["col" + (comCnt + 5)] = "无";//竞争对手
                    if (compDomains != null && compDomains.Length > 0)
                    {
                        for (int j = 0; j < compDomains.Length; j++)
                        {
                            if (semRelatedDomainList.Contains(compDomains[j]))
                            {
                                dataRow["col" + (comCnt + 5)] = "有";
                                break;
                            }
                        }
                    }
                    dataRow["col" + (comCnt + 6)] = (dataRow["col" + (comCnt + 4)].ToString() == "有" && dataRow["col" + (comCnt + 5)].ToString() == "无") ? "有" : "无";
                    // Our domain is removed only after the SEM advantage has been decided, so the
                    // competitor count below counts just the other tracked domains with ads.
                    semRelatedDomainList.Remove(ourDomain);
                    //ZONE
                    dataRow["col" + (comCnt + 7)] = zoneRelatedDomainList.Contains(ourDomain) ? "有" : "无";//覆盖
                    dataRow["col" + (comCnt + 8)] = "无";//竞争对手
                    if (compDomains != null && compDomains.Length > 0)
                    {
                        for (int j = 0; j < compDomains.Length; j++)
                        {
                            if (zoneRelatedDomainList.Contains(compDomains[j]))
                            {
                                dataRow["col" + (comCnt + 8)] = "有";
                                break;
                            }
                        }
                    }
                    dataRow["col" + (comCnt + 9)] = (dataRow["col" + (comCnt + 7)].ToString() == "有" && dataRow["col" + (comCnt + 8)].ToString() == "无") ? "有" : "无";

                    dataRow["col" + (comCnt + 10)] = semRelatedDomainList.Count;
                    //计算竞争程度
                    double competition = compDomainList.Count > 0 ? Convert.ToDouble(semRelatedDomainList.Count) / Convert.ToDouble(compDomainList.Count) : 0;
                    dataRow["col" + (comCnt + 11)] = Math.Round(competition * 100, 2) + "%";
                }
                competitionTable.Rows.Add(dataRow);
            }
        }

        /// <summary>
        /// A keyword counts when it has at least one tracked advertiser and every tracked
        /// advertiser is in the given competitor list, so our domain has no ad there. Returns an
        /// empty list when no competitors are given.
        /// </summary>
        public List<KeywordRecord> getExclusiveDomainsSemKeywordList(List<string> domainList,
            List<KeywordRecord> keywordRecordList)
        {
            string[] compDomains = null;
            if (domainList != null && domainList.Count > 0) compDomains = domainList.ToArray();
            List<KeywordRecord> exclusiveKeywordList = new List<KeywordRecord>();
            if (compDomains != null && compDomains.Length > 0)
            {
                for (int i = 0; i < keywordRecordList.Count; i++)
                {
                    KeywordRecord keywordRecord = keywordRecordList[i];
                    HashSet<string> relatedDomainList = getKeywordSemRelatedDomainList(keywordRecord);
                    // flag starts true and is cleared as soon as one related domain turns out not
                    // to be a competitor.
                    bool flag = true;
                    if (relatedDomainList != null && relatedDomainList.Count > 0)
                    {
                        foreach (string domain in relatedDomainList)
                        {
                            int notDomainCnt = 0;
                            for (int j = 0; j < compDomains.Length; j++)
                            {
                                if (domain != compDomains[j]) notDomainCnt++;
                            }
                            // notDomainCnt equals the competitor count only when the domain
                            // differs from every competitor, meaning it is not one of them. A
                            // single such domain disqualifies the keyword.
                            if (notDomainCnt == compDomains.Length)
                            {
                                flag = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // A keyword with no tracked advertiser at all is not counted as
                        // competitor-exclusive.
                        flag = false;
                    }
                    if (flag) exclusiveKeywordList.Add(keywordRecord);
                }
            }
            return exclusiveKeywordList;
        }

        /// <summary>
        /// Returns keywords where our domain and at least one competitor both advertise. The break
        /// adds a keyword once even if several competitors match. The result is empty when there
        /// are no competitors.
        /// </summary>
        public List<KeywordRecord> getIntersectionDomainsSemKeywordList(string ourDomain,
            List<string> domainList, List<KeywordRecord> keywordRecordList)
        {
            string[] compDomains = null;
            if (domainList != null && domainList.Count > 0) compDomains = domainList.ToArray();
            List<KeywordRecord> exclusiveKeywordList = new List<KeywordRecord>();
            if (compDomains != null && compDomains.Length > 0)
            {
                for (int i = 0; i < keywordRecordList.Count; i++)
                {
                    KeywordRecord keywordRecord = keywordRecordList[i];
                    HashSet<string> relatedDomainList = getKeywordSemRelatedDomainList(keywordRecord);
                    for (int j = 0; j < compDomains.Length; j++)
                    {
                        string domain = compDomains[j];
                        if (relatedDomainList.Contains(domain) && relatedDomainList.Contains(ourDomain))
                        {
                            exclusiveKeywordList.Add(keywordRecord);
                            break;
                        }
                    }
                }
            }
            return exclusiveKeywordList;
        }

        /// <summary>
        /// SEO twin of getExclusiveDomainSemKeywordList, using organic presence (Seopos &gt; 0)
        /// instead of ads.
        /// </summary>
        public List<KeywordRecord> getExclusiveDomainSeoKeywordList(string domain,
            List<KeywordRecord> keywordRecordList)
        {
            List<KeywordRecord> exclusiveKeywordList = new List<KeywordRecord>();
            for (int i = 0; i < keywordRecordList.Count; i++)
            {
                KeywordRecord keywordRecord = keywordRecordList[i];
                HashSet<string> relatedDomainList = getKeywordSeoRelatedDomainList(keywordRecord);
                if (relatedDomainList.Contains(domain) && relatedDomainList.Count == 1)
                    exclusiveKeywordList.Add(keywordRecord);
            }
            return exclusiveKeywordList;
        }

        /// <summary>
        /// Returns the tracked domains with at least one organic result (Seopos &gt; 0) on any page
        /// of the record.
        /// </summary>
        private HashSet<string> getKeywordSeoRelatedDomainList(KeywordRecord keywordRecord)
        {
            List<string> domainList = getDomains(keywordRecord);
            HashSet<string> retDomainList = new HashSet<string>();
            Dictionary<int, PageRecord> pageDic = keywordRecord.PageRecordInfoDic;
            foreach (int page in pageDic.Keys)
            {
                if (pageDic[page] != null)
                {
                    RecordItem[] items = pageDic[page].RecordItems;
                    if (items != null)
                    {
                        for (int i = 0; i < items.Length; i++)
                        {
                            RecordItem item = items[i];
                            string url = item.Website;
                            for (int j = 0; j < domainList.Count; j++)
                            {
                                string domain = domainList[j];
                                if (belongDomainYn(domain, url) && item.Seopos > 0)
                                {
                                    retDomainList.Add(domain);
                                }
                            }
                        }
                    }
                }
            }
            return retDomainList;
        }

        /// <summary>
        /// SEO twin of getExclusiveDomainsSemKeywordList. A keyword qualifies when it has organic
        /// results from tracked domains and all of those domains are competitors.
        /// </summary>
        public List<KeywordRecord> getExclusiveDomainsSeoKeywordList(List<string> domainList,
            List<KeywordRecord> keywordRecordList)
        {
            string[] compDomains = null;
            if (domainList != null && domainList.Count > 0) compDomains = domainList.ToArray();
            List<KeywordRecord> exclusiveKeywordList = new List<KeywordRecord>();
            if (compDomains != null && compDomains.Length > 0)
            {
                for (int i = 0; i < keywordRecordList.Count; i++)
                {
                    KeywordRecord keywordRecord = keywordRecordList[i];
                    HashSet<string> seoRelatedDomainList = getKeywordSeoRelatedDomainList(keywordRecord);
                    bool flag = true;
                    if (seoRelatedDomainList != null && seoRelatedDomainList.Count > 0)
                    {
                        foreach (string domain in seoRelatedDomainList)
                        {
                            int notDomainCnt = 0;
                            for (int j = 0; j < compDomains.Length; j++)
                            {
                                if (domain != compDomains[j]) notDomainCnt++;
                            }
                            if (notDomainCnt == compDomains.Length)
                            {
                                flag = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        flag = false;
                    }
                    if (flag) exclusiveKeywordList.Add(keywordRecord);
                }
            }
            return exclusiveKeywordList;
        }

        /// <summary>
        /// SEO twin of getIntersectionDomainsSemKeywordList. A keyword is added once when we and at
        /// least one competitor both rank organically.
        /// </summary>
        public List<KeywordRecord> getIntersectionDomainsSeoKeywordList(string ourDomain,
    List<string> domainList, List<KeywordRecord> keywordRecordList)
        {
            string[] compDomains = null;
            if (domainList != null && domainList.Count > 0) compDomains = domainList.ToArray();
            List<KeywordRecord> exclusiveKeywordList = new List<KeywordRecord>();
            if (compDomains != null && compDomains.Length > 0)
            {
                for (int i = 0; i < keywordRecordList.Count; i++)
                {
                    KeywordRecord keywordRecord = keywordRecordList[i];
                    HashSet<string> relatedDomainList = getKeywordSeoRelatedDomainList(keywordRecord);
                    for (int j = 0; j < compDomains.Length; j++)
                    {
                        string domain = compDomains[j];
                        if (relatedDomainList.Contains(domain) && relatedDomainList.Contains(ourDomain))
                        {
                            exclusiveKeywordList.Add(keywordRecord);
                            break;
                        }
                    }
                }
            }
            return exclusiveKeywordList;
        }

        /*取竞争对手list*/

        public List<string> getCompetitorDomains(Dictionary<SearchEngine, List<KeywordRecord>> keywordRecordDic)
        {
            // Returns the competitors of the first engine's first record only. The list is empty
            // when that record has none or the dictionary is empty.
            List<string> compDomainList = new List<string>();
            foreach (SearchEngine se in keywordRecordDic.Keys)
            {
                var ourdomain = keywordRecordDic[se][0].OurDomain;
                var competitorDomainList = keywordRecordDic[se][0].CompetitorDomainList;
                if (competitorDomainList != null) compDomainList.AddRange(competitorDomainList);
                break;
            }
            return compDomainList;
        }

        /// <summary>
        /// 按搜索引擎顺序取domainlist，新版本报表的顺序
        /// </summary>
        /// <param name="allKeywordRecords"></param>
        /// <returns></returns>
        public Dictionary<SearchEngine, DataTable> getMonitorResultTableDicV2(
            Dictionary<SearchEngine, List<KeywordRecord>> allKeywordRecords)
        {
            // 当已搜索引擎为维度时
            Dictionary<SearchEngine, List<KeywordMonitorResult>> keywordMonitorResultsDic = getKeywordMonitorResults(allKeywordRecords);
            // Whether snapshot columns get header labels depends on SaveLocalYn of the first
            // engine's first record. An empty first list leaves it false.
            bool SaveLocalYn = false;
            foreach (SearchEngine se in allKeywordRecords.Keys)
            {
                List<KeywordRecord> list = allKeywordRecords[se];
                if (list != null && list.Count > 0) SaveLocalYn = list[0].SaveLocalYn;
                break;
            }
            Dictionary<SearchEngine, DataTable> tableDic = new Dictionary<SearchEngine, DataTable>();
            // For each engine, the per-domain maximum SEM and SEO item counts over all keywords
            // decide how many column blocks each domain gets. They are computed before the table
            // is built so that header and values agree.
            foreach (SearchEngine se in keywordMonitorResultsDic.Keys)
            {
                List<KeywordMonitorResult> list = keywordMonitorResultsDic[se];
                Dictionary<string, int> semDomainMaxCntOnKeyword = getMostCntSemDomainDic(list);
                Dictionary<string, int> seoDomainMaxCntOnKeyword = getMostCntSeoDomainDic(list);
                tableDic.Add(se, getMonitorResultTableV2(list,
                    semDomainMaxCntOnKeyword, seoDomainMaxCntOnKeyword, se, SaveLocalYn));
            }
            // 返回报表
            return tableDic;
        }

        /// <summary>
        /// Condenses each keyword record into a KeywordMonitorResult: first organic URL, top left
        /// and right ad, first-page ad counts, zone URL, and each domain's SEM and SEO items
        /// grouped by page. The domain list comes from the first engine and is applied to every
        /// engine, so each result holds an entry for each of those domains.
        /// </summary>
        public Dictionary<SearchEngine, List<KeywordMonitorResult>> getKeywordMonitorResults(
            Dictionary<SearchEngine, List<KeywordRecord>> keywordRecordDic)
        {
            Dictionary<SearchEngine, List<KeywordMonitorResult>> keywordMonitorResultDic =
                new Dictionary<SearchEngine, List<KeywordMonitorResult>>();
            List<string> domainList = getDomains(keywordRecordDic);
            foreach (SearchEngine se in keywordRecordDic.Keys)
            {
                List<KeywordRecord> keywordRecordList = keywordRecordDic[se];
                keywordMonitorResultDic.Add(se, new List<KeywordMonitorResult>());
                for (int i = 0; i < keywordRecordList.Count; i++)
                {
                    KeywordRecord keywordRecord = keywordRecordList[i];
                    KeywordMonitorResult keywordMonitorResult = new KeywordMonitorResult();
                    keywordMonitorResult.keyword = keywordRecord.Keyword;
                    keywordMonitorResult.status = keywordRecord.Status;
                    keywordMonitorResult.firstLeftSemURL = getLeft1stSEMURL(keywordRecord.PageRecordInfoDic, 1);
                    keywordMonitorResult.firstRightSemURL = getRight1stSEMURL(keywordRecord.PageRecordInfoDic, 1);
                    // This calls the overload taking recordMsgDic, which gives the same value as
                    // get1stSEOURL(pageDic, page).
                    keywordMonitorResult.firstSeoURL = get1stSEOURL(keywordRecord.PageRecordInfoDic
                        , keywordRecord.RecordMsgDic, 1);
                    keywordMonitorResult.firstPageLeftSemCnt = getLeftSEMCnt(keywordRecord.PageRecordInfoDic, 1);
                    keywordMonitorResult.firstPageRightSemCnt = getRightSEMCnt(keywordRecord.PageRecordInfoDic, 1);
                    keywordMonitorResult.domainSemRecord = getDomainSemRecord(keywordRecord, domainList);
                    keywordMonitorResult.domainSeoRecord = getDomainSeoRecord(keywordRecord, domainList);
                    keywordMonitorResult.sourceRecordItemDic = keywordRecord.PageRecordInfoDic;
                    keywordMonitorResult.sourceRecordMsg = keywordRecord.RecordMsgDic;
                    keywordMonitorResult.ZoneUrl = GetZoneUrl(keywordRecord.PageRecordInfoDic, 1);
                    keywordMonitorResult.agent = keywordRecord.Agent;
                    keywordMonitorResult.Region = keywordRecord.Region;
                    keywordMonitorResultDic[se].Add(keywordMonitorResult);
                }
            }
            return keywordMonitorResultDic;
        }

        /// <summary>
        /// Returns the Url of the first brand-zone item on the page with a non-empty Url. Returns 无
        /// when the page, its BrandItems or such an item is missing.
        /// </summary>
        private string GetZoneUrl(Dictionary<int, PageRecord> pageDic, int page)
        {
            if (!pageDic.ContainsKey(page) || pageDic[page] == null || pageDic[page].BrandItems == null) return "无";
            RecordItem[] records = pageDic[page].BrandItems;
            string url = "无";
            foreach (RecordItem r in records)
            {
                if (!string.IsNullOrEmpty(r.Url))
                {
                    url = r.Url;
                    break;
                }
            }
            return url;
        }

        /// <summary>
        /// Maps each distinct domain to its ads grouped by page. Only ads on the side the record
        /// monitors are kept: Left keeps IsLeft ads, Right keeps right ads, All keeps both. Every
        /// domain gets an entry, empty if it has no ads, and the later lookups by domain rely on
        /// that.
        /// </summary>
        private Dictionary<string, Dictionary<int, List<RecordItem>>>
            getDomainSemRecord(KeywordRecord keywordRecord, List<string> domainList)
        {
            Dictionary<string, Dictionary<int, List<RecordItem>>> domainSemRecord =
                new Dictionary<string, Dictionary<int, List<RecordItem>>>();
            for (int i = 0; i < domainList.Count; i++)
            {
                string domain = domainList[i];
                // A domain listed twice (for example, our domain also named as a competitor) is
                // processed once, which avoids a duplicate-key exception on Add.
                if (domainSemRecord.ContainsKey(domain)) continue;
                domainSemRecord.Add(domain, new Dictionary<int, List<RecordItem>>());
                Dictionary<int, PageRecord> semPageDic = keywordRecord.PageRecordInfoDic;
                foreach (int page in semPageDic.Keys)
                {
                    RecordItem[] items = semPageDic[page] != null ? semPageDic[page].RecordItems : null;
                    if (items != null && items.Length > 0)
                    {
                        for (int j = 0; j < items.Length; j++)
                        {
                            RecordItem item = items[j];
                            if ((belongDomainYn(domain, item.Website) && item.SemPos > 0
                                && ((item.IsLeft && keywordRecord.Side == Side.Left)
                                || (!item.IsLeft && keywordRecord.Side == Side.Right)
                                || keywordRecord.Side == Side.All)))
                            {
                                if (!domainSemRecord[domain].ContainsKey(page))
                                {
                                    domainSemRecord[domain].Add(page, new List<RecordItem>());
                                }
                                domainSemRecord[domain][page].Add(item);
                            }
                        }
                    }
                }
            }
            return domainSemRecord;
        }

        /// <summary>
        /// For each domain, finds the largest number of kept ads any single keyword has across all
        /// its pages, with a minimum of 1. Counts of 0, 2 and 1 over three keywords give 2. A
        /// domain with no ads at all still gets 1, so it keeps one column block in the table.
        /// </summary>
        internal Dictionary<string, int> getMostCntSemDomainDic(List<KeywordMonitorResult> list)
        {
            // key是域名url，value是记录数
            Dictionary<string, int> resultDic = new Dictionary<string, int>();
            for (int i = 0; i < list.Count; i++)
            {
                KeywordMonitorResult record = list[i];
                Dictionary<string, Dictionary<int, List<RecordItem>>> semDomainResultDic = record.domainSemRecord;
                foreach (string domain in semDomainResultDic.Keys)
                {
                    if (!resultDic.ContainsKey(domain)) resultDic.Add(domain, 1);
                    int total = 0;
                    foreach (int page in semDomainResultDic[domain].Keys)
                    {
                        List<RecordItem> pageResult = semDomainResultDic[domain][page];
                        if (pageResult != null) total = total + pageResult.Count;
                    }
                    // Because the value starts at 1 and is only ever raised, the stored value is
                    // max(1, largest total).
                    if (total > resultDic[domain])
                    {
                        resultDic[domain] = total;
                    }
                }
            }
            return resultDic;
        }

        /// <summary>
        /// Gives the same result as the two-argument overload: the Url of the item with Seopos 1,
        /// or 无.
        /// </summary>
        public string get1stSEOURL(Dictionary<int, PageRecord> pageDic
            , Dictionary<int, string> recordMsgDic, int page)
        {
            if (!pageDic.ContainsKey(page) || pageDic[page] == null || pageDic[page].RecordItems == null) return "无";
            RecordItem[] records = pageDic[page].RecordItems;
            string url = "无";
            foreach (RecordItem r in records)
            {
                if (r.Seopos == 1)
                {
                    url = r.Url;
                    break;
                }
            }
            return url;
        }

        /// <summary>
        /// SEO version of getMostCntSemDomainDic, computed over domainSeoRecord with the same
        /// minimum of 1.
        /// </summary>
        internal Dictionary<string, int> getMostCntSeoDomainDic(List<KeywordMonitorResult> list)
        {
            // key是域名url，value是记录数
            Dictionary<string, int> resultDic = new Dictionary<string, int>();
            for (int i = 0; i < list.Count; i++)
            {
                KeywordMonitorResult record = list[i];
                Dictionary<string, Dictionary<int, List<RecordItem>>> seoDomainResultDic = record.domainSeoRecord;
                foreach (string domain in seoDomainResultDic.Keys)
                {
                    if (!resultDic.ContainsKey(domain)) resultDic.Add(domain, 1);
                    int total = 0;
                    foreach (int page in seoDomainResultDic[domain].Keys)
                    {
                        List<RecordItem> pageResult = seoDomainResultDic[domain][page];
                        if (pageResult != null) total = total + pageResult.Count;
                    }
                    if (total > resultDic[domain])
                    {
                        resultDic[domain] = total;
                    }
                }
            }
            return resultDic;
        }

        private DataTable getMonitorResultTableV2(
            List<KeywordMonitorResult> keywordMonitorResultList,
            Dictionary<string, int> mostCntSemDomainDic, Dictionary<string, int> mostCntSeoDomainDic,
            SearchEngine se, bool saveLocalYn)
        {
            // Column order follows the key order of the SEM maximum dictionary. The header and the
            // value writer both receive this list, so their offsets line up.
            List<string> domainList = mostCntSemDomainDic.Keys.ToList();
            DataTable monitorResultTable = getMonitorResultTableHeader(keywordMonitorResultList,
            mostCntSemDomainDic, mostCntSeoDomainDic, domainList, saveLocalYn);
            setMonitorResultValuesV2(monitorResultTable, keywordMonitorResultList,
                mostCntSemDomainDic, mostCntSeoDomainDic, domainList, se, saveLocalYn);
            return monitorResultTable;
        }

        /// <summary>
        /// Defines the monitor table's layout. It starts with 10 fixed columns. Each domain then
        /// gets 4-column SEM blocks (overall rank, page, side, side rank), repeated as often as its
        /// SEM maximum, and 2-column SEO blocks (page, rank), repeated as often as its SEO maximum.
        /// After those come monitoring time, region and PageCnt snapshot columns.
        /// </summary>
        private DataTable getMonitorResultTableHeader(List<KeywordMonitorResult> keywordMonitorResultList,
            Dictionary<string, int> mostCntSemDomainDic, Dictionary<string, int> mostCntSeoDomainDic,
            List<string> domainList, bool saveLocalYn)
        {
            int device = Settings.GetInstance().Device;
            string firstSideMsg = device == 0 ? "左侧" : "顶部"; ;
            string secondSideMsg = device == 0 ? "右侧" : "底部";
            DataTable monitorResultTable = new DataTable();
            //固定列
            for (int i = 0; i < 10; i++)
            {
                monitorResultTable.Columns.Add("col" + i);
            }
            int comCnt = 10;
            int semCnt;
            int seoCnt;
            // Example: two domains with SEM maxima 2 and 1 and SEO maxima 1 and 1 need 2×4+1×2 =
            // 10 and 1×4+1×2 = 6 columns. So col10 to col25 hold domain data, col26 the time,
            // col27 the region and col28 the single default snapshot column.
            foreach (string key in mostCntSemDomainDic.Keys)
            {
                semCnt = mostCntSemDomainDic[key];
                for (int i = 0; i < semCnt; i++)
                {
                    monitorResultTable.Columns.Add("col" + (comCnt++));
                    monitorResultTable.Columns.Add("col" + (comCnt++));
                    monitorResultTable.Columns.Add("col" + (comCnt++));
                    monitorResultTable.Columns.Add("col" + (comCnt++));
                }
            }
            foreach (string key in mostCntSeoDomainDic.Keys)
            {
                seoCnt = mostCntSeoDomainDic[key];
                for (int i = 0; i < seoCnt; i++)
                {
                    monitorResultTable.Columns.Add("col" + (comCnt++));
                    monitorResultTable.Columns.Add("col" + (comCnt++));
                }
            }
            monitorResultTable.Columns.Add("col" + (comCnt++));
            monitorResultTable.Columns.Add("col" + (comCnt++));
            // Snapshot columns are created even when saveLocalYn is false; only their header
            // labels are skipped below.
            for (int i = 0; i < PageCnt; i++)
            {
                monitorResultTable.Columns.Add("col" + (comCnt++));
            }
            //表头设置
            DataRow tr0 = monitorResultTable.NewRow();
            DataRow tr1 = monitorResultTable.NewRow();
            tr0["col0"] = "搜索引擎";
            tr0["col1"] = "监测设备";
            tr0["col2"] = "关键词";
            tr0["col3"] = "执行状态";
            tr0["col4"] = "SEO\r\n第一";
            tr0["col5"] = "ZONE展示";
            tr0["col6"] = "SEM\r\n" + firstSideMsg + "\r\n第一";
            tr0["col7"] = "SEM\r\n" + secondSideMsg + "\r\n第一";
            tr0["col8"] = "首页\r\n" + firstSideMsg + "\r\n广告\r\n条数";
            tr0["col9"] = "首页\r\n" + secondSideMsg + "\r\n广告\r\n条数";
            // Header labels restart at col10 and walk the domains in domainList order, giving each
            // domain its SEM blocks immediately followed by its SEO blocks. The value writer uses
            // the same order.
            comCnt = 10;
            for (int i = 0; i < domainList.Count; i++)
            {
                string domainName = domainList[i];
                int domainSemCnt = mostCntSemDomainDic[domainName];
                int domainSeoCnt = mostCntSeoDomainDic[domainName];
                for (int j = 0; j < domainSemCnt; j++)
                {
                    // The extra row tr1 carries the domain name only over the first column of that
                    // domain's SEM group, serving as a group caption. It is added before tr0, so
                    // it appears above the labels.
                    if (j == 0) tr1["col" + comCnt] = domainName;
                    tr0["col" + (comCnt++)] = domainName + " \r\nSEM\r\n综合\r\n排名";
                    tr0["col" + (comCnt++)] = domainName + " \r\nSEM\r\n所在页";
                    tr0["col" + (comCnt++)] = domainName + " \r\nSEM\r\n展示\r\n区域";
                    tr0["col" + (comCnt++)] = domainName + " \r\nSEM\r\n区域\r\n排名";
                }
                for (int j = 0; j < domainSeoCnt; j++)
                {
                    tr0["col" + (comCnt++)] = domainName + " \r\nSEO\r\n所在页";
                    tr0["col" + (comCnt++)] = domainName + " \r\nSEO\r\n排名";
                }
            }
            tr0["col" + (comCnt++)] = "监测时间";
            tr0["col" + (comCnt++)] = "监测地域";
            if (saveLocalYn)
            {
                for (int i = 0; i < PageCnt; i++)
                {
                    tr0["col" + (comCnt++)] = "快照文件" + (i + 1);
                }
            }
            monitorResultTable.Rows.Add(tr1);
            monitorResultTable.Rows.Add(tr0);
            return monitorResultTable;
        }

        /// <summary>
        /// Organic counterpart of getDomainSemRecord: items with Seopos &gt; 0 grouped by page for
        /// each domain, filtered by the record's side setting in the same way.
        /// </summary>
        private Dictionary<string, Dictionary<int, List<RecordItem>>>
    getDomainSeoRecord(KeywordRecord keywordRecord, List<string> domainList)
        {
            Dictionary<string, Dictionary<int, List<RecordItem>>> domainSeoRecord =
                new Dictionary<string, Dictionary<int, List<RecordItem>>>();
            for (int i = 0; i < domainList.Count; i++)
            {
                string domain = domainList[i];
                if (domainSeoRecord.ContainsKey(domain)) continue;
                domainSeoRecord.Add(domain, new Dictionary<int, List<RecordItem>>());
                Dictionary<int, PageRecord> semPageDic = keywordRecord.PageRecordInfoDic;
                foreach (int page in semPageDic.Keys)
                {
                    RecordItem[] items = semPageDic[page] != null ? semPageDic[page].RecordItems : null;
                    if (items != null && items.Length > 0)
                    {
                        for (int j = 0; j < items.Length; j++)
                        {
                            RecordItem item = items[j];
                            if ((belongDomainYn(domain, item.Website) && item.Seopos > 0
                                && ((item.IsLeft && keywordRecord.Side == Side.Left)
                                || (!item.IsLeft && keywordRecord.Side == Side.Right)
                                || keywordRecord.Side == Side.All)))
                            {
                                if (!domainSeoRecord[domain].ContainsKey(page))
                                {
                                    domainSeoRecord[domain].Add(page, new List<RecordItem>());
                                }
                                domainSeoRecord[domain][page].Add(item);
                            }
                        }
                    }
                }
            }
            return domainSeoRecord;
        }

        /// <summary>
        /// Variant value writer for a layout with eight leading fixed values and no device or zone
        /// column. It ends each row with the agent name. When saving locally, it also adds one
        /// snapshot per page: the local file for LOCAL agents and the snapshot URL otherwise.
        /// </summary>
        private void setMonitorResultValues(DataTable monitorResultTable,
            List<KeywordMonitorResult> keywordMonitorResultList, Dictionary<string, int> mostCntSemDomainDic,
            Dictionary<string, int> mostCntSeoDomainDic, List<string> domainList, SearchEngine se, bool saveLocalYn)
        {
            for (int i = 0; i < keywordMonitorResultList.Count; i++)
            {
                KeywordMonitorResult monitorResult = keywordMonitorResultList[i];//每条关键词记录的监控结果
                DataRow tr = monitorResultTable.NewRow();
                tr["col" + 0] = getSearchEnginName(se);
                tr["col" + 1] = monitorResult.keyword;
                tr["col" + 2] = getStatus(monitorResult);
                tr["col" + 3] = monitorResult.firstSeoURL;
                tr["col" + 4] = monitorResult.firstLeftSemURL;
                tr["col" + 5] = monitorResult.firstRightSemURL;
                tr["col" + 6] = monitorResult.firstPageLeftSemCnt;
                tr["col" + 7] = monitorResult.firstPageRightSemCnt;
                Dictionary<string, Dictionary<int, List<RecordItem>>> semResults = monitorResult.domainSemRecord;
                Dictionary<string, Dictionary<int, List<RecordItem>>> seoResults = monitorResult.domainSeoRecord;
                string snapshotUrl = string.Empty;
                string localFilePath = string.Empty;
                Dictionary<int, string> imgKeyDic = new Dictionary<int, string>();
                Dictionary<int, string> localImgKeyDic = new Dictionary<int, string>();
                int comCnt = 0;
                for (int j = 0; j < domainList.Count; j++)
                {
                    string domain = domainList[j];
                    Dictionary<int, List<RecordItem>> semDomainResult = semResults[domain];
                    Dictionary<int, List<RecordItem>> seoDomainResult = seoResults[domain];
                    comCnt = 9;
                    for (int k = 1; k <= j; k++)
                    {
                        comCnt = comCnt + mostCntSemDomainDic[domainList[k - 1]] * 4 + mostCntSeoDomainDic[domainList[k - 1]] * 2;
                    }
                    //添加同一个域名的推广
                    foreach (int page in semDomainResult.Keys)
                    {
                        List<RecordItem> pageItems = semDomainResult[page];
                        if (pageItems != null)
                        {
                            for (int x = 0; x < pageItems.Count; x++)
                            {
                                var item = pageItems[x];
                                tr["col" + comCnt++] = item.SemPos;
                                tr["col" + comCnt++] = page;
                                tr["col" + comCnt++] = item.IsLeft ? "左" : "右";
                                tr["col" + comCnt++] = item.IsLeft ? item.SemPos : item.SemPos - getLeftSEMCnt(monitorResult.sourceRecordItemDic, page);
                                snapshotUrl = item.SnapshotUrl;
                                localFilePath = item.LocalFilePath;
                            }
                        }
                    }
                    comCnt = 8;
                    for (int k = 1; k <= j; k++)
                    {
                        comCnt = comCnt + mostCntSemDomainDic[domainList[k - 1]] * 4 + mostCntSeoDomainDic[domainList[k - 1]] * 2;
                    }
                    comCnt = comCnt + mostCntSemDomainDic[domain] * 4;
                    foreach (int page in seoDomainResult.Keys)
                    {
                        List<RecordItem> pageItems = seoDomainResult[page];
                        if (pageItems != null)
                        {
                            for (int x = 0; x < pageItems.Count; x++)
                            {
                                var item = pageItems[x];
                                tr["col" + comCnt++] = page;
                                tr["col" + comCnt++] = item.Seopos;
                                if (string.IsNullOrEmpty(snapshotUrl)) snapshotUrl = item.SnapshotUrl;
                                if (string.IsNullOrEmpty(localFilePath)) localFilePath = item.LocalFilePath;
                            }
                        }
                    }
                }
                comCnt = 8;
                for (int j = 0; j < domainList.Count; j++)
                {
                    comCnt = comCnt + mostCntSemDomainDic[domainList[j]] * 4 + mostCntSeoDomainDic[domainList[j]] * 2;
                }
                tr["col" + comCnt++] = DateTime.Now;
                tr["col" + comCnt++] = getAgentName(monitorResult.agent);
                if (saveLocalYn)
                {
                    if (monitorResult.sourceRecordItemDic != null)
                    {
                        foreach (int page in monitorResult.sourceRecordItemDic.Keys)
                        {
                            PageRecord pr = monitorResult.sourceRecordItemDic[page];
                            if (pr != null)
                            {
                                if (monitorResult.agent == Entity.Agent.LOCAL)
                                {
                                    tr["col" + comCnt++] = pr.LocalFilePath;
                                }
                                else
                                {
                                    tr["col" + comCnt++] = pr.SnapshotUrl;
                                }
                            }
                        }
                    }
                }
                monitorResultTable.Rows.Add(tr);
            }
        }

        /// <summary>
        /// Fills one row per keyword to match getMonitorResultTableHeader: the 10 fixed values,
        /// then each domain's SEM and SEO items at offsets computed from the maxima, then time,
        /// region and snapshot paths.
        /// </summary>
        private void setMonitorResultValuesV2(DataTable monitorResultTable,
            List<KeywordMonitorResult> keywordMonitorResultList, Dictionary<string, int> mostCntSemDomainDic,
            Dictionary<string, int> mostCntSeoDomainDic, List<string> domainList, SearchEngine se, bool saveLocalYn)
        {
            int device = Settings.GetInstance().Device;
            string firstSideMsg = device == 0 ? "左" : "顶"; ;
            string secondSideMsg = device == 0 ? "右" : "底";
            for (int i = 0; i < keywordMonitorResultList.Count; i++)
            {
                KeywordMonitorResult monitorResult = keywordMonitorResultList[i];//每条关键词记录的监控结果
                DataRow tr = monitorResultTable.NewRow();
                tr["col" + 0] = getSearchEnginName(se);
                tr["col" + 1] = device == 0 ? "PC" : "移动";
                tr["col" + 2] = monitorResult.keyword;
                tr["col" + 3] = getStatus(monitorResult);
                tr["col" + 4] = monitorResult.firstSeoURL;
                tr["col" + 5] = monitorResult.ZoneUrl;
                tr["col" + 6] = monitorResult.firstLeftSemURL;
                tr["col" + 7] = monitorResult.firstRightSemURL;
                tr["col" + 8] = monitorResult.firstPageLeftSemCnt;
                tr["col" + 9] = monitorResult.firstPageRightSemCnt;
                Dictionary<string, Dictionary<int, List<RecordItem>>> semResults = monitorResult.domainSemRecord;
                Dictionary<string, Dictionary<int, List<RecordItem>>> seoResults = monitorResult.domainSeoRecord;
                string snapshotUrl = string.Empty;
                string localFilePath = string.Empty;
                Dictionary<int, string> imgKeyDic = new Dictionary<int, string>();
                Dictionary<int, string> localImgKeyDic = new Dictionary<int, string>();
                int comCnt = 0;
                for (int j = 0; j < domainList.Count; j++)
                {
                    string domain = domainList[j];
                    Dictionary<int, List<RecordItem>> semDomainResult = semResults[domain];
                    Dictionary<int, List<RecordItem>> seoDomainResult = seoResults[domain];
                    // Domain j's block starts at col10 plus the widths (SEM max×4 + SEO max×2) of
                    // all earlier domains. In the header example, the second domain starts at 10 +
                    // 10 = col20.
                    comCnt = 10;
                    for (int k = 1; k <= j; k++)
                    {
                        comCnt = comCnt + mostCntSemDomainDic[domainList[k - 1]] * 4 + mostCntSeoDomainDic[domainList[k - 1]] * 2;
                    }
                    //添加同一个域名的推广
                    foreach (int page in semDomainResult.Keys)
                    {
                        List<RecordItem> pageItems = semDomainResult[page];
                        if (pageItems != null)
                        {
                            for (int x = 0; x < pageItems.Count; x++)
                            {
                                var item = pageItems[x];
                                tr["col" + comCnt++] = item.SemPos;
                                tr["col" + comCnt++] = page;
                                tr["col" + comCnt++] = item.IsLeft ? firstSideMsg : secondSideMsg;
                                // Items from all pages are written one after another. A domain's
                                // item count for one keyword never exceeds its SEM maximum, which
                                // was taken over these same results, so the items stay within the
                                // reserved blocks. The right-side rank is SemPos minus the page's
                                // left-ad count.
                                tr["col" + comCnt++] = item.IsLeft ? item.SemPos : item.SemPos - getLeftSEMCnt(monitorResult.sourceRecordItemDic, page);
                                snapshotUrl = item.SnapshotUrl;
                                localFilePath = item.LocalFilePath;
                            }
                        }
                    }
                    // SEO items start right after this domain's full SEM allowance, at the same
                    // base plus SEM max×4. SEM slots this keyword did not use stay empty.
                    comCnt = 10;
                    for (int k = 1; k <= j; k++)
                    {
                        comCnt = comCnt + mostCntSemDomainDic[domainList[k - 1]] * 4 + mostCntSeoDomainDic[domainList[k - 1]] * 2;
                    }
                    comCnt = comCnt + mostCntSemDomainDic[domain] * 4;
                    foreach (int page in seoDomainResult.Keys)
                    {
                        List<RecordItem> pageItems = seoDomainResult[page];
                        if (pageItems != null)
                        {
                            for (int x = 0; x < pageItems.Count; x++)
                            {
                                var item = pageItems[x];
                                tr["col" + comCnt++] = page;
                                tr["col" + comCnt++] = item.Seopos;
                                if (string.IsNullOrEmpty(snapshotUrl)) snapshotUrl = item.SnapshotUrl;
                                if (string.IsNullOrEmpty(localFilePath)) localFilePath = item.LocalFilePath;
                            }
                        }
                    }
                }
                // The trailing columns begin after all domain blocks, so the offset is recomputed
                // from the sum over every domain.
                comCnt = 10;
                for (int j = 0; j < domainList.Count; j++)
                {
                    comCnt = comCnt + mostCntSemDomainDic[domainList[j]] * 4 + mostCntSeoDomainDic[domainList[j]] * 2;
                }
                tr["col" + comCnt++] = DateTime.Now;
                tr["col" + comCnt++] = getRegionName(monitorResult.Region);
                // Writes one local path per page that has a PageRecord, in page-key order, into
                // the columns reserved after the region.
                if (saveLocalYn)
                {
                    if (monitorResult.sourceRecordItemDic != null)
                    {
                        foreach (int page in monitorResult.sourceRecordItemDic.Keys)
                        {
                            PageRecord pr = monitorResult.sourceRecordItemDic[page];
                            if (pr != null)
                            {
                                tr["col" + comCnt++] = pr.LocalFilePath;
                            }
                        }
                    }
                }
                monitorResultTable.Rows.Add(tr);
            }
        }

        /// <summary>
        /// Maps DONE, FAIL, READY and RUNNING to fixed labels. A failure also lists each page
        /// message that does not contain the success text, as one '第N页：' line per page. Any other
        /// status gives an empty string.
        /// </summary>
        private string getStatus(KeywordMonitorResult keywordMonitorResult)
        {
            string result = string.Empty;
            MonitorStatus status = keywordMonitorResult.status;
            Dictionary<int, string> recordMsgDic = keywordMonitorResult.sourceRecordMsg;
            if (status == MonitorStatus.DONE)
            {
                result += "完成";
            }
            else if (status == MonitorStatus.FAIL)
            {
                result += "失败";
                string msg = string.Empty;
                // Page messages are appended on new lines, so a failure on pages 1 and 3 yields
                // the label followed by two page lines.
                foreach (int key in recordMsgDic.Keys)
                {
                    string value = recordMsgDic[key];
                    if (value != null && !value.Contains("数据获取成功")) msg += "\r\n第" + key + "页：" + value;
                }
                result += msg;
            }
            else if (status == MonitorStatus.READY)
            {
                result += "未开始";
            }
            else if (status == MonitorStatus.RUNNING)
            {
                result += "未执行完";
            }
            return result;
        }

        /// <summary>
        /// Builds one SEM description table per engine. desDetailAllYn decides whether ads of all
        /// tracked domains are listed or only ours.
        /// </summary>
        public Dictionary<SearchEngine, DataTable> getMonitorSemDescription(
            Dictionary<SearchEngine, List<KeywordRecord>> dictionary, bool desDetailAllYn)
        {
            Dictionary<SearchEngine, DataTable> resultDic =
                new Dictionary<SearchEngine, DataTable>();
            foreach (SearchEngine se in dictionary.Keys)
            {
                List<KeywordRecord> keywordRecordList = dictionary[se];
                resultDic.Add(se, getMonitorSemDesTable(keywordRecordList, se, desDetailAllYn));
            }
            return resultDic;
        }

        /// <summary>
        /// The snapshot header follows SaveLocalYn of the first record. An empty list leaves it
        /// off.
        /// </summary>
        private DataTable getMonitorSemDesTable(List<KeywordRecord> keywordRecordList,
            SearchEngine se, bool desDetailAllYn)
        {
            bool saveLocalYn = false;
            if (keywordRecordList != null && keywordRecordList.Count > 0)
                saveLocalYn = keywordRecordList[0].SaveLocalYn;
            DataTable monitorDataTable = getMonitorSemDesTableHeader(saveLocalYn);
            setMonitorSemDesValues(monitorDataTable, keywordRecordList, desDetailAllYn);
            return monitorDataTable;
        }

        /// <summary>
        /// Thirteen columns are always created. The last one gets a header label only when
        /// snapshots are saved, matching the rows, which fill col12 only in that case.
        /// </summary>
        private DataTable getMonitorSemDesTableHeader(bool saveLocalYn)
        {
            DataTable monitorSemDesTable = new DataTable();
            for (int i = 0; i < 13; i++)
            {
                monitorSemDesTable.Columns.Add("col" + i);
            }
            DataRow dataRow = monitorSemDesTable.NewRow();
            dataRow["col" + 0] = "搜索引擎";
            dataRow["col" + 1] = "监测设备";
            dataRow["col" + 2] = "关键词";
            dataRow["col" + 3] = "url";
            dataRow["col" + 4] = "SEM区域";
            dataRow["col" + 5] = "SEM排名";
            dataRow["col" + 6] = "ZONE展示";
            dataRow["col" + 7] = "创意标题";
            dataRow["col" + 8] = "创意第一行";
            dataRow["col" + 9] = "创意第二行";
            dataRow["col" + 10] = "飘红";
            dataRow["col" + 11] = "所在页";
            if (saveLocalYn) dataRow["col" + 12] = "快照文件";
            monitorSemDesTable.Rows.Add(dataRow);
            return monitorSemDesTable;
        }

        private void setMonitorSemDesValues(DataTable monitorSemDesTable,
            List<KeywordRecord> keywordRecordList, bool desDetailAllYn)
        {
            for (int i = 0; i < keywordRecordList.Count; i++)
            {
                KeywordRecord keywordRecord = keywordRecordList[i];
                string keyword = keywordRecord.Keyword;
                setMonitorSemDesDataRows(keywordRecord, monitorSemDesTable, desDetailAllYn);
            }
        }

        /// <summary>
        /// True when the site belongs to any tracked domain of the record (desDetailAllYn set) or
        /// to our domain alone (otherwise).
        /// </summary>
        private bool ContainYn(string url, bool desDetailAllYn, KeywordRecord keywordRecord)
        {
            List<string> domainList = getDomains(keywordRecord);
            string ownDomain = keywordRecord.OurDomain;
            bool yn = false;
            if (desDetailAllYn)
            {
                for (int j = 0; j < domainList.Count; j++)
                {
                    string domain = domainList[j];
                    if (belongDomainYn(domain, url))
                    {
                        yn = true;
                    }
                }
            }
            else
            {
                if (belongDomainYn(ownDomain, url))
                {
                    yn = true;
                }
            }
            return yn;
        }

        /// <summary>
        /// For each page, appends one row per matching ad, then one row per matching brand-zone
        /// item via SetBrandValues, so a page's ad rows come before its zone rows. Ads must have
        /// SemPos &gt; 0 and sit on the side the record monitors. Zone items are not filtered by
        /// position or side.
        /// </summary>
        private void setMonitorSemDesDataRows(KeywordRecord keywordRecord, DataTable datatable, bool desDetailAllYn)
        {
            string device = Settings.GetInstance().Device == 0 ? "PC" : "移动"; ;
            List<DataRow> dataRows = new List<DataRow>();
            List<string> domainList = getDomains(keywordRecord);
            string ownDomain = keywordRecord.OurDomain;
            //key是域名，value是域名对应的推广
            Dictionary<int, PageRecord> semPageDic = keywordRecord.PageRecordInfoDic;
            foreach (int page in semPageDic.Keys)
            {
                RecordItem[] items = semPageDic[page] != null ? semPageDic[page].RecordItems : null;
                if (items != null)
                {
                    for (int j = 0; j < items.Length; j++)
                    {
                        RecordItem item = items[j];
                        string url = item.Url;
                        int pos = item.SemPos;
                        // Membership is tested on the item's Website, while the row shows its Url.
                        bool yn = ContainYn(item.Website, desDetailAllYn, keywordRecord);
                        if (yn)
                        {
                            if (pos > 0
                            && ((item.IsLeft && keywordRecord.Side == Side.Left)
                            || (!item.IsLeft && keywordRecord.Side == Side.Right)
                            || keywordRecord.Side == Side.All))
                            {
                                DataRow dataRow = datatable.NewRow();
                                dataRow["col0"] = getSearchEnginName(keywordRecord.Se);
                                dataRow["col1"] = device;
                                dataRow["col2"] = keywordRecord.Keyword;
                                dataRow["col3"] = url;
                                dataRow["col4"] = item.IsLeft ? "左" : "右";
                                // The right-side rank is rebased by the page's left-ad count, as
                                // in the other reports, and stored as text.
                                dataRow["col5"] = item.IsLeft ? pos.ToString() : (pos - getLeftSEMCnt(semPageDic, page)).ToString();
                                dataRow["col6"] = "无";
                                dataRow["col7"] = item.Title;
                                dataRow["col8"] = item.Idea;
                                dataRow["col9"] = string.Empty;
                                string redWordsStr = "";
                                // Red words are joined with commas, so [a, b, c] gives 'a,b,c'.
                                int cnt = item.RedWords.Count;
                                for (int n = 0; n < cnt; n++)
                                {
                                    if (n < cnt - 1)
                                        redWordsStr += item.RedWords[n] + ",";
                                    else
                                        redWordsStr += item.RedWords[n];
                                }
                                dataRow["col10"] = redWordsStr;
                                dataRow["col11"] = page.ToString();
                                if (keywordRecord.SaveLocalYn)
                                {
                                    dataRow["col12"] = item.LocalFilePath;
                                }
                                datatable.Rows.Add(dataRow);
                            }
                        }
                    }
                }
                // Brand items are handled for every page key, including pages whose PageRecord is
                // null. SetBrandValues ignores a null array.
                RecordItem[] brandItems = semPageDic[page] != null ? semPageDic[page].BrandItems : null;
                SetBrandValues(page, brandItems, datatable, desDetailAllYn, keywordRecord);
            }
        }

        /// <summary>
        /// Zone rows leave side and rank empty and mark the ZONE column 有. Membership uses
        /// ContainYn with the same desDetailAllYn rule as the ads.
        /// </summary>
        private void SetBrandValues(int page, RecordItem[] recordItems, DataTable datatable, bool desDetailAllYn,
            KeywordRecord keywordRecord)
        {
            if (recordItems != null)
            {
                string device = Settings.GetInstance().Device == 0 ? "PC" : "移动";
                for (int i = 0; i < recordItems.Length; i++)
                {
                    RecordItem recordItem = recordItems[i];
                    string url = recordItem.Url;
                    int pos = recordItem.SemPos;
                    bool yn = ContainYn(recordItem.Website, desDetailAllYn, keywordRecord);
                    if (yn)
                    {
                        DataRow dataRow = datatable.NewRow();
                        dataRow["col0"] = getSearchEnginName(keywordRecord.Se);
                        dataRow["col1"] = device;
                        dataRow["col2"] = keywordRecord.Keyword;
                        dataRow["col3"] = url;
                        dataRow["col4"] = string.Empty;
                        dataRow["col5"] = string.Empty;
                        dataRow["col6"] = "有";
                        dataRow["col7"] = recordItem.Title;
                        dataRow["col8"] = recordItem.Idea;
                        dataRow["col9"] = string.Empty;
                        dataRow["col10"] = string.Empty;
                        dataRow["col11"] = page.ToString();
                        if (keywordRecord.SaveLocalYn)
                        {
                            dataRow["col12"] = recordItem.LocalFilePath;
                        }
                        datatable.Rows.Add(dataRow);
                    }
                }
            }
        }

        /// <summary>
        /// Variant row builder with an 11-column layout (no device or zone column). Its snapshot
        /// column holds the snapshot URL when the record has a region, and the local file path
        /// otherwise.
        /// </summary>
        private void setMonitorSemDesDataRowsV2(KeywordRecord keywordRecord,
            DataTable datatable, bool desDetailAllYn)
        {
            List<DataRow> dataRows = new List<DataRow>();
            List<string> domainList = getDomains(keywordRecord);
            string ownDomain = keywordRecord.OurDomain;
            //key是域名，value是域名对应的推广
            Dictionary<int, PageRecord> semPageDic = keywordRecord.PageRecordInfoDic;
            foreach (int page in semPageDic.Keys)
            {
                RecordItem[] items = semPageDic[page] != null ? semPageDic[page].RecordItems : null;
                if (items != null)
                {
                    for (int j = 0; j < items.Length; j++)
                    {
                        RecordItem item = items[j];
                        string url = item.Url;
                        int pos = item.SemPos;
                        bool yn = false;
                        if (desDetailAllYn)
                        {
                            for (int k = 0; k < domainList.Count; k++)
                            {
                                string domain = domainList[k];
                                if (belongDomainYn(domain, item.Website)) yn = true;
                            }
                        }
                        else
                        {
                            if (belongDomainYn(ownDomain, item.Website)) yn = true;
                        }
                        if (yn && pos > 0
                            && ((item.IsLeft && keywordRecord.Side == Side.Left)
                            || (!item.IsLeft && keywordRecord.Side == Side.Right)
                            || keywordRecord.Side == Side.All))
                        {
                            DataRow dataRow = datatable.NewRow();
                            dataRow["col0"] = getSearchEnginName(keywordRecord.Se);
                            dataRow["col1"] = keywordRecord.Keyword;
                            dataRow["col2"] = url;
                            dataRow["col3"] = item.IsLeft ? "左" : "右";
                            dataRow["col4"] = item.IsLeft ? pos.ToString() : (pos - getLeftSEMCnt(semPageDic, page)).ToString();
                            dataRow["col5"] = item.Title;
                            dataRow["col6"] = item.Idea;
                            dataRow["col7"] = string.Empty;
                            string redWordsStr = "";
                            int cnt = item.RedWords.Count;
                            for (int n = 0; n < cnt; n++)
                            {
                                if (n < cnt - 1)
                                    redWordsStr += item.RedWords[n] + ",";
                                else
                                    redWordsStr += item.RedWords[n];
                            }
                            dataRow["col8"] = redWordsStr;
                            dataRow["col9"] = page.ToString();
                            if (keywordRecord.SaveLocalYn)
                            {
                                if (keywordRecord.Region != null)
                                    dataRow["col10"] = item.SnapshotUrl;
                                else
                                    dataRow["col10"] = item.LocalFilePath;
                            }
                            datatable.Rows.Add(dataRow);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a display name for each listed agent; any value not listed gives null.
        /// </summary>
        public string getAgentName(Entity.Agent agent)
        {
            string agentName = null;
            if (agent == Entity.Agent.BEIJING)
                agentName = "北京";
            else if (agent == Entity.Agent.GUANGZHOU)
                agentName = "广东";
            else if (agent == Entity.Agent.SHANGHAI)
                agentName = "上海";
            else if (agent == Entity.Agent.OTHER)
                agentName = "其他";
            else if (agent == Entity.Agent.LOCAL)
                agentName = "本地";
            return agentName;
        }

        /// <summary>
        /// A record without a region, or with an empty region name, is shown as local (本地).
        /// </summary>
        public string getRegionName(Entity.RemoteRegion region)
        {
            string regionName = null;
            if (region == null || string.IsNullOrEmpty(region.RegionName))
                regionName = "本地";
            else
                regionName = region.RegionName;
            return regionName;
        }
        /// <summary>
        /// Central domain test used by nearly every method. When
        /// CLFunction.CheckStringChineseUn(site) is true, the site must equal the domain exactly.
        /// Otherwise the comparison is left to CLFunction.CheckWebSite.
        /// </summary>
        public bool belongDomainYn(String domain, String site)
        {
            if (CLFunction.CheckStringChineseUn(site))
            {
                return site == domain;
            }
            else
            {
                return CLFunction.CheckWebSite(site, domain);
            }
        }

        /// <summary>
        /// Alternative host-based test. It extracts the host name, lower-cases and trims both
        /// sides, and returns false for a null or empty input. When CLFunction.IsHostNameYn holds
        /// for the host, an exact match is required.
        /// </summary>
        public bool belongDomainYn2(string domain, string site)
        {
            if (string.IsNullOrEmpty(site)||string.IsNullOrEmpty(domain)) return false;
            bool flag = false;
            string hostName = CLFunction.GetHostName(site, false);
            domain = domain.ToLower().Trim();
            hostName = hostName.ToLower().Trim();
            if (CLFunction.IsHostNameYn(hostName))
            {
                flag = hostName == domain;
            }
            else
            {
                domain = "." + domain;
                hostName = "." + hostName;
                flag = hostName.Contains(domain);
            }
            return flag;
        }

        /// <summary>
        /// Replaces each character Windows forbids in file names, plus the single quote, with an
        /// underscore; for example, 'a/b:c' becomes 'a_b_c'.
        /// </summary>
        public String replaceSpecialChar(string kid)
        {
            char[] chars = { '\\', '/', ':', '*', '?', '\"', '<', '>', '|', '\'' };
            // The IndexOfAny check skips the replacement loop entirely when none of the characters
            // occur.
            if (kid.IndexOfAny(chars) != -1)
            {
                foreach (char c in chars)
                {
                    kid = kid.Replace(c, '_');
                }
            }
            return kid;
        }

        /**
          * 将恶意盗用的监测结果写入到excel
          * @param allKeywordRecordDic
          * @param aGCell
          */
        public void setBrandStealMonitorResultToExcel(Dictionary<Entity.SearchEngine, List<KeywordRecord>> allKeywordRecordDic,
            AGCell aGCell)
        {
            // Resets the workbook to its header sheet, then appends each engine's misuse rows to
            // sheet 1. The next free row is passed from one engine to the next, so later engines
            // do not overwrite earlier rows.
            setBrandStealMonitorResultHeader(aGCell);
            // Row 0 holds the header written by setBrandStealMonitorResultHeader, so data starts
            // at row 1.
            int startRow = 1;
            int workSheetIndex = 1;
            foreach (Entity.SearchEngine se in allKeywordRecordDic.Keys)
            {
                List<KeywordRecord> keywordRecords = allKeywordRecordDic[se];
                startRow = setBrandStealMonitoringResult(keywordRecords, workSheetIndex, se, startRow, aGCell);
            }
            // Selecting the result sheet takes the lock again on its own, since the row writer
            // releases it before returning.
            aGCell.Workbook.GetLock();
            aGCell.Workbook.ActiveWorkbook.Worksheets[1].Select();
            aGCell.Workbook.ReleaseLock();
        }

        /// <summary>
        /// Writes misuse hits for one engine, starting at startRow, and returns the next free row.
        /// Our domain and the IsSave switch come from Settings, not from the records.
        /// </summary>
        private int setBrandStealMonitoringResult(List<KeywordRecord> list, int workSheetIndex, Entity.SearchEngine se
            , int startRow, AGCell aGCell)
        {
            int rowIndex = startRow;
            string ourDomain = Settings.GetInstance().OurDomain;
            bool isSave = Settings.GetInstance().IsSave;
            string msg = string.Empty;
            try
            {
                // The workbook lock is held for the whole loop and is released in finally.
                aGCell.Workbook.GetLock();
                string preUniqueStr = string.Empty;
                int imgSheetIndex = 0;
                for (int i = 0; i < list.Count; i++)
                {
                    KeywordRecord record = list[i];
                    string keyword = record.Keyword;
                    // Red words are matched against the brand word when one is set, and against
                    // the keyword itself otherwise.
                    string brandKeyword = string.IsNullOrEmpty(record.Brandword) ? record.Keyword : record.Brandword;
                    Dictionary<int, PageRecord> dic = record.PageRecordInfoDic;
                    if (dic != null)
                    {
                        foreach (int truePage in dic.Keys)
                        {
                            RecordItem[] records = null;
                            if (dic[truePage] != null) records = dic[truePage].RecordItems;
                            string tempPath = string.Empty;
                            if (records != null)
                            {
                                tempPath = string.Empty;
                                string filePath = dic[truePage].LocalFilePath;
                                // Each page's screenshot is expected at BasePath\images\<record
                                // date as yyyyMMdd>\<page file name without extension>.jpg. The
                                // same file name also identifies the page when screenshot sheets
                                // are created.
                                string uniqueStr = Path.GetFileNameWithoutExtension(filePath);
                                string imgPath = Settings.GetInstance().BasePath + "\\images\\" +
                                    record.Date.ToString("yyyyMMdd") + "\\" + uniqueStr + ".jpg";
                                for (int j = 0; j < records.Length; j++)
                                {
                                    RecordItem item = records[j];
                                    // tempPath records the page's local file once the page has at
                                    // least one item, so the file can be deleted after the loop. A
                                    // page with an empty item array never sets it.
                                    if (tempPath == string.Empty) tempPath = filePath;
                                    // An ad is reported when checkStealYn flags it and it lies on
                                    // the monitored side (Left, Right or All).
                                    if (checkStealYn(brandKeyword, item, ourDomain)
                                        && ((record.Side == Side.Left && item.IsLeft)
                                        || (record.Side == Side.Right && !item.IsLeft) || record.Side == Side.All))
                                    {
                                        string url = item.Url;
                                        string leftRight = item.IsLeft ? "左" : "右";
                                        // The right-side rank again subtracts the page's left-ad
                                        // count, so a right ad with SemPos 5 after 3 left ads is
                                        // written as 2.
                                        string semPos = item.IsLeft ? item.SemPos.ToString() : (item.SemPos - getLeftSEMCnt(dic, truePage)).ToString();
                                        // Rows are written only when the screenshot file exists,
                                        // so hits on a page without an image are left out of the
                                        // sheet.
                                        if (File.Exists(imgPath))
                                        {
                                            aGCell.Workbook.ActiveWorkbook.Worksheets[workSheetIndex].Cells[rowIndex, 0].Value = getSearchEnginName(se);
                                            aGCell.Workbook.ActiveWorkbook.Worksheets[workSheetIndex].Cells[rowIndex, 1].Value = keyword;
                                            aGCell.Workbook.ActiveWorkbook.Worksheets[workSheetIndex].Cells[rowIndex, 2].Value = ourDomain;
                                            aGCell.Workbook.ActiveWorkbook.Worksheets[workSheetIndex].Cells[rowIndex, 3].Value = url;
                                            aGCell.Workbook.ActiveWorkbook.Worksheets[workSheetIndex].Cells[rowIndex, 4].Value = leftRight;
                                            aGCell.Workbook.ActiveWorkbook.Worksheets[workSheetIndex].Cells[rowIndex, 5].Value = semPos;
                                            // Each page gets one screenshot sheet: a new sheet
                                            // named 截图<index> is added only when this page differs
                                            // from the previous hit's page. Consecutive hits from
                                            // one page therefore share a sheet, and their
                                            // hyperlinks all point to it.
                                            if (uniqueStr != preUniqueStr)
                                            {
                                                preUniqueStr = uniqueStr;
                                                aGCell.Workbook.ActiveWorkbook.Worksheets.Add();
                                                int imgSheetIndex_temp = aGCell.Workbook.ActiveWorkbook.Worksheets.Count - 1;
                                                imgSheetIndex = imgSheetIndex_temp;
                                                aGCell.Workbook.ActiveWorkbook.Worksheets[imgSheetIndex_temp].Name =
                                                    "截图" + imgSheetIndex_temp;
                                                //图片写入报表之前判断是否写入 超时 写入50次
                                                int trycount = 0;
                                                // Inserting the picture is retried up to 50 times,
                                                // 100 ms apart (about 5 seconds in total), while it
                                                // fails with an IOException. Any other exception is
                                                // logged and ends the attempts.
                                                while (trycount < 50)
                                                {
                                                    try
                                                    {
                                                        SpreadsheetGear.Shapes.IShape picture = aGCell.Workbook.ActiveWorkbook.Worksheets[imgSheetIndex_temp].Shapes.AddPicture(
                                                       imgPath, 0, 0, 950, 900);
                                                        break;
                                                    }
                                                    catch (IOException e)
                                                    {
                                                        CLLog.Error("读取图片文件出错！", e);
                                                        trycount++;
                                                        System.Threading.Thread.Sleep(100);
                                                    }
                                                    catch (Exception e)
                                                    {
                                                        CLLog.Error("读取图片文件出错！", e);
                                                        break;
                                                    }
                                                }
                                            }

                                            // 设置超链接
                                            aGCell.Workbook.ActiveWorkbook.Worksheets[workSheetIndex].Hyperlinks.Add(
                                                aGCell.Workbook.ActiveWorkbook.Worksheets[workSheetIndex].Cells[rowIndex, 6],
                                                string.Empty, "截图" + imgSheetIndex.ToString() + "!A1", "", "打开");
                                            // Column 6 links to cell A1 of the current screenshot
                                            // sheet, and column 7 lists the red words.
                                            aGCell.Workbook.ActiveWorkbook.Worksheets[workSheetIndex].Cells[rowIndex, 7].Value = getRedwordsStr(item.RedWords);
                                            // When IsSave is set, column 8 links to the ad's local
                                            // file, mapped through getLocalURL with the configured
                                            // prefix.
                                            if (isSave)
                                            {
                                                string localPath = item.LocalFilePath;
                                                var worksheet = aGCell.Workbook.ActiveWorkbook.Worksheets[workSheetIndex];
                                                worksheet.Hyperlinks.Add(worksheet.Cells[rowIndex, 8], getLocalURL(localPath,
                                                    Settings.GetInstance().Prefix), "", "", localPath);
                                            }
                                            rowIndex = rowIndex + 1;
                                        }
                                    }
                                }
                                try
                                {
                                    // The screenshot is deleted once the page is processed,
                                    // because it has already been embedded. A failed delete is
                                    // logged and does not stop the export.
                                    if (File.Exists(imgPath)) File.Delete(imgPath);
                                }
                                catch (Exception e)
                                {
                                    CLLog.Error("删除图片失败！", e);
                                }
                            }
                            // When the record does not keep local files, the page's file is
                            // removed with the same 50-try, 100 ms retry used for the picture
                            // insert.
                            if (!record.SaveLocalYn)
                            {
                                if (!string.IsNullOrEmpty(tempPath) && File.Exists(tempPath))
                                {
                                    int trycount = 0;
                                    while (trycount < 50)
                                    {
                                        try
                                        {
                                            File.Delete(tempPath);
                                            break;
                                        }
                                        catch (IOException e)
                                        {
                                            CLLog.Error("删除文件失败！", e);
                                            trycount++;
                                            System.Threading.Thread.Sleep(100);
                                        }
                                        catch (Exception e)
                                        {
                                            CLLog.Error("删除文件失败！", e);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
            }
            catch (Exception e)
            {
                Logger.Error("Error in setMonitoringResult", e);
                //方便线程调用时知晓 调用方需进行相应的处理 
                throw e;
            }
            finally
            {
                // Releasing the lock in finally keeps the workbook usable by other callers even
                // when writing fails partway.
                aGCell.Workbook.ReleaseLock();
            }
            // The returned row index points just past the last written row; the next engine
            // continues from it.
            return rowIndex;
        }

        /**
        * 获取
        * @param filePath
        * @return
        */
        public static string getLocalURL(string filePath, string prefix)
        {
            // Turns a local path into a link: backslashes become slashes and the base-path part
            // becomes prefix. For example, BasePath C:\app, file C:\app\snap\a.html and prefix
            // /web give /web/snap/a.html. Any exception is logged and null is returned.
            string retRefPath = null;
            try
            {
                filePath = filePath.Replace("\\", "/");
                string basePath = Settings.GetInstance().BasePath;
                basePath = basePath.Replace("\\", "/");
                // Replace rewrites every occurrence of the base path, not only a leading one.
                retRefPath = filePath.Replace(basePath, prefix);
            }
            catch (Exception E)
            {
                NorraTor.Function.CLLog.Error(E.Message, E);
            }
            return retRefPath;
        }

        /// <summary>
        /// Comma-joins the red words, so [x, y] gives 'x,y'. A null or empty list gives an empty
        /// string.
        /// </summary>
        private string getRedwordsStr(List<string> list)
        {
            string result = string.Empty;
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    string word = list[i];
                    if (i < list.Count - 1)
                        result = result + word + ",";
                    else
                        result = result + word;
                }
            }
            return result;
        }

        /// <summary>
        /// Rebuilds the result sheet and writes its header row. The snapshot column header appears
        /// only when IsSave is set, matching the column the row writer fills under the same
        /// setting.
        /// </summary>
        private void setBrandStealMonitorResultHeader(AGCell aGCell)
        {
            bool isSave = Settings.GetInstance().IsSave;
            aGCell.Workbook.GetLock();
            // Deletes every sheet after the first, removing result and screenshot sheets left from
            // a previous export.
            while (aGCell.Workbook.ActiveWorkbook.Worksheets.Count > 1)
            {
                aGCell.Workbook.ActiveWorkbook.Worksheets[1].Delete();
            }
            int workSheetIndex = 0;
            workSheetIndex++;
            // The added sheet is then addressed as index 1, the position after the single sheet
            // the loop above leaves.
            aGCell.Workbook.ActiveWorkbook.Worksheets.Add();
            aGCell.Workbook.ActiveWorkbook.Worksheets[workSheetIndex].Name = "监测结果";
            aGCell.Workbook.ActiveWorkbook.Worksheets[workSheetIndex].Cells[0, 0].Value = "搜索引擎";
            aGCell.Workbook.ActiveWorkbook.Worksheets[workSheetIndex].Cells[0, 1].Value = "关键词";
            aGCell.Workbook.ActiveWorkbook.Worksheets[workSheetIndex].Cells[0, 2].Value = "所属url";
            aGCell.Workbook.ActiveWorkbook.Worksheets[workSheetIndex].Cells[0, 3].Value = "恶意url";
            aGCell.Workbook.ActiveWorkbook.Worksheets[workSheetIndex].Cells[0, 4].Value = "恶意SEM区域";
            aGCell.Workbook.ActiveWorkbook.Worksheets[workSheetIndex].Cells[0, 5].Value = "恶意SEM排名";
            aGCell.Workbook.ActiveWorkbook.Worksheets[workSheetIndex].Cells[0, 6].Value = "截图";
            aGCell.Workbook.ActiveWorkbook.Worksheets[workSheetIndex].Cells[0, 7].Value = "飘红字段";
            if (isSave)
            {
                aGCell.Workbook.ActiveWorkbook.Worksheets[workSheetIndex].Cells[0, 8].Value = "快照文件";
            }
            aGCell.Workbook.ReleaseLock();
        }

        /// <summary>
        /// Flags an ad as brand misuse when it is a paid ad (SemPos &gt; 0), its site is not our
        /// domain, and every distinct character of the lower-cased keyword appears in the
        /// concatenated, lower-cased red words. Keyword 'Abc' gives {a, b, c}; red words ['AB',
        /// 'c'] give 'abc', so all 3 characters match and a rival's ad is flagged.
        /// </summary>
        public bool checkStealYn(string keyword, RecordItem recordItem, string ourDomain)
        {
            bool yn = false;
            //关键词作为小写
            if (!string.IsNullOrEmpty(keyword)) keyword = keyword.ToLower();
            //获得关键词内容
            HashSet<char> keySet = new HashSet<char>();
            // Characters are compared one by one, not as words, so order and repetition in the
            // keyword do not matter.
            for (int i = 0; i < keyword.Length; i++)
            {
                keySet.Add(keyword[i]);
            }
            //获得红字
            List<string> redWords = recordItem.RedWords;
            string redWordStr = string.Empty;
            string url = recordItem.Url;
            if (redWords != null)
            {
                for (int i = 0; i < redWords.Count; i++)
                {
                    if (!string.IsNullOrEmpty(redWords[i]))
                        redWordStr = redWordStr + redWords[i].ToLower();
                }
            }
            //获得红字中不同的字母数量
            int redCnt = 0;
            // redCnt counts how many distinct keyword characters occur anywhere in the red text;
            // null or empty red words add nothing.
            foreach (char letter in keySet)
            {
                if (redWordStr.Contains(letter)) redCnt++;
            }
            // With an empty keyword the set is empty and 0 == 0, so every paid ad from another
            // site is flagged.
            if (!belongDomainYn(ourDomain, recordItem.Website) && keySet.Count == redCnt && recordItem.SemPos > 0)
                yn = true;
            return yn;
        }

    }
}
