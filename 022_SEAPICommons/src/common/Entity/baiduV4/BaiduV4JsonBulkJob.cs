/*
 * Shapes a bulk job reply as a Header plus a BodyBulkJob whose data array holds DataBulkJob
 * entries, each with an int isGenerated and a string fileId. Header and Body stay null until set.
 * Under XmlSerializer, the XmlElement attributes fix the element names and their order.
 */
using BaiduAPIV3.BulkJobServiceV3;
using System.Xml.Serialization;
namespace SEAPICommons.common.Entity.baiduV4
{
    public class BaiduV4JsonBulkJob
    {
        private ResHeader _header; 
        private BodyBulkJob _body;

        public ResHeader Header
        {
            get { return _header; }
            set { _header = value; }
        }

        public BodyBulkJob Body
        {
            get { return _body; }
            set { _body = value; }
        }
    }

    public class BodyBulkJob
    {
        public BodyBulkJob()
        {
           
        }
        
        [XmlElement("data", Order = 0)]
        public DataBulkJob[] data{ get; set; }
    }

    public class DataBulkJob
    {
        [XmlElement("isGenerated", Order = 0)]
        public int isGenerated{ get; set; }

        [XmlElement("fileId", Order = 1)]
        public string fileId { get; set; }
    }

}
