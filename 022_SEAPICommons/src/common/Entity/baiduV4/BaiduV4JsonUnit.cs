/*
 * Shapes an ad group reply as a Header plus a BodyUnit whose data array holds AdgroupTypeV4 items,
 * so each item carries the inherited AdgroupType members plus pcPriceRatio. Header and Body start
 * null.
 */
using BaiduAPIV3.AdgroupServiceV3;
using System.Xml.Serialization;
namespace SEAPICommons.common.Entity.baiduV4
{
    public class BaiduV4JsonUnit
    {
        private ResHeader _header; 
        private BodyUnit _body;
        public ResHeader Header
        {
            get { return _header; }
            set { _header = value; }
        }

        public BodyUnit Body
        {
            get { return _body; }
            set { _body = value; }
        }
    }

    public class BodyUnit
    {
        public BodyUnit()
        {
           
        }
        
        [XmlElement("data", Order = 0)]
        public AdgroupTypeV4[] data{ get; set; }
    }
}
