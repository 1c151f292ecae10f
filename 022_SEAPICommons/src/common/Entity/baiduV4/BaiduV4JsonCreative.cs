/*
 * Shapes a creative reply as a Header plus a BodyCreative whose data array holds
 * CreativeTypeWithdp items. CreativeTypeWithdp extends the shared CreativeType with a deeplink
 * string, a long campaignId and an array of OfflineReason from the ad group service types.
 */
using System;
using BaiduAPIV3.CreativeServiceV3;
using System.Xml.Serialization;
namespace SEAPICommons.common.Entity.baiduV4
{
    public class BaiduV4JsonCreative
    {
        private ResHeader _header; 
        private BodyCreative _body;

        public ResHeader Header
        {
            get { return _header; }
            set { _header = value; }
        }

        public BodyCreative Body
        {
            get { return _body; }
            set { _body = value; }
        }
    }

    public class BodyCreative
    {
        public BodyCreative()
        {
        }
        
        [XmlElement("data", Order = 0)]
        public CreativeTypeWithdp[] data{ get; set; }
    }

    [Serializable()]
    public class CreativeTypeWithdp :CreativeType
    {
        public CreativeTypeWithdp()
        {
        }
        public string deeplink{ get; set; }

        public long campaignId { get; set; }

        /// <summary>
        /// The full type name is needed here because AdgroupServiceV3 is not imported in this file.
        /// </summary>
        public BaiduAPIV3.AdgroupServiceV3.OfflineReason[]offlineReasons { get; set; }
    }
    
}
