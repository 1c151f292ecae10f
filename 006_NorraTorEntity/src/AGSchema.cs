/*
 * Holds one schema as plain auto-properties with no logic; nothing here checks values or keeps the
 * counts in line with the lists.
 */
using System;
using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// An optimisation schema of a customer: its rules, scope, version and times.
    /// </summary>
    public class AGSchema
    {
        /// <summary>
        /// Null until assigned; RuleCount is a separate field, so it can differ from this list's
        /// size.
        /// </summary>
        public List<AGRule> AllRules { get; set; }
        public int CID { get; set; }
        public DateTime CreateTime { get; set; }
        public int ID { get; set; }
        public int Modified { get; set; }
        public string Name { get; set; }
        public int RuleCount { get; set; }
        public string SchemaKey { get; set; }
        public List<string[]> Scope { get; set; }
        public int ScopeCount { get; set; }
        public string Status { get; set; }
        public DateTime UpdateTime { get; set; }
        public float Version { get; set; }
    }
}
