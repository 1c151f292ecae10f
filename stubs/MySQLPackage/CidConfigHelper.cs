// Stand-in for MySQLPackage.CidConfigHelper of the maker's MySQLPackage library: maps a logical
// table name "DB.Table" to the table that holds a customer's rows. The naming comes from the host
// program's appSettings, as composite formats with {0} = database, {1} = table, {2} = cid and, for
// date-split tables, {3} = the month (yyyyMM):
//   MySQLPackage.TableNameFormat      default "{0}.{1}"  (customers share tables, rows carry cid)
//   MySQLPackage.DateTableNameFormat  default "{0}.{1}"  (e.g. "{0}.{1}_{3}" for one table a month)
using System;
using System.Collections.Generic;

namespace MySQLPackage
{
    public static class CidConfigHelper
    {
        public static string GetTableName(string logicalName, int cid)
        {
            return Format(Setting("MySQLPackage.TableNameFormat"), logicalName, cid, DateTime.Today);
        }

        /// <summary>The distinct tables that hold the months from..to, in date order.</summary>
        public static List<string> GetTableNames(DateTime from, DateTime to, string logicalName, int cid)
        {
            string format = Setting("MySQLPackage.DateTableNameFormat");
            List<string> names = new List<string>();
            DateTime month = new DateTime(from.Year, from.Month, 1);
            DateTime last = new DateTime(to.Year, to.Month, 1);
            do
            {
                string name = Format(format, logicalName, cid, month);
                if (!names.Contains(name))
                {
                    names.Add(name);
                }
                month = month.AddMonths(1);
            } while (month <= last);
            return names;
        }

        private static string Setting(string key)
        {
            string value = HostConfig.AppSetting(key);
            return string.IsNullOrEmpty(value) ? "{0}.{1}" : value;
        }

        private static string Format(string format, string logicalName, int cid, DateTime month)
        {
            int dot = logicalName.IndexOf('.');
            string db = dot < 0 ? string.Empty : logicalName.Substring(0, dot);
            string table = dot < 0 ? logicalName : logicalName.Substring(dot + 1);
            string name = string.Format(format, db, table, cid, month.ToString("yyyyMM"));
            return name.StartsWith(".") ? name.Substring(1) : name;
        }
    }
}
