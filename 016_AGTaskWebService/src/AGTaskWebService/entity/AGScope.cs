/*
 * Holds one scope entry as a serializable data object: an integer id and eight string fields
 * covering keys, a level, an account name, Des3 to Des5 and a match type, each behind a plain
 * get/set property.
 */
using System;

namespace AGTaskWebService.entity
{
    [Serializable]
    public class AGScope
    {
        /// <summary>
        /// Starts at -1 until a caller assigns an id, and all string fields start empty rather than
        /// null.
        /// </summary>
        private int id = -1;
        private string dKey = string.Empty;
        private string scopeLevel = string.Empty;
        private string uKey = string.Empty;
        private string accname = string.Empty;
        private string des3 = string.Empty;
        private string des4 = string.Empty;
        private string des5 = string.Empty;

        private string matchType = string.Empty;

        public AGScope() { }

        public int ID { get { return id; } set { id = value; } }
        public string DKey { get { return dKey; } set { dKey = value; } }
        public string ScopeLevel { get { return scopeLevel; } set { scopeLevel = value; } }
        public string UKey { get { return uKey; } set { uKey = value; } }
        public string Accname { get { return accname; } set { accname = value; } }
        public string Des3 { get { return des3; } set { des3 = value; } }
        public string Des4 { get { return des4; } set { des4 = value; } }
        public string Des5 { get { return des5; } set { des5 = value; } }
        public string MatchType { get { return matchType; } set { matchType = value; } }              

    }
}
