/*
 * Result of a phone update by id list. It holds an affected count and a JSON array string of
 * failed ids that FailIds parses into a new list on each read.
 */
#region

using System;
using System.Collections.Generic;
using Newtonsoft.Json;

#endregion

namespace SEAPICommons.API.Qihoo
{
    [Serializable]
    internal class MobilePhoneUpdateOfIdList : ApiResult
    {
        public int affectedRecords { get; set; }
        public string failMobileSublinkImageIds { get; set; }

        public List<long> FailIds
        {
            get
            {
                // Null or empty text leaves the list empty. "[12]" gives a one-item list holding
                // 12, and malformed JSON throws from the getter.
                var failList = new List<long>();
                if (!string.IsNullOrEmpty(failMobileSublinkImageIds))
                    failList = JsonConvert.DeserializeObject<List<long>>(failMobileSublinkImageIds);
                return failList;
            }
        }
    }
}
