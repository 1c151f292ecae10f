// Stand-in for the outside user centre: application start reads the users from Web.config.
using System;
using System.Web;

namespace UserCenter
{
    public class Global : HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            Users.Load();
        }
    }
}
