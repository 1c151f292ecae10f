/*
 * Selects keywords by an ids array and an int idType, naming the wordFields to return and carrying
 * an int getTemp.
 */
using System.Xml.Serialization;
namespace SEAPICommons.common.Entity.baiduV4.KeywordService
{
    public class GetWordRequest
    {
        public string[] wordFields{ get; set; }

        public long[] ids{ get; set; }

        public int idType{ get; set; }

        public int getTemp{ get; set; }
    }
}
