using System;
using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// A rule of an optimisation schema: its conditions, the operation and bid change it applies, and its scope.
    /// </summary>
    public class AGRule
    {
        public List<AGConditon> AllConditions { get; set; }
        public string BidType { get; set; }
        public string BidValue { get; set; }
        public string ConditionType { get; set; }
        public int ID { get; set; }
        public string Name { get; set; }
        public string OprType { get; set; }
        public string RuleKey { get; set; }
        public string SchemaKey { get; set; }
        public List<string[]> Scope { get; set; }
    }
}
