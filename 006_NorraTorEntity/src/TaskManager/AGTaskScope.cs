using System;
using System.Collections.Generic;

namespace NorraTor.Entity.TaskManager
{
    /// <summary>
    /// An item a task works on (account, plan, unit, keyword or creative, by Grain) with its details.
    /// </summary>
    public class AGTaskScope
    {
        public string AccName { get; set; }
        public string Des1 { get; set; }
        public string Des2 { get; set; }
        public GrainLevel Grain { get; set; }
        public long IdeaId { get; set; }
        public string IdeaTitle { get; set; }
        public string Keyword { get; set; }
        public string MatchType { get; set; }
        public int Mediaid { get; set; }
        public string MobileDestinationUrl { get; set; }
        public string PlanName { get; set; }
        public DateTime Time { get; set; }
        public string UnitName { get; set; }
        public string Url { get; set; }
    }
}
