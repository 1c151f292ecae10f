/*
 * Carries one keyword's monitoring outcome as public fields with no logic: engine, agent and
 * status, per-domain SEM and SEO records, the first SEO and SEM URLs, and first-page SEM counts.
 */
using GarraVia.Entity;
using System.Collections.Generic;

namespace GarraVia.Entity
{
    //关键词监测result
    public class KeywordMonitorResult
    {
        public SearchEngine searchEngine;
        public Agent agent;
        public MonitorStatus status;
        public string keyword = null;
        /// <summary>
        /// Keyed by domain, then by an int, and each leaf is a list of RecordItem. Both maps start
        /// empty, so callers can add entries without a null check.
        /// </summary>
        public Dictionary<string, Dictionary<int, List<RecordItem>>> domainSemRecord = new Dictionary<string, Dictionary<int, List<RecordItem>>>();
        public Dictionary<string, Dictionary<int, List<RecordItem>>> domainSeoRecord = new Dictionary<string, Dictionary<int, List<RecordItem>>>();
        public string firstSeoURL = null;
        public string firstLeftSemURL = null;
        public string firstRightSemURL = null;
        public int firstPageLeftSemCnt = 0;
        public int firstPageRightSemCnt = 0;
        public string ZoneUrl = null;
        public RemoteRegion Region = null;
        /// <summary>
        /// Unlike the domain maps, these two start null and must be assigned before use.
        /// </summary>
        public Dictionary<int, PageRecord> sourceRecordItemDic = null;
        public Dictionary<int, string> sourceRecordMsg = null;
    }
}
