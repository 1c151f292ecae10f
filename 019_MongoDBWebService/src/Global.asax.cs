using System;
using System.Web;

namespace MongoDBWebService
{
    /// <summary>
    /// Application start: log4net from Web.config, and PanGu's dictionaries, which must be loaded
    /// once per process before any DoSegment.
    /// </summary>
    public class Global : HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            log4net.Config.XmlConfigurator.Configure();
            PanGu.Segment.Init();
        }
    }
}
