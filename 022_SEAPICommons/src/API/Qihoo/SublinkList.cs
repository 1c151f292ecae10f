/*
 * Result shape holding a list of full Sublink records next to the inherited failures.
 */
#region

using System;
using System.Collections.Generic;

#endregion

namespace SEAPICommons.API.Qihoo
{
    [Serializable]
    internal class SublinkList : ApiResult
    {
        public List<Sublink> sublinkList { get; set; }
    }
}
