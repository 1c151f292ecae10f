/*
 * Holds the header of a Shenma response: status code, description and failures, each mapped to an
 * XML element of the same name.
 */
using SEAPICommons.common;
using System.Xml.Serialization;

namespace SEAPICommons.API.shenma
{
    public class ShenmaHeader
    {
        public ShenmaHeader() { }

        [XmlElement("desc")]
        public string desc { get; set; }

        [XmlElement("failures")]
        public ShenmaFailure[] failures { get; set; }

        [XmlElement("status")]
        public int status { get; set; }
    }
}
