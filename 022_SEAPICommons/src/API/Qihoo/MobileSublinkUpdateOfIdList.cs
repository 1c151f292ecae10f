/*
 * Result of a mobile sublink update. It holds an affected count and failed ids as a JSON array
 * string, and FailIds parses that string again on each access.
 */
#region

using System;
using System.Collections.Generic;
using Newtonsoft.Json;

#endregion

namespace SEAPICommons.API.Qihoo
{
    [Serializable]
    internal class MobileSublinkUpdateOfIdList : ApiResult
    {
        public int affectedRecords { get; set; }
        public string failSublinkIds { get; set; }

        public List<long> FailIds
        {
            get
            {
                // An empty or null string gives an empty list. "[4,9]" gives 4 and 9, and text
                // that is not a JSON array of numbers throws.
                var failList = new List<long>();
                if (!string.IsNullOrEmpty(failSublinkIds))
                    failList = JsonConvert.DeserializeObject<List<long>>(failSublinkIds);
                return failList;
            }
        }
    }
}
