/*
 * Holds one keyword's crawl settings and progress: search engine, agent, side, region, proxy, own
 * and competitor domains, page count, status and error text. Each property reads and writes its
 * backing field directly with no checks. A new record therefore carries the defaults below: READY
 * status, Side.All, empty strings, and empty per-row dictionaries for page records and messages.
 */
using System;
using GarraVia.Entity;
using System.Collections.Generic;

namespace GarraVia.Entity
{

    // MonitorStatus, SearchEngine, Side and Agent are declared once, in Entities.cs (the set
    // GarraVia's code uses); this file held another product version's copy of them.

    //关键词记录
    public class KeywordRecord
    {
        private int pageCount = 0;//关键词抓取页数(上述已抓取页面数量)
        private string keyword = string.Empty;//搜索关键词
        private string brandword = string.Empty;//伴随词
        private MonitorStatus status = MonitorStatus.READY;//关键词监测进度，默认值Ready(待抓)
        private bool saveLocalYn = false;
        private string ourDomain = string.Empty;
        private SearchEngine se;//上线系统
        private Agent agent;//终端
        /// <summary>
        /// Unlike the row dictionaries, this list starts null. Read CompetitorDomainList only after
        /// it has been assigned, or guard for null.
        /// </summary>
        private List<string> competitorDomainList;//竞品列表
        //key: 用户所在行；value：在该行的记录
        private Dictionary<int, PageRecord> pageRecordInfoDic = new Dictionary<int, PageRecord>();
        //key: 用户所在行；value：在该行的提示信息
        private Dictionary<int, string> recordMsgDic = new Dictionary<int, string>();
        private Side side = Side.All;//区域
        /// <summary>
        /// Stays at default(DateTime) until Date is set, so an unset date can't be told apart from
        /// the type's minimum value.
        /// </summary>
        private DateTime date;
        private string errMsg = string.Empty;
        private RemoteRegion region;
        private bool isCookieExist = false;
        private int device = 0;
        public int Device { get => device; set => device = value; }
        public bool IsCookieExist { get => isCookieExist; set => isCookieExist = value; }
        public RemoteRegion Region { get => region; set => region = value; }
        /// <summary>
        /// Starts null; a record keeps no proxy until Proxy is assigned.
        /// </summary>
        private AGProxy proxy = null;
        public AGProxy Proxy { get => proxy; set => proxy = value; }
        public string ErrMsg { get => errMsg; set => errMsg = value; }

        public int PageCount { get => pageCount; set => pageCount = value; }//关键词抓取页数(上述已抓取页面数量)
        public string Keyword { get => keyword; set => keyword = value; }//搜索关键词
        public string Brandword { get => brandword; set => brandword = value; }//伴随词
        public SearchEngine Se { get => se; set => se = value; }//上线系统
        public MonitorStatus Status { get => status; set => status = value; }//关键词监测进度
        public bool SaveLocalYn { get => saveLocalYn; set => saveLocalYn = value; }
        public Agent Agent { get => agent; set => agent = value; }//终端
        public string OurDomain { get => ourDomain; set => ourDomain = value; }
        public List<string> CompetitorDomainList { get => competitorDomainList; set => competitorDomainList = value; }//竞品列表
        //key: 用户所在行；value：在该行的记录
        public Dictionary<int, PageRecord> PageRecordInfoDic { get => pageRecordInfoDic; set => pageRecordInfoDic = value; }
        //key: 用户所在行；value：在该行的提示信息
        public Dictionary<int, string> RecordMsgDic { get => recordMsgDic; set => recordMsgDic = value; }
        public Side Side { get => side; set => side = value; }//区域
        public DateTime Date { get => date; set => date = value; }
    }
}
