/*
 * AGTaskInfo is a serializable task record exposing private fields through plain properties.
 * AccountDic is filled once by its cid constructor from that company's Account table and then
 * answers lookups from memory. Each dictionary value packs the fields as "name|mediaid|channelid",
 * and the Get methods split that string instead of querying again.
 */
using System;
using System.Collections.Generic;
using System.Text;
using FennoRix.Entity;
using MySql.Data.MySqlClient;
using CustomerReportWebServiceV4.entity;
using System.Data;

namespace CustomerReportWebServiceV4.entity
{
    [Serializable]
    public class AGTaskInfo
    {
        private int id = -1;
        private int cid = -1;
        private string taskId = string.Empty;
        private string name = string.Empty;
        private string type = string.Empty;
        /// <summary>
        /// Detail starts as an empty list but AllTaskTime starts null, so it needs a null check;
        /// Status starts as the string "0".
        /// </summary>
        private List<string[]> detail = new List<string[]>();
        private List<AGTaskScheduleConfig> listTaskTime = null;
        private string status = "0";
        private int pause = 0;

        public int ID { get { return id; } set { id = value; } }

        public int CID { get { return cid; } set { cid = value; } }

        public string TaskID { get { return taskId; } set { taskId = value; } }

        public string TaskName { get { return name; } set { name = value; } }

        public string TaskType { get { return type; } set { type = value; } }

        public List<string[]> Detail { get { return detail; } set { this.detail = value; } }

        public List<AGTaskScheduleConfig> AllTaskTime { get { return listTaskTime; } set { listTaskTime = value; } }

        public string Status { get { return status; } set { status = value; } }

        public int Pause { get { return pause; } set { pause = value; } }
    }

    public class AccountDic
    {
        public int cid = -1;//企业用户

        public Dictionary<int, string> accountDic = new Dictionary<int, string>();

        public AccountDic() { }
        /// <summary>
        /// Reads through the cid-specific connection and table name and keeps only the first row
        /// per accid. A failing query is logged, not thrown, and rows read before the failure stay
        /// in the dictionary, so an instance can be empty or partial.
        /// </summary>
        public AccountDic(int cid)
        {
            Dictionary<int, string> accountDic = new Dictionary<int, string>();
            MySqlConnection mysqlConn = MySQLPackage.ConnectionFactory.GetInstance().CreateCidConnection(MySQLPackage.ReadFlag.ReadHaveCreativeCatch, cid);
            Global.log.Info("AccountDic mysqlConn=" + mysqlConn.ConnectionString);
            MySqlDataReader reader = null;
            string accountTable = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.Account", cid); ;
            string sql = string.Format("SELECT accid,accname,mediaid,channelid  FROM {0} WHERE cid={1}", accountTable, cid);
            try
            {
                reader = MySQLPackage.MySqlHelperBase.ExcuteReader(mysqlConn, System.Data.CommandType.Text, sql);
                while (reader.Read())
                {
                    if (!accountDic.ContainsKey(reader.GetInt32("accid")))
                    {
                        // A null mediaid or channelid becomes an empty segment, which the Get
                        // methods later turn into 0; a typical value is "shop|3|12".
                        accountDic.Add(reader.GetInt32("accid"), reader.GetString("accname") + "|" + reader["mediaid"].ToString() + "|" + reader["channelid"].ToString());
                    }
                }
                reader.Close();
            }
            catch (Exception ex)
            {
                Global.log.Error("AccountDic---构建账户名称缓存抛出异常sql=" + sql, ex);
            }
            finally
            {
                if (reader != null) reader.Close();
                mysqlConn.Close();
            }
            this.accountDic = accountDic;
        }

        /// <summary>
        /// Returns the text before the first '|'. For an unknown accid the looked-up string is
        /// empty and splitting it still gives one empty element, so the result is an empty string.
        /// </summary>
        public string GetAccountName(int accid)
        {
            string accname = string.Empty;
            string accountStr = this.accountDic.ContainsKey(accid) ? this.accountDic[accid] : string.Empty;
            accname = accountStr.Split('|').Length > 0 ? accountStr.Split('|')[0] : "未知账户";
            return accname;
        }

        /// <summary>
        /// Scans every entry; with duplicate names the last match in enumeration order wins, and no
        /// match returns 0.
        /// </summary>
        public int GetAccountId(string accname)
        {
            int accid = 0;
            foreach (int key in this.accountDic.Keys)
            {
                if (this.accountDic.ContainsKey(key))
                    if (this.accountDic[key].Split('|')[0] == accname)
                        accid = key;
            }
            return accid;
        }

        /// <summary>
        /// Takes the second segment, so "shop|3|12" gives 3. A missing accid, empty segment or
        /// non-numeric text leaves 0.
        /// </summary>
        public int GetMediaId(int accid)
        {
            int mediaid = 0;
            string accountStr = this.accountDic.ContainsKey(accid) ? this.accountDic[accid] : string.Empty;
            if (accountStr.Split('|').Length > 1)
                int.TryParse(accountStr.Split('|')[1], out mediaid);
            return mediaid;
        }
        /// <summary>
        /// Works like GetMediaId on the third segment: "shop|3|12" gives 12.
        /// </summary>
        public int GetChannelId(int accid)
        {
            int channelid = 0;
            string accountStr = this.accountDic.ContainsKey(accid) ? this.accountDic[accid] : string.Empty;
            if (accountStr.Split('|').Length > 2)
                int.TryParse(accountStr.Split('|')[2], out channelid);
            return channelid;
        }


    }
}
