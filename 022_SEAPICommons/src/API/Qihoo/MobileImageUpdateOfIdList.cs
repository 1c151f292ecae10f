/*
 * Result of an update by id list. It holds a count of affected records and the failed ids as one
 * JSON array string, which FailIds parses again on every read.
 */
#region

using System;
using System.Collections.Generic;
using Newtonsoft.Json;

#endregion

namespace SEAPICommons.API.Qihoo
{
    [Serializable]
    internal class MobileImageUpdateOfIdList : ApiResult
    {
        public int affectedRecords { get; set; }
        public string failMobileSublinkImageIds { get; set; }

        public List<long> FailIds
        {
            get
            {
                // Null or empty text returns an empty list. Text such as "[3,7]" parses to 3 and
                // 7, and malformed text makes the getter throw.
                var failList = new List<long>();
                if (!string.IsNullOrEmpty(failMobileSublinkImageIds))
                    failList = JsonConvert.DeserializeObject<List<long>>(failMobileSublinkImageIds);
                return failList;
            }
        }
    }
}
