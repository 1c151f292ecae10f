/*
 * Sublink record with ids, text, link, system status and times as strings. It derives from
 * ApiResult, so each record also has a failures array.
 */
#region

using System;

#endregion

namespace SEAPICommons.API.Qihoo
{
    [Serializable]
    internal class Sublink : ApiResult
    {
        public long id { get; set; }
        public long groupId { get; set; }
        public string text { get; set; }
        public string link { get; set; }
        public string sysStatus { get; set; }
        public string addTime { get; set; }
        public string updateTime { get; set; }
    }
}
