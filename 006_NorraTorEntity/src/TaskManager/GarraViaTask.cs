using System;
using System.Collections.Generic;

namespace NorraTor.Entity.TaskManager
{
    /// <summary>
    /// A rank-monitor task: the domains to look for, the engines, region, pages and keywords (TaskScope).
    /// </summary>
    public class GarraViaTask
    {
        public int Cid { get; set; }
        public string CompetitorDomains { get; set; }
        public int Device { get; set; }
        public string EmailAddress { get; set; }
        public string OurDomain { get; set; }
        public int PageCount { get; set; }
        public int RegionCode { get; set; }
        public string RegionName { get; set; }
        public string[] SE { get; set; }
        public bool SendEmail { get; set; }
        public string TaskName { get; set; }
        public List<AGTaskScope> TaskScope { get; set; }
        public AGTask.groupid TaskType { get; set; }
        public string UserName { get; set; }
    }
}
