// Stand-in for MySQLPackage.ConnectionFactory of the maker's MySQLPackage library: hands out
// unopened MySql.Data connections to MariaDB, configured in the host program's config
// (with CollationInterceptor added, so that MySql.Data 6.9 can open them on MariaDB 10.11).
//   <connectionStrings>
//     <add name="cid" .../>            every customer's database (AD_BASE, ...)
//     <add name="cid.123" .../>        optional: customer 123 elsewhere
//     <add name="cid.HIVEDB" .../>     optional: a ReadFlag with its own server
//     <add name="aguser" .../>         a named shared database (aguser, aginfo, admedia, ...)
//     <add name="aguser.SUPER" .../>   optional: that name with a ReadFlag of its own
//   </connectionStrings>
using System.Configuration;
using MySql.Data.MySqlClient;

namespace MySQLPackage
{
    public class ConnectionFactory
    {
        private static readonly ConnectionFactory instance = new ConnectionFactory();

        public static ConnectionFactory GetInstance()
        {
            return instance;
        }

        public MySqlConnection CreateCidConnection(int cid)
        {
            return CreateCidConnection(ReadFlag.READ, cid);
        }

        public MySqlConnection CreateCidConnection(ReadFlag flag, int cid)
        {
            return new MySqlConnection(CollationInterceptor.AddTo(Lookup("cid", "cid." + cid + "." + flag, "cid." + cid, "cid." + flag, "cid")));
        }

        public MySqlConnection CreateNormalConnection(string name)
        {
            return CreateNormalConnection(ReadFlag.READ, name);
        }

        public MySqlConnection CreateNormalConnection(ReadFlag flag, string name)
        {
            return new MySqlConnection(CollationInterceptor.AddTo(Lookup(name, name + "." + flag, name)));
        }

        private static string Lookup(string what, params string[] names)
        {
            foreach (string name in names)
            {
                string s = HostConfig.ConnectionString(name);
                if (!string.IsNullOrEmpty(s))
                {
                    return s;
                }
            }
            throw new ConfigurationErrorsException("MySQLPackage: no connection string named '" + names[names.Length - 1] + "' in the program's config (" + what + ")");
        }
    }
}
