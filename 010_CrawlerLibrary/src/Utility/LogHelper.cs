/*
 * Exposes one shared log4net logger, named after LogHelper, for the library.
 */
namespace CrawlerLibrary.Utility
{
    public class LogHelper
    {
        public static log4net.ILog log = (log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
    } 
}
