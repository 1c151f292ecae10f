/*
 * Declares an empty service class whose only member is a parameterless constructor with an empty
 * body.
 */
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using SEAPICommons.common.Interface;




namespace SEAPICommons.API.baiduV2
{
    public class BaiduNmsFCService
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public BaiduNmsFCService()
        { 

        }
    }
}
