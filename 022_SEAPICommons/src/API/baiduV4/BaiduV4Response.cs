/*
 * Declares an empty internal class with no members or behavior.
 */
using SEAPICommons.common.Entity.baiduV4;
using BaiduAPIV3.KRServiceV3;

namespace SEAPICommons.API.baiduV4
{
    class BaiduV4Response
    {
        
    }
}
