/*
 * Holds a cid together with its Suffix string.
 */
namespace CustomerReportWebServiceV4.operation
{
    public class Db
    {
        public int Cid { get; set; }
        /// <summary>
        /// 数据库后缀
        /// </summary>
        public string Suffix { get; set; }
    }
}
