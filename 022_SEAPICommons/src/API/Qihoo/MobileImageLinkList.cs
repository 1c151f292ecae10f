/*
 * Result shape holding a list of mobileImageList entries, each pairing a numeric id with an image
 * URL. The entry type is public, while the result class itself is internal.
 */
#region

using System;
using System.Collections.Generic;

#endregion

namespace SEAPICommons.API.Qihoo
{
    [Serializable]
    internal class MobileImageLinkList : ApiResult
    {
        public List<mobileImageList> mobileImageLinkList { get; set; }
    }

    [Serializable]
    public class mobileImageList
    {
        public long id { get; set; }
        public string imgURL { get; set; }
    }
}
