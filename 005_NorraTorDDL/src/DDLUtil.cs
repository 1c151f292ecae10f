using System.Configuration;

namespace NorraTor.DDL
{
    /// <summary>
    /// The administrator account that the data sources use for the default (super) accounts:
    /// read from the program's appSettings AGAdminUserName and AGAdminPassword.
    /// </summary>
    static class DDLUtil
    {
        public static string Un
        {
            get { return ConfigurationManager.AppSettings["AGAdminUserName"]; }
        }

        public static string Ps
        {
            get { return ConfigurationManager.AppSettings["AGAdminPassword"]; }
        }
    }
}
