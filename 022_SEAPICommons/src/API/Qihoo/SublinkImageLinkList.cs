/*
 * Result shape whose imglinkList holds bare long ids, whereas SublinkImageList uses the same name
 * for full records.
 */
#region

using System;
using System.Collections.Generic;

#endregion

namespace SEAPICommons.API.Qihoo
{
    [Serializable]
    internal class SublinkImageLinkList : ApiResult
    {
        public List<long> imglinkList { get; set; }
    }
}
