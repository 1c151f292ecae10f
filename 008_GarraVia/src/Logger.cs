/*
 * Forwards error and info messages to one static log4net logger set by InitLog; until InitLog is
 * called with a non-null logger, every call here is dropped without output.
 */
using System;
using log4net;

namespace GarraVia
{
    public class Logger
    {
        private static ILog logger;

        public static void InitLog(ILog logger)
        {
            Logger.logger = logger;
        }

        public static void Error(string message, System.Exception e)
        {
            if (logger != null)
                logger.Error(message, e);
        }

        public static void Error(string message)
        {

            if (logger != null)
                logger.Error(message);
        }


        public static void Info(string message)
        {

            if (logger != null)
                logger.Info(message);
        }


    }
}
