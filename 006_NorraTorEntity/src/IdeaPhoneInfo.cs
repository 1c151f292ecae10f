using System;

namespace NorraTor.Entity
{
    /// <summary>
    /// A phone creative of a Shenma unit, as a batch-operation row; ShenmaAccData fills it from the
    /// phone CSV and ShenmaDBCommand stores it.
    /// </summary>
    public class IdeaPhoneInfo : OperateInfo
    {
        public string AccName { get; set; }
        public int MediaId { get; set; }
        public string PlanID { get; set; }
        public string PlanName { get; set; }
        public string UnitID { get; set; }
        public string UnitName { get; set; }
        public string PhoneId { get; set; }
        public string PhoneNum { get; set; }
        public string Pause { get; set; }
        public string Status { get; set; }
        public string NegativeReason { get; set; }
    }
}
