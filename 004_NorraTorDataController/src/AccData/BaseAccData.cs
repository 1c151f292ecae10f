using System;
using System.Collections.Generic;
using NorraTor.Entity;

namespace NorraTor.DataController.AccData
{
    /// <summary>
    /// What the per-engine account loaders share: the account name, the plan and unit maps that
    /// AccTreeData fills from the local cache, and the cache command (accDBCommand) they write
    /// through, opened on first use by createDBCommand.
    /// </summary>
    public abstract class BaseAccData
    {
        protected AGAccDBCommand accDBCommand = null;

        private string accName;
        private Dictionary<string, PlanInfo> planMap = new Dictionary<string, PlanInfo>();
        private Dictionary<string, UnitInfo> unitMap = new Dictionary<string, UnitInfo>();
        private Dictionary<string, List<string>> planUnitMap = new Dictionary<string, List<string>>();
        private Dictionary<string, KeyWordInfo> keywordMap = new Dictionary<string, KeyWordInfo>();
        private Dictionary<string, List<string>> unitKeywordMap = new Dictionary<string, List<string>>();
        private Dictionary<string, CreativeInfo> creativeMap = new Dictionary<string, CreativeInfo>();
        private Dictionary<string, List<string>> unitCreativeMap = new Dictionary<string, List<string>>();

        public string AccName
        {
            get { return accName; }
            set { accName = value; }
        }

        /// <summary>plan id -> plan.</summary>
        public Dictionary<string, PlanInfo> PlanMap
        {
            get { return planMap; }
        }

        /// <summary>"planid_unitid" -> unit.</summary>
        public Dictionary<string, UnitInfo> UnitMap
        {
            get { return unitMap; }
        }

        /// <summary>plan id -> ids of its units.</summary>
        public Dictionary<string, List<string>> PlanUnitMap
        {
            get { return planUnitMap; }
        }

        /// <summary>"planid_unitid_keywordid" -> keyword.</summary>
        public Dictionary<string, KeyWordInfo> KeywordMap
        {
            get { return keywordMap; }
        }

        /// <summary>"planid_unitid" -> ids of its keywords.</summary>
        public Dictionary<string, List<string>> UnitKeywordMap
        {
            get { return unitKeywordMap; }
        }

        /// <summary>"planid_unitid_creativeid" -> creative.</summary>
        public Dictionary<string, CreativeInfo> CreativeMap
        {
            get { return creativeMap; }
        }

        /// <summary>"planid_unitid" -> ids of its creatives.</summary>
        public Dictionary<string, List<string>> UnitCreativeMap
        {
            get { return unitCreativeMap; }
        }

        protected void createDBCommand()
        {
            if (accDBCommand == null)
            {
                accDBCommand = new AGAccDBCommand();
            }
        }

        /// <summary>Loads the account's app creatives; engines without them (Shenma keeps apps apart) have none to load.</summary>
        public virtual void IdeaAPPDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
        }

        /// <summary>Loads the account's tags; engines without tags have none to load.</summary>
        public virtual void TabsDataToDataBase(string accname)
        {
        }

        /// <summary>Drops the cached maps and closes the cache command.</summary>
        public virtual void ClearCache()
        {
            planMap.Clear();
            unitMap.Clear();
            planUnitMap.Clear();
            keywordMap.Clear();
            unitKeywordMap.Clear();
            creativeMap.Clear();
            unitCreativeMap.Clear();
            if (accDBCommand != null)
            {
                accDBCommand.CloseDB();
                accDBCommand = null;
            }
        }
    }
}
