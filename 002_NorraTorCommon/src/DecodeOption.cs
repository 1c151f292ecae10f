namespace NorraTor.Common
{
    /// <summary>
    /// Options of the tracking-URL decoding (Function.DecodeURL).
    /// </summary>
    public class DecodeOption
    {
        /// <summary>Whether Google Analytics parameters may be removed.</summary>
        public bool AllowRemoveGA { get; set; }
    }
}
