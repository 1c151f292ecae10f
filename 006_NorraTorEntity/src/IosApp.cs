using System;
using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// An iOS app promotion of a Shenma unit, as a batch-operation row.
    /// </summary>
    public class IosApp : OperateInfo
    {
        public string AccName { get; set; }
        public string AppId { get; set; }
        public int MediaId { get; set; }
        public string NegativeReason { get; set; }
        public string Pause { get; set; }
        public string PlanID { get; set; }
        public string PlanName { get; set; }
        public string Status { get; set; }
        public string UnitID { get; set; }
        public string UnitName { get; set; }
    }
}
