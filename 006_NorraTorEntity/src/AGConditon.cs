/*
 * Holds one optimisation rule condition: an indicator, a rule type, a time range, a target, a
 * logic symbol and a target value, each kept as text, plus the integer rule ID. The class only
 * stores these values. Nothing here parses or validates LogicSymbol or TargetValue, so any numeric
 * comparison is left to whoever reads the object.
 */
namespace NorraTor.Entity
{
    public class AGConditon
    {
        private int id;
        /// <summary>
        /// 规则ID
        /// </summary>
        public int ID
        {
            set { id = value; }
            get { return id; }
        }

        private string schemaKey;
        /// <summary>
        /// 指标
        /// </summary>
        public string SchemaKey
        {
            set { schemaKey = value; }
            get { return schemaKey; }
        }

        private string ruleKey;
        /// <summary>
        /// 规则类型
        /// </summary>
        public string RuleKey
        {
            set { ruleKey = value; }
            get { return ruleKey; }
        }

        private string timeLevel;
        /// <summary>
        /// 时间范围
        /// </summary>
        public string TimeLevel
        {
            set { timeLevel = value; }
            get { return timeLevel; }
        }

        private string target;
        /// <summary>
        /// 优化对象
        /// </summary>
        public string Target
        {
            set { target = value; }
            get { return target; }
        }

        private string logicSymbol;
        /// <summary>
        /// 逻辑对象
        /// </summary>
        public string LogicSymbol
        {
            set { logicSymbol = value; }
            get { return logicSymbol; }
        }

        /// <summary>
        /// Held as a string, so numbers arrive unparsed and may be null, empty or not numeric at
        /// all.
        /// </summary>
        private string targetValue;
        /// <summary>
        /// 优化数值
        /// </summary>
        public string TargetValue
        {
            set { targetValue = value; }
            get { return targetValue; }
        }
    }
}
