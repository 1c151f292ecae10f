/*
 * Selects ad groups by an ids array and an int idType, naming the adgroupFields to return.
 */
using System.Xml.Serialization;
namespace SEAPICommons.common.Entity.baiduV4.UnitSerice
{
    public class GetUnitRequest
    {
        public string[] adgroupFields{ get; set; }

        public long[] ids{ get; set; }

        public int idType { get; set; }        
    }
}
