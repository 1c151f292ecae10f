/*
 * Stores and reads rows of the RecordInfo table in the local SQLite database named by
 * Const.DB_AGDATA. Each method opens its own connection with the shared password and calls
 * LocalDBSchema.EnsureFixedTables before it touches the table, so callers need no setup. Text
 * values go into the SQL text after EscapeSql doubles their single quotes, while numbers and
 * timestamps go in directly.
 */
using NorraTor.Common;
using NorraTor.DataController.Report;
using NorraTor.DDL;
using NorraTor.Entity;
using System;
using System.Data;
using System.Linq;
using log4net;
using NorraTor.Function;
using System.Windows.Forms;
using NorraTor.RENTETIX;
using SEAPICommons.common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NorraTor.Controls;
using LINQtoCSV;

namespace NorraTor.DataController
{
    public class RecordController
    {
        /// <summary>
        /// Inserts one row built from recordInfo. Times are written in the "s" format
        /// (yyyy-MM-ddTHH:mm:ss), and a null string becomes '' because string.Format prints null as
        /// empty. Nothing here catches exceptions, so a failed open or insert reaches the caller.
        /// </summary>
        public void InsertRecord(RecordInfo recordInfo)
        {
            SQLite.SQLite mydb=new SQLite.SQLite();
            mydb.OpenDB(Const.DB_AGDATA, Const.DB_PASSWORD);
            LocalDBSchema.EnsureFixedTables(Const.DB_AGDATA, mydb);
            int customerCID = UserInfoHelper.GetInstance().Account.CustomerCID;
            string sql = string.Format("INSERT INTO RecordInfo (id,startTime,endTime,mediaId,accid,des1,des2,des3,des4,cnt1,cnt2,cnt3,cnt4,fileName) VALUES (null,'{0}','{1}',{2},{3},'{4}','{5}','{6}','{7}',{8},{9},{10},{11},'{12}')",
                recordInfo.StartTime.ToString("s"),recordInfo.EndTime.ToString("s"),recordInfo.MediaId,recordInfo.accid,EscapeSql(recordInfo.Des1),EscapeSql(recordInfo.Des2),EscapeSql(recordInfo.Des3),EscapeSql(recordInfo.Des4),
                recordInfo.Cnt1,recordInfo.Cnt2,recordInfo.Cnt3,recordInfo.Cnt4,EscapeSql(recordInfo.FileName));
            CLLog.Info(sql);
            mydb.ExecuteNonQuery(sql);
            mydb.CloseDB(Const.DB_AGDATA, Const.DB_PASSWORD);    
        }

        /// <summary>
        /// Returns all rows whose des3 equals the given value, or null if any step throws. The
        /// error is logged and not rethrown, so callers must check for null.
        /// </summary>
        public DataTable GetRecords(string des3)
        {
            DataTable dt = null;
            try
            {
                int customerCID = UserInfoHelper.GetInstance().Account.CustomerCID;
                SQLite.SQLite mydb = new SQLite.SQLite();
                mydb.OpenDB(Const.DB_AGDATA, Const.DB_PASSWORD);
                LocalDBSchema.EnsureFixedTables(Const.DB_AGDATA, mydb);
                string sql = string.Format("select * from RecordInfo where des3='{0}'",EscapeSql(des3));
                dt = mydb.GetDataTable(sql);
                mydb.CloseDB(Const.DB_AGDATA, Const.DB_PASSWORD);
            }
            catch (Exception ex)
            {
                CLLog.Error("WriterHistory()", ex);
            }
            return dt;
        }

        /// <summary>
        /// Doubles each single quote, so it's becomes it''s inside a quoted SQL literal; null is
        /// returned unchanged.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
