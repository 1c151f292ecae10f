/*
 * Both adgroup lookups return null for any ids they are given. A caller always receives a null
 * array from them and has to check for it before use.
 */
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using SEAPICommons.common.Interface;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace SEAPICommons.API.shenma
{
    public partial class ShenmaAdvancedCreativeService : ShenmaBaseService, IAdvancedCreativeService
    {
        public GroupAdvancedGolden[] GetAdvancedGoldenByAdgroupId(long[] adgroupIds)
        {
            return null;
        }

        public GroupAdvancedImgLink[] GetAdvancedImgLinkByAdgroupId(long[] adgroupIds)
        {
            return null;
        }
    }
}
