namespace NorraTor.Function.Tools
{
    /// <summary>
    /// The local page server that the rank-monitor sheets link to: the saved result pages of the
    /// data folder are opened as http://localhost:DeafaultPort/...
    /// </summary>
    public static class AGNestedLocalServer
    {
        public const int DeafaultPort = 18090;
    }
}
