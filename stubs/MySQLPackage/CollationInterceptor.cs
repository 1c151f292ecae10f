// Part of the stand-in for the maker's MySQLPackage library: lets MySql.Data 6.9 open connections
// to MariaDB 10.10 and later. On opening, MySql.Data reads "SHOW COLLATION" and fails on the
// Unicode 14 collations that MariaDB lists with a NULL id; and it knows MariaDB's "utf8mb3" only
// as "utf8". This interceptor answers that one statement with the same columns, leaving out the
// rows without an id and naming utf8mb3 "utf8". ConnectionFactory adds it to every connection
// string ("commandinterceptors=MySQLPackage.CollationInterceptor,MySQLPackage").
using System;
using System.Data;
using MySql.Data.MySqlClient;

namespace MySQLPackage
{
    public class CollationInterceptor : BaseCommandInterceptor
    {
        public const string ConnectionOption = "commandinterceptors=MySQLPackage.CollationInterceptor,MySQLPackage";

        private const string Collations =
            "SELECT COLLATION_NAME AS `Collation`, REPLACE(CHARACTER_SET_NAME, 'utf8mb3', 'utf8') AS `Charset`, ID AS `Id` " +
            "FROM information_schema.COLLATIONS WHERE ID IS NOT NULL";

        public override bool ExecuteReader(string sql, CommandBehavior behavior, ref MySqlDataReader returnValue)
        {
            if (sql == null || !string.Equals(sql.Trim(), "SHOW COLLATION", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            returnValue = new MySqlCommand(Collations, ActiveConnection).ExecuteReader(behavior);
            return true;
        }

        /// <summary>The connection string with this interceptor added, unless it names one already.</summary>
        public static string AddTo(string connectionString)
        {
            if (connectionString.IndexOf("commandinterceptors", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return connectionString;
            }
            return connectionString.TrimEnd(';') + ";" + ConnectionOption;
        }
    }
}
