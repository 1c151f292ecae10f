/*
 * Result shape holding full MobilePhone records rather than ids, alongside the failures inherited
 * from ApiResult.
 */
#region

using System;
using System.Collections.Generic;

#endregion

namespace SEAPICommons.API.Qihoo
{
    [Serializable]
    internal class MobilePhoneList : ApiResult
    {
        public List<MobilePhone> mobileSublinkPhoneList { get; set; }
    }
}
