/*
 * Holds one rule as a serializable data object: identifying keys, a name, and condition, operation
 * and bid settings as strings, plus a scope list of string arrays and a list of AGCondition
 * objects. Properties store and return values as given, without validation.
 */
using System;
using System.Collections.Generic;

namespace AGTaskWebService.entity
{
    [Serializable]
    public class AGRule
    {
        private int id = -1;
        private string schemaKey = string.Empty;
        private string ruleKey = string.Empty;
        private string name = string.Empty;
        private string conditionType = string.Empty;
        private string oprType = string.Empty;
        private string bidType = string.Empty;
        private string bidValue = string.Empty;

        /// <summary>
        /// Both lists start as null, not empty, so callers must assign a list or check for null
        /// before iterating or adding.
        /// </summary>
        private List<string[]> scope = null;
        private List<AGCondition> listCondition = null;             

        public AGRule() { }

        public int ID { get { return id; } set { id = value; } }
        public string SchemaKey { get { return schemaKey; } set { schemaKey = value; } }
        public string RuleKey { get { return ruleKey; } set { ruleKey = value; } }
        public string Name { get { return name; } set { name = value; } }
        public string ConditionType { get { return conditionType; } set { conditionType = value; } }
        public string OprType { get { return oprType; } set { oprType = value; } }
        public string BidType { get { return bidType; } set { bidType = value; } }
        public string BidValue { get { return bidValue; } set { bidValue = value; } }

        public List<string[]> Scope { get { return scope; } set { scope = value; } }
        /// <summary>
        /// Returns the stored list itself, so changes made through it show up in this rule.
        /// </summary>
        public List<AGCondition> AllConditions { get { return listCondition; } set { listCondition = value; } }
        

    }
}
