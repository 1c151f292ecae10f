using System;
using log4net;
using log4net.Config;

namespace NorraTor.Function
{
    /// <summary>
    /// The client's log, written through log4net (configured from the program's config file).
    /// </summary>
    public static class CLLog
    {
        public static ILog log = LogManager.GetLogger("NorraTor");

        /// <summary>
        /// Reads the log4net section of the program's config if nobody has configured log4net yet.
        /// </summary>
        public static void InitLog()
        {
            if (!LogManager.GetRepository().Configured)
            {
                XmlConfigurator.Configure();
            }
            log = LogManager.GetLogger("NorraTor");
        }

        public static void Info(string msg)
        {
            log.Info(msg);
        }

        public static void Debug(string msg)
        {
            log.Debug(msg);
        }

        public static void Debug(string msg, Exception ex)
        {
            log.Debug(msg, ex);
        }

        public static void Error(string msg)
        {
            log.Error(msg);
        }

        public static void Error(string msg, Exception ex)
        {
            log.Error(msg, ex);
        }

        public static void Error(Exception ex)
        {
            log.Error(ex.Message, ex);
        }
    }
}
