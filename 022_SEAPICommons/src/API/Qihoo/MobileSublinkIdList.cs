/*
 * Result shape that adds an array of mobile sublink ids to the inherited failures.
 */
#region

using System;

#endregion

namespace SEAPICommons.API.Qihoo
{
    [Serializable]
    internal class MobileSublinkIdList : ApiResult
    {
        public long[] mobileSublinkIdList { get; set; }
    }
}
