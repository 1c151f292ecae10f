/*
 * Holds one response's list of affected record numbers alongside its list of failure items.
 */
using System.Collections.Generic;
using SEAPICommons.common;
using SEAPICommons.common.Entity;

namespace SEAPICommons.API.qihoo
{
    public class QihooResponse
    {
        public List<long> AffectedRecords { get; set; }
        public List<QihooFailureItem> Failures { get; set; }
    }
}
