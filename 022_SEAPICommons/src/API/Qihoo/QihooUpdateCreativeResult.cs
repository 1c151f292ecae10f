/*
 * Result of updating creatives: an affected-record count, failed ids in one string, and failure
 * items.
 */
using System.Collections.Generic;


namespace SEAPICommons.API.qihoo
{
    public class QihooUpdateCreativeResult
    {
        public int affectedRecords { get; set; }
        public string failCreativeIds { get; set; }
        public List<QihooFailureItem> failures { get; set; }
    }
}
