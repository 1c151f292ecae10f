namespace NorraTor.DataController.TrackPath
{
    /// <summary>One step of a single path through the diagram (a linked list from the start shape).</summary>
    public class TrackItem
    {
        public string ShapeKey { get; set; }
        public string Type { get; set; }
        public string Value { get; set; }
        public string AccName { get; set; }
        public TrackItem NextItem { get; set; }
    }
}
