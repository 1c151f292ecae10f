/*
 * Holds only a list of creative ids as long values.
 */
using System.Collections.Generic;

namespace SEAPICommons.API.qihoo
{
    public class QihooCreativeIDList
    {
        public List<long> creativeIdList { get; set; }
    }
}
