/*
 * Image record that extends SublinkImage with one audit status string and no failures array.
 */
#region

using System;

#endregion

namespace SEAPICommons.API.Qihoo
{
    [Serializable]
    internal class MobileImage : SublinkImage
    {
        public string auditStatus { get; set; }
    }
}
