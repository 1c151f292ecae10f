/*
 * Holds one condition as a serializable data object: an integer id and six string fields, each
 * behind a plain get/set property that stores any value given, null included, with no checks.
 */
using System;

namespace AGTaskWebService.entity
{
    [Serializable]
    public class AGCondition
    {
        /// <summary>
        /// Starts at -1 until a caller assigns an id.
        /// </summary>
        private int id = -1;
        private string schemaKey = string.Empty;
        private string ruleKey = string.Empty;
        private string timeLevel = string.Empty;
        private string target = string.Empty;
        /// <summary>
        /// Defaults to the string "0" rather than empty, unlike the other string fields.
        /// </summary>
        private string logicSymbol = "0";
        private string targetValue = string.Empty;

        public AGCondition() { }

        public int ID { get { return id; } set { id = value; } }
        public string SchemaKey { get { return schemaKey; } set { schemaKey = value; } }
        public string RuleKey { get { return ruleKey; } set { ruleKey = value; } }
        public string TimeLevel { get { return timeLevel; } set { timeLevel = value; } }
        public string Target { get { return target; } set { target = value; } }
        public string LogicSymbol { get { return logicSymbol; } set { logicSymbol = value; } }
        public string TargetValue { get { return targetValue; } set { targetValue = value; } }

    }
}
