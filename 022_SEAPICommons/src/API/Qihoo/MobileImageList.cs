/*
 * Result shape whose mobileImageLinkIdList holds full MobileImage records rather than bare ids.
 */
#region

using System;
using System.Collections.Generic;

#endregion

namespace SEAPICommons.API.Qihoo
{
    [Serializable]
    internal class MobileImageList : ApiResult
    {
        public List<MobileImage> mobileImageLinkIdList { get; set; }
    }
}
