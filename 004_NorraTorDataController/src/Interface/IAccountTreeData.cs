using System;
using System.Collections.Generic;
using NorraTor.Entity;

namespace NorraTor.Interface
{
    /// <summary>
    /// One account of the account tree per engine (BaiduAccData, SogouAccData, QihooAccData,
    /// ShenmaAccData, GoogleAccData): downloads the account's structure files from the ad API and
    /// loads them into the local cache (AGAccDBCommand), and carries the account's cached plan and
    /// unit maps.
    /// </summary>
    public interface IAccountTreeData
    {
        int SE { get; set; }
        string AccName { get; set; }
        bool DownloadByLevel { get; set; }
        int DownloadLevel { get; set; }
        /// <summary>plan id -> plan of the account, filled by AccTreeData.DBToPlanDataByAccount.</summary>
        Dictionary<string, PlanInfo> PlanMap { get; }
        /// <summary>"planid_unitid" -> unit of the account, filled by AccTreeData.DBToUnitDataByAccount.</summary>
        Dictionary<string, UnitInfo> UnitMap { get; }
        /// <summary>plan id -> ids of its units.</summary>
        Dictionary<string, List<string>> PlanUnitMap { get; }
        /// <summary>"planid_unitid_keywordid" -> keyword, filled by AccTreeData.DBToKeywordDataByAccount.</summary>
        Dictionary<string, KeyWordInfo> KeywordMap { get; }
        /// <summary>"planid_unitid" -> ids of its keywords.</summary>
        Dictionary<string, List<string>> UnitKeywordMap { get; }
        /// <summary>"planid_unitid_creativeid" -> creative, filled by AccTreeData.DBToCreativeDataByAccount.</summary>
        Dictionary<string, CreativeInfo> CreativeMap { get; }
        /// <summary>"planid_unitid" -> ids of its creatives.</summary>
        Dictionary<string, List<string>> UnitCreativeMap { get; }

        bool DownLoad(ref string[] urls, ref string errMsg, string curAccname, DateTime downDate);
        bool DownLoad(ref string[] urls, ref string errMsg, string curAccname, DateTime downDate, long[] planIds);
        string DownLoad(string curAccname, string filepath, DateTime downDate, ref string errMsg);
        void PlanDataToDataBase(DateTime downDate, string curAccname, string filepath);
        void UnitDataToDataBase(DateTime downDate, string curAccname, string filepath);
        void KeywordDataToDataBase(DateTime downDate, string curAccname, string filepath);
        void CreativeDataToDataBase(DateTime downDate, string curAccname, string filepath);
        void SublinkDataToDataBase(DateTime downDate, string curAccname, string filepath);
        void IdeaPhoneDataToDataBase(DateTime downDate, string curAccname, string filepath);
        void IdeaAPPDataToDataBase(DateTime downDate, string curAccname, string filepath);
        void AccountDataToDataBase(string accname);
        void TabsDataToDataBase(string accname);
        void ClearCache();
    }
}
