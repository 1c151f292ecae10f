/*
 * Holds one failure entry from a Shenma response: a numeric code, message text and content.
 */
using SEAPICommons.common;
using System.Xml.Serialization;

namespace SEAPICommons.API.shenma
{
    public class ShenmaFailure
    {
        public ShenmaFailure() { }
        public long code { get; set; }
        public string message { get; set; }
        public string content { get; set; }
    }
}
