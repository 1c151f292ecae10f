/*
 * Plain holder for a failure's content, code, position and message.
 */
namespace GarraVia.Entity
{
    class Failure_preview
    {
        public string Content { get; set; }
        public int Code { get; set; }
        public string Position { get; set; }
        public string Message { get; set; }
    }
}
