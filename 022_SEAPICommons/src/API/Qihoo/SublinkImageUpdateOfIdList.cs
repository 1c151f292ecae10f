/*
 * Result of a sublink image update. It holds an affected count and a JSON array string of failed
 * ids that FailIds turns into a fresh list on each read.
 */
#region

using System;
using System.Collections.Generic;
using Newtonsoft.Json;

#endregion

namespace SEAPICommons.API.Qihoo
{
    [Serializable]
    internal class SublinkImageUpdateOfIdList : ApiResult
    {
        public int affectedRecords { get; set; }
        public string failSublinkIds { get; set; }

        public List<long> FailIds
        {
            get
            {
                // Null or empty input returns an empty list. "[1,2]" returns 1 and 2, and
                // malformed input throws a parse error.
                var failList = new List<long>();
                if (!string.IsNullOrEmpty(failSublinkIds))
                    failList = JsonConvert.DeserializeObject<List<long>>(failSublinkIds);
                return failList;
            }
        }
    }
}
