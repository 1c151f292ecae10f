using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Text;
using NorraTor.Common;
using NorraTor.Function;
using NorraTor.DataController.AccData;
using AGAPI = NorraTor.RENTETIX;

namespace NorraTor.DataController
{
    /// <summary>
    /// Local-cache lookups for 012's batch pages: plan and unit IDs by name within the account
    /// CurName, keyword and creative rows of a unit, and the check of the sheet's accounts.
    /// </summary>
    public class BatchOperate : AGAccDBCommand
    {
        private readonly Dictionary<string, string> planIds = new Dictionary<string, string>();
        private readonly Dictionary<string, string> unitIds = new Dictionary<string, string>();

        /// <summary>The account whose plans and units GetPlanID/GetUnitID look in.</summary>
        public string CurName { get; set; }

        /// <summary>
        /// Accounts of the sheet that are unknown or not yet downloaded to the local cache, one
        /// line each; empty when every account is there.
        /// </summary>
        public string CheckAccNamesList(Dictionary<int, Dictionary<string, DateTime>> accNameDownTimeMap)
        {
            StringBuilder sb = new StringBuilder();
            if (accNameDownTimeMap == null) return string.Empty;
            foreach (int mediaId in accNameDownTimeMap.Keys)
            {
                foreach (string accName in accNameDownTimeMap[mediaId].Keys)
                {
                    if (AGAPI.AGAPICache.GetAccID(mediaId, accName) < 0)
                        sb.AppendFormat("账户“{0}”不存在或未登录\r\n", accName);
                    else if (!AccTreeData.AccnameIsExistInDB(mediaId, accName))
                        sb.AppendFormat("账户“{0}”的数据未下载到本地\r\n", accName);
                }
            }
            return sb.ToString();
        }

        /// <summary>ID of the plan named planName in CurName's local data, or null.</summary>
        public string GetPlanID(int mediaId, string planName)
        {
            string key = mediaId + "_" + planName;
            if (planIds.ContainsKey(key)) return planIds[key];
            string id = null;
            DataTable dt = AccTreeData.DBToPlanIDAndName(mediaId, CurName);
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr["des1"].ToString() == planName) { id = dr["src1"].ToString(); break; }
                }
            }
            planIds[key] = id;
            return id;
        }

        /// <summary>ID of the unit unitName under plan planName in CurName's local data, or null.</summary>
        public string GetUnitID(int mediaId, string planName, string unitName)
        {
            string key = mediaId + "_" + planName + "_" + unitName;
            if (unitIds.ContainsKey(key)) return unitIds[key];
            string id = null;
            string planId = GetPlanID(mediaId, planName);
            if (planId != null)
            {
                DataTable dt = AccTreeData.DBToUnitIDAndNameByPlan(mediaId, CurName, planId);
                if (dt != null)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (dr["des2"].ToString() == unitName) { id = dr["src2"].ToString(); break; }
                    }
                }
            }
            unitIds[key] = id;
            return id;
        }

        /// <summary>The keyword rows (src3 = ID, des3 = text) of a unit of account accid.</summary>
        public DataTable GetKeywordIdByUnitId(int accid, long planId, long unitId, Dictionary<int, string> tableNamesDic)
        {
            return rowsOfUnit(getTableName(tableNamesDic, accid, "AD3"), planId, unitId);
        }

        /// <summary>The creative rows (src3 = ID, des3 = title) of a unit of account accid.</summary>
        public DataTable GetIdeaIdByUnitId(int accid, long planId, long unitId, Dictionary<int, string> tableNamesDic)
        {
            return rowsOfUnit(getTableName(tableNamesDic, accid, "Idea"), planId, unitId);
        }

        private DataTable rowsOfUnit(string tableName, long planId, long unitId)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format("Data Source={0}", Const.DB_AGDATA)))
                using (SQLiteCommand cmd = new SQLiteCommand(string.Format("SELECT src3,des3 FROM {0} WHERE src1 = @p AND src2 = @u", tableName), conn))
                using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd))
                {
                    conn.Open();
                    cmd.Parameters.Add(new SQLiteParameter("@p", planId));
                    cmd.Parameters.Add(new SQLiteParameter("@u", unitId));
                    DataTable table = new DataTable();
                    adapter.Fill(table);
                    return table;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("BatchOperate.rowsOfUnit()", ex);
                return null;
            }
        }
    }
}
