/*
 * Sets up log4net when the ASP.NET application starts and exposes one shared static logger for the
 * class; the other application and session event handlers are empty.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;

using log4net;
using System.Reflection;

namespace CustomerReportWebServiceV4
{
    public class Global : System.Web.HttpApplication
    {
        //Logger
        public static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        protected void Application_Start(object sender, EventArgs e)
        {
            // Reads log4net settings from the application's configuration once per application
            // start, before the first request can log through the shared logger.
            log4net.Config.XmlConfigurator.Configure();
        }

        protected void Session_Start(object sender, EventArgs e)
        {

        }

        protected void Application_BeginRequest(object sender, EventArgs e)
        {

        }

        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {

        }

        protected void Application_Error(object sender, EventArgs e)
        {

        }

        protected void Session_End(object sender, EventArgs e)
        {

        }

        protected void Application_End(object sender, EventArgs e)
        {

        }
    }
}
