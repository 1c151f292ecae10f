/*
 * Result shape whose mobileSublinkIdList holds full MobileSublink records, not ids.
 */
#region

using System;
using System.Collections.Generic;

#endregion

namespace SEAPICommons.API.Qihoo
{
    [Serializable]
    internal class MobileSublinkList : ApiResult
    {
        public List<MobileSublink> mobileSublinkIdList { get; set; }
    }
}
