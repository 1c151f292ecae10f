/*
 * Image record with ids, link, image URL, two status strings and times kept as strings. Unlike
 * Sublink it does not derive from ApiResult, and MobileImage builds on it.
 */
#region

using System;

#endregion

namespace SEAPICommons.API.Qihoo
{
    [Serializable]
    internal class SublinkImage
    {
        public long id { get; set; }
        public long groupId { get; set; }
        public string link { get; set; }
        public string imgUrl { get; set; }
        public string status { get; set; }
        public string sysStatus { get; set; }
        public string addTime { get; set; }
        public string updateTime { get; set; }
    }
}
