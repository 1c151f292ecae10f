/*
 * Result shape that adds an array of phone ids to the inherited failures.
 */
#region

using System;

#endregion

namespace SEAPICommons.API.Qihoo
{
    [Serializable]
    internal class MobilePhoneIdList : ApiResult
    {
        public long[] mobileSublinkPhoneIdList { get; set; }
    }
}
