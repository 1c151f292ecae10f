/*
 * Pairs an ad group id with its array of CpcType entries.
 */
using SogouAPIV2.SogouCpcServiceClient;

namespace SEAPICommons.API.sogou
{
    public class SogouGroupType
    {
        public long cpcGrpId { get; set; }
        public CpcType[] cpcTypeDtos { get; set; }
    }
}
