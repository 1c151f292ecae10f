/*
 * Result shape that adds an array of sublink ids to the inherited failures.
 */
#region

using System;

#endregion

namespace SEAPICommons.API.Qihoo
{
    [Serializable]
    internal class SublinkIdList : ApiResult
    {
        public long[] sublinkIdList { get; set; }
    }
}
