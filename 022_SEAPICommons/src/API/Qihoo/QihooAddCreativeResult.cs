/*
 * Result of adding creatives: the ids of created creatives and a list of failure items.
 */
using System.Collections.Generic;


namespace SEAPICommons.API.qihoo
{
    public class QihooAddCreativeResult
    {        
        public List<long> creativeIdList { get; set; }
        public List<QihooFailureItem> failures { get; set; }       

    }
}
