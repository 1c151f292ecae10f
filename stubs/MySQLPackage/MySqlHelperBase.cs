// Stand-in for MySQLPackage.MySqlHelperBase of the maker's MySQLPackage library: runs a statement
// on a connection from ConnectionFactory, opening it when it is not open yet. The caller closes
// the reader and the connection.
using System.Data;
using MySql.Data.MySqlClient;

namespace MySQLPackage
{
    public static class MySqlHelperBase
    {
        public static MySqlDataReader ExcuteReader(MySqlConnection conn, CommandType commandType, string sql, params MySqlParameter[] parameters)
        {
            return Command(conn, commandType, sql, parameters).ExecuteReader();
        }

        public static int ExecuteNonQuery(MySqlConnection conn, CommandType commandType, string sql, params MySqlParameter[] parameters)
        {
            return Command(conn, commandType, sql, parameters).ExecuteNonQuery();
        }

        public static int ExecuteNonQuery(MySqlConnection conn, string sql)
        {
            return ExecuteNonQuery(conn, CommandType.Text, sql);
        }

        public static DataView QueryDataView(MySqlConnection conn, CommandType commandType, string sql, params MySqlParameter[] parameters)
        {
            DataTable table = new DataTable();
            using (MySqlDataAdapter adapter = new MySqlDataAdapter(Command(conn, commandType, sql, parameters)))
            {
                adapter.Fill(table);
            }
            return table.DefaultView;
        }

        private static MySqlCommand Command(MySqlConnection conn, CommandType commandType, string sql, MySqlParameter[] parameters)
        {
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
            MySqlCommand cmd = new MySqlCommand(sql, conn);
            cmd.CommandType = commandType;
            if (parameters != null)
            {
                foreach (MySqlParameter p in parameters)
                {
                    cmd.Parameters.Add(p);
                }
            }
            return cmd;
        }
    }
}
