using System;

namespace DravaVo
{
    /// <summary>
    /// Abstraction over DateTimeOffset to allow unit testing with fake timestamps.
    /// </summary>
    public static class SystemTime
    {
        /// <summary>
        /// Must always contain “DateTimeOffset.UtcNow”.
        /// </summary>
        public static Func<DateTimeOffset> UtcNow = () => DateTimeOffset.UtcNow;

        /// <summary>
        /// Must always contain “DateTimeOffset.Now”.
        /// </summary>
        public static Func<DateTimeOffset> Now = () => DateTimeOffset.Now;
    }
}
