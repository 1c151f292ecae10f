/*
 * Plain phone record holding ids, the number, status strings and times kept as strings. It does
 * not derive from ApiResult, so it has no failures of its own.
 */
#region

using System;

#endregion

namespace SEAPICommons.API.Qihoo
{
    [Serializable]
    internal class MobilePhone
    {
        public long id { get; set; }
        public long groupId { get; set; }
        public string phone { get; set; }
        public string sysStatus { get; set; }
        public string auditStatus { get; set; }
        public string addTime { get; set; }
        public string updateTime { get; set; }
    }
}
