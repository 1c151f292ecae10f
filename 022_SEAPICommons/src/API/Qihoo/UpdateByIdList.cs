/*
 * Result of an update by id list. It holds an affected count and failed ids as a JSON array
 * string, which FailKeywordIds parses again on every read.
 */
#region

using System;
using System.Collections.Generic;
using Newtonsoft.Json;

#endregion

namespace SEAPICommons.API.Qihoo
{
    [Serializable]
    internal class UpdateByIdList : ApiResult
    {
        public int affectedRecords { get; set; }
        public string failSublinkIds { get; set; }

        public List<long> FailKeywordIds
        {
            get
            {
                // A missing or empty string yields an empty list. "[8]" yields 8 alone, and
                // malformed JSON makes the getter throw.
                var failList = new List<long>();
                if (!string.IsNullOrEmpty(failSublinkIds))
                    failList = JsonConvert.DeserializeObject<List<long>>(failSublinkIds);
                return failList;
            }
        }
    }
}
