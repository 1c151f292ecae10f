/*
 * Shapes a generic reply in which BaiduV4Response<T> pairs a BaiduV4ResHeader with a
 * BaiduV4Body<T>. The header carries Desc, Status, the counters Oprs, Succ, Oprtime, Quota and
 * Rquota, and a Failures array. Each failure is a JsonFailure holding a long code plus content,
 * message and position strings. Every header field starts at 0 or null, so callers must check
 * Failures for null before walking it.
 */
namespace SEAPICommons.common.Entity.baiduV4
{
    public class JsonFailure
    {
        public JsonFailure()
        {
        }
        public long code { get; set; }

        public string content { get; set; }

        public string message { get; set; }

        public string position { get; set; }

    }
    public class BaiduV4ResHeader
    {

        private string desc = null;


        public string Desc
        {
            get { return desc; }
            set { desc = value; }
        }

        private JsonFailure[] failures = null;


        public JsonFailure[] Failures
        {
            get { return failures; }
            set { failures = value; }
        }

        private long oprs = 0;


        public long Oprs
        {
            get { return oprs; }
            set { oprs = value; }
        }

        private long succ = 0;


        public long Succ
        {
            get { return succ; }
            set { succ = value; }
        }

        private long oprtime = 0;


        public long Oprtime
        {
            get { return oprtime; }
            set { oprtime = value; }
        }

        private long quota = 0;


        public long Quota
        {
            get { return quota; }
            set { quota = value; }
        }

        private long rquota = 0;


        public long Rquota
        {
            get { return rquota; }
            set { rquota = value; }
        }

        /// <summary>
        /// Status starts at 0, so a header that was never filled reads as status 0.
        /// </summary>
        private int status = 0;


        public int Status
        {
            get { return status; }
            set { status = value; }
        }
        
    }

    public class BaiduV4Response<T>
    {
        public BaiduV4ResHeader header { get; set; }

        public BaiduV4Body<T> body { get; set; }
    }
}
