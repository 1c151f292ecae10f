/*
 * At application start, reads the database setting from appSettings, splits it into
 * semicolon-separated key=value pairs, and passes the named connection set to DBConfig. If a
 * configuration file is given, it is resolved under the site root and passed as well. Then the
 * per-company database settings for "product" are loaded. The other application and session
 * handlers are empty.
 */
using System;
using System.Data.SqlClient;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LorneNix;
using AGTaskWebService.lib;
using AGTaskWebService.entity;

namespace AGTaskService
{
    public class Global : System.Web.HttpApplication
    {
        /// <summary>
        /// Both loads run once when the application starts, before the first request is handled.
        /// </summary>
        protected void Application_Start(Object sender, EventArgs e)
        {
            this.LoadDBConfig("DataSourceConfig");
            CidDBConfig.LoadCidDBConfig("product");
        }
        /// <summary>
        /// 加载配置文件xml
        /// </summary>
        /// <param name="dataSourceConfig">web.config中的database配置的文件路径（file）和所配置的数据库的链接（default）</param>
        private void LoadDBConfig(string dataSourceConfig)
        {
            string fileDBPath = "";
            string databaseSet = "";
            // A missing setting leaves dbConfigs null, so Split throws and startup fails. Example:
            // "file=cfg/db.xml; default=main" yields fileDBPath "cfg/db.xml" and databaseSet
            // "main".
            string dbConfigs = ConfigurationManager.AppSettings[dataSourceConfig];
            string[] dbConfigsArray = dbConfigs.Split(';');
            foreach (string dbPathAndSelect in dbConfigsArray)
            {
                string dbPathAndSelectTrim = dbPathAndSelect.Trim();
                // Keys match case-sensitively after trimming the whole pair. A later pair with the
                // same key overwrites an earlier one, and a "file" pair that does not split into
                // exactly two parts is ignored.
                string[] dbPathAndSelectStr = dbPathAndSelectTrim.Split('=');
                if ("file".Equals(dbPathAndSelectStr[0]))
                {
                    if (dbPathAndSelectStr.Length == 2)
                    {
                        fileDBPath = dbPathAndSelectStr[1];
                    }
                }
                else if ("default".Equals(dbPathAndSelectStr[0]))
                {
                    databaseSet = dbPathAndSelectStr[1];
                }
            }
            if (string.IsNullOrEmpty(fileDBPath))
            {
                DBConfig.LoadConfig(databaseSet);
            }
            else
            {
                // Adds a leading slash so the relative path is appended after the physical root,
                // e.g. "cfg/db.xml" becomes "/cfg/db.xml".
                if (!fileDBPath.StartsWith("/")) fileDBPath = "/" + fileDBPath;
                DBConfig.LoadConfig(Server.MapPath("/") + fileDBPath, databaseSet);
            }
        }
        protected void Session_Start(Object sender, EventArgs e)
        {

            // 在新会话启动时运行的代码

        }

        protected void Application_BeginRequest(Object sender, EventArgs e)
        {

        }

        protected void Application_AuthenticateRequest(Object sender, EventArgs e)
        {

        }

        protected void Application_Error(Object sender, EventArgs e)
        {

        }

        protected void Session_End(Object sender, EventArgs e)
        {

            // 在会话结束时运行的代码。 
            // 注意: 只有在 Web.config 文件中的 sessionstate 模式设置为
            // InProc 时，才会引发 Session_End 事件。如果会话模式 
            // 设置为 StateServer 或 SQLServer，则不会引发该事件。

        }

        protected void Application_End(Object sender, EventArgs e)
        {
            //  在应用程序关闭时运行的代码

        }

    }
}
