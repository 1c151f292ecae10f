/*
 * Holds one schema as a serializable data object: ids, a key, a name, create and update times, a
 * version, a status and a modified value, plus scope entries and a list of AGRule objects. Every
 * property is a plain get/set with no validation.
 */
using System;
using System.Collections.Generic;

namespace AGTaskWebService.entity
{
    [Serializable]
    public class AGSchema
    {
        private int id = -1;
        private int cid = -1;
        private string schemaKey = string.Empty;
        /// <summary>
        /// DateTime.MinValue stands for a time not yet set, and both timestamps start there.
        /// </summary>
        private DateTime updateTime = DateTime.MinValue;
        private DateTime createTime = DateTime.MinValue;
        private string name = string.Empty;

        private List<string[]> scope = null;
        private List<AGRule> listRule = null;
        /// <summary>
        /// These counts are separate fields, not derived from Scope or AllRules, so replacing those
        /// lists leaves the counts unchanged unless they are set too.
        /// </summary>
        private int scopeCount = 0;
        private int ruleCount = 0;
        private float version = 0;
        private string status = string.Empty;
        private int modified = 0;

        public AGSchema() { }

        public int ID { get { return id; } set { id = value; } }
        public int CID { get { return cid; } set { cid = value; } }
        public string SchemaKey { get { return schemaKey; } set { schemaKey = value; } }
        public DateTime UpdateTime { get { return updateTime; } set { updateTime = value; } }
        public DateTime CreateTime { get { return createTime; } set { createTime = value; } }
        public string Name { get { return name; } set { name = value; } }
        public List<string[]> Scope { get { return scope; } set { scope = value; } }
        public List<AGRule> AllRules { get { return listRule; } set { listRule = value; } }
        public int ScopeCount { get { return scopeCount; } set { scopeCount = value; } }
        public int RuleCount { get { return ruleCount; } set { ruleCount = value; } }
        public float Version { get { return version; } set { version = value; } }
        public string Status { get { return status; } set { status = value; } }
        public int Modified { get { return modified; } set { modified = value; } }        

    }
}
