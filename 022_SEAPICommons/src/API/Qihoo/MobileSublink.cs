/*
 * Sublink record extended with an audit status; through Sublink it also carries a failures array.
 */
#region

using System;

#endregion

namespace SEAPICommons.API.Qihoo
{
    [Serializable]
    internal class MobileSublink : Sublink
    {
        public string auditStatus { get; set; }
    }
}
