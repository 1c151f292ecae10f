/*
 * Result shape that adds a count of affected records to the failures it inherits from ApiResult.
 */
#region

using System;

#endregion

namespace SEAPICommons.API.Qihoo
{
    [Serializable]
    internal class AffectedRecords : ApiResult
    {
        public int affectedRecords { get; set; }
    }
}
