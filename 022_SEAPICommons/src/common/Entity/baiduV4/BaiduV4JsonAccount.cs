/*
 * Shapes an account reply as a Header plus a BodyAccount whose data array holds AccountInfoTypeV4
 * items. Header and Body are plain wrappers over private fields and stay null until assigned, so a
 * reader of Body.data must check each level for null.
 */
using BaiduAPIV3.AccountServiceV3;
using System.Xml.Serialization;
namespace SEAPICommons.common.Entity.baiduV4
{
    public class BaiduV4JsonAccount
    {
        private ResHeader _header; 
        private BodyAccount _body;

        public BaiduV4JsonAccount()
        {
        }

        public ResHeader Header
        {
            get { return _header; }
            set { _header = value; }
        }

        public BodyAccount Body
        {
            get { return _body; }
            set { _body = value; }
        }
    }

    public class BodyAccount
    {
        public BodyAccount()
        {
        }
        
        [XmlElement("data", Order = 0)]
        public AccountInfoTypeV4[] data{ get; set; } 
    }
}
