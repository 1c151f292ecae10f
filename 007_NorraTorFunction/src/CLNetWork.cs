namespace NorraTor.Function
{
    /// <summary>
    /// Network settings shared by the client's API calls.
    /// </summary>
    public static class CLNetWork
    {
        /// <summary>
        /// Pause between two calls to a media API, in milliseconds (one second).
        /// </summary>
        public const int DefaultWebSleepSecond = 1000;
    }
}
