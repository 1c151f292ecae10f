/*
 * Pairs a parsed Shenma response header with a body kept as a raw JSON object.
 */
using Newtonsoft.Json.Linq;

namespace SEAPICommons.API.shenma
{
    public class ShenmaResponse
    {
        public ShenmaResponse() { }
        public ShenmaHeader header { get; set; }
        public JObject body { get; set; }
    }
}
