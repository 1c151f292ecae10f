/*
 * Holds a reply header with desc, status and a JsonFailure array, the same failure type
 * BaiduV4ResHeader uses. JsonObj wraps only this header, which stays null until set.
 */
namespace SEAPICommons.common.Entity.baiduV4
{
    public class JsonHeader
    {
        public JsonHeader()
        {
        }
        public string desc { get; set; }

        public int status { get; set; }

        public JsonFailure[] failures{ get; set; }
    }

    public class JsonObj
    {
        private JsonHeader _header;
        public JsonObj()
	     {
	     }

        public JsonHeader Header
        {
            get { return _header; }
            set { _header = value; }
        }
    }
}
