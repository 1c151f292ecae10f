/*
 * Result shape whose imglinkList holds full SublinkImage records.
 */
#region

using System;
using System.Collections.Generic;

#endregion

namespace SEAPICommons.API.Qihoo
{
    [Serializable]
    internal class SublinkImageList : ApiResult
    {
        public List<SublinkImage> imglinkList { get; set; }
    }
}
