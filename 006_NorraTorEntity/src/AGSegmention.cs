namespace NorraTor.Entity
{
    /// <summary>One word of a segmented keyword and its word type (from the word-segmentation service).</summary>
    public class AGSegmention
    {
        public string Keyword { get; set; }
        public string WordType { get; set; }
    }
}
