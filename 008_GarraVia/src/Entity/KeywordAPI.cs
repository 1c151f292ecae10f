namespace GarraVia.Entity
{
    public class KeywordAPI
    {
        /// <summary>
        /// Device and PageNo default to 0 and Keyword to null when unset.
        /// </summary>
        public int Device { get; set; }
        public string Keyword { get; set; }
        public int PageNo { get; set; }
    }
}
