/*
 * Loads, for one cid, a map from uid to the "uname" parameter value stored in the table that
 * CidConfigHelper resolves for AD_BASE.OptSetting. The map can then be read back by uid.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MySql.Data.MySqlClient;
using System.Data;
using MySQLPackage;


namespace CustomerReportWebServiceV4.entity
{
    public class UDic
    {
        public Int32 cid = -1;

        public Dictionary<Int32, String> uDic = new Dictionary<int, string>();

        public UDic() {
        }

        /// <summary>
        /// The query runs on a per-cid read connection. The map is assigned only after every row
        /// has been read, and any failure is rethrown with the message "查询优化组信息失败" and the original
        /// error as inner exception.
        /// </summary>
        public UDic(Int32 cid) {

            Dictionary<Int32, String> uDicTemp = new Dictionary<int, string>();

            MySqlConnection conn = null;
            MySqlDataReader reader = null;

            try
            {
                String optsetTbl = CidConfigHelper.GetTableName("AD_BASE.OptSetting", cid);
                string sql = string.Format("SELECT  uid, paramvalue  FROM {1} WHERE paramname = 'uname' AND cid={0} ", cid, optsetTbl);
                
                conn = ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.READ_KPI_MYSQL, cid);

                reader = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, null);

                while (reader.Read())
                {
                    // If a uid appears in more than one row, the first row read keeps its value.
                    if (!uDicTemp.ContainsKey(reader.GetInt32("uid")))
                    {
                        uDicTemp.Add(reader.GetInt32("uid"), reader.GetString("paramvalue"));
                    }
                }
                reader.Close();

            }
            catch (Exception ex)
            {
                string err = "查询优化组信息失败";
                throw new Exception(err, ex);
            }
            finally
            {
                // The reader and connection are closed here whether the query succeeded or failed.
                if (reader != null)
                {
                    reader.Close();
                }

                if (conn != null)
                {
                    conn.Close();
                }
            }

            this.uDic = uDicTemp;
        }

        public String GetUName(Int32 uid)
        {
            // A uid missing from the map makes the indexer throw KeyNotFoundException.
            return uDic[uid];
        }


    }
}
