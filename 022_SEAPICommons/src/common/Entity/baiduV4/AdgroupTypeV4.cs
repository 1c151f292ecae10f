/*
 * Extends the shared AdgroupType with one extra double, pcPriceRatio, keeping every inherited
 * member.
 */
using BaiduAPIV3.AdgroupServiceV3;

namespace SEAPICommons.common.Entity.baiduV4
{
    public class AdgroupTypeV4:AdgroupType
    {
        public double pcPriceRatio{ get; set; }
    }
}
