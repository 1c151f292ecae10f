/*
 * Describes one failed 360 item: its ID, code, message and description.
 */
namespace SEAPICommons.API.qihoo
{
    public class QihooFailureItem
    {
        public long Id { get; set; }
        public string Code { get; set; }
        public string Message { get; set; }
        public string Description { get; set; }  
    }
}
