/*
 * Result shape that adds a list of image link ids to the failures inherited from ApiResult.
 */
#region

using System;
using System.Collections.Generic;

#endregion

namespace SEAPICommons.API.Qihoo
{
    [Serializable]
    internal class ImageLinkIdList : ApiResult
    {
        public List<long> imglinkIdListList { get; set; }
    }
}
