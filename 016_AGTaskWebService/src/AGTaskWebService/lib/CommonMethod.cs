/*
 * Static helpers: converting an int to text, and checking whether a data reader's result set
 * contains a named column.
 */
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace AGTaskWebService.lib
{
    public class CommonMethod
    {
        public CommonMethod()
        {

        }


        public static string IntToString(int i)
        {
            return i.ToString();
        }

        /// <summary>
        /// 验证SqlDataReader中，是否有某列
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public static bool readerExists(SqlDataReader dr, string columnName)
        {
            // Filters the reader's schema table to rows whose ColumnName equals the given name,
            // and treats any match as present. The name is placed inside single quotes in the
            // filter text.
            dr.GetSchemaTable().DefaultView.RowFilter = "ColumnName= '" + columnName + "'";
            return (dr.GetSchemaTable().DefaultView.Count > 0);
        }

    }
}
