/*
 * Helpers for building SQL: parameters that turn null into SQL NULL, and quoted string literals.
 */
using System;
using System.Data.SqlClient;

namespace LorneNix
{
    public abstract class DBUtil
    {
        public static SqlParameter SqlParam(string parameterName, object value)
        {
            SqlParameter param = new SqlParameter();
            param.ParameterName = parameterName;
            param.Value = value == null ? DBNull.Value : value;
            return param;
        }

        public static string SqlFormat(string x)
        {
            // Null becomes the unquoted keyword NULL; otherwise single quotes are doubled, so
            // O'Neil gives 'O''Neil'.
            if (x == null) return "NULL";
            if (x == "") return "''";
            return "'" + Escape(x) + "'";
        }

        private static string Escape(string x)
        {
            return x.Replace("'", "''");
        }
    }
}
