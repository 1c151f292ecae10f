/*
 * Collects keyword rows that have the selected status values for one or more accounts, and builds
 * a plan tree for choosing accounts. GetSEMSousuoWuxiaoData opens the AG database. For each
 * SelectedInfo, GetData reads the account's plan table (AD1) and unit table (AD2) into lookup
 * dictionaries. GetkeyWordData then queries the keyword table (AD3), adds account, plan and unit
 * description columns, and drops rows outside the chosen plans. GetDataTableName resolves
 * per-account table names, and it needs the shared sqlite field to hold an open connection.
 * GetTreeDataTable turns each active MediaType.Baidu account's plans into ParentId/Id/Des rows
 * under a root row for that account.
 */
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.Function;
using SQLite;
using System;
using System.Collections.Generic;
using System.Data;





namespace NorraTor.DataController.SEMTool
{
    public class BaseSEMSousuoWuxiao
    {
        /// <summary>
        /// Connection shared by the query helpers. GetSEMSousuoWuxiaoData and GetPlanDataTable each
        /// replace it with a new instance, open it, and close it in their finally blocks, so the
        /// private readers only work between those steps.
        /// </summary>
        private SQLite.SQLite sqlite = null;

        /// <summary>
        /// Returns null when the list is null or empty, or when no account yields rows. If an
        /// exception occurs, it is logged and the rows merged before it are returned. statusTarget
        /// is passed on unchanged to select the status filter.
        /// </summary>
        public DataTable GetSEMSousuoWuxiaoData(List<SelectedInfo> list, string statusTarget)
        {
            if (list == null || list.Count == 0) return null;

            DataTable data = null;

            try
            {
                this.sqlite = new SQLite.SQLite();

                this.sqlite.OpenDB(Const.DB_AGDATA, Const.DB_PASSWORD) ;

                CLLog.Info("GetSEMSousuoWuxiaoData() -- Start");

                int state = 0;

                int accid = 0;

                string accName;

                DataTable subData;

                foreach (SelectedInfo item in list)
                {
                    // A null PlanIdList keeps every plan of the account. A non-null list, even an
                    // empty one, limits matched rows to those plan ids in GetkeyWordData.
                    state = item.PlanIdList == null ? 0 : 1;

                    accid = item.Accid;

                    accName = item.AccName;

                    subData = null;

                    if (state == 0)
                    {
                        subData = GetData(accid, accName, null, statusTarget);
                    }
                    else if(state == 1 )
                    {
                        subData = GetData(accid, accName, item.PlanIdList, statusTarget);
                    }                    

                    // The first non-null table becomes the result and later tables are merged into
                    // it, so the column set starts from the first account's table.
                    if (subData == null)
                    {
                        continue;
                    }
                    else if (data == null)
                    {
                        data = subData;
                    }
                    else
                    {
                        data.Merge(subData);
                    }
                }

                CLLog.Debug("GetSEMSousuoWuxiaoData() -- End -- ");
            }
            catch (Exception e)
            {
                CLLog.Error("GetSEMSousuoWuxiaoData() -- Error -- ", e);
            }
            finally
            {
                this.sqlite.CloseDB(Const.DB_AGDATA, Const.DB_PASSWORD);
            }
            
            return data;
        }

        /// <summary>
        /// Plans are read first because GetUnitData keeps only units of known plans, and
        /// GetkeyWordData needs both lookups to fill descriptions. A negative accid returns null
        /// without touching the database.
        /// </summary>
        private DataTable GetData(int accid, string accName, List<long> src1List ,string statusTarget)
        {
            if (accid < 0) return null;

            Dictionary<long, string> planDic = this.GetPlanData(accid);

            Dictionary<long, Dictionary<long, string>> unitDic = this.GetUnitData(accid, planDic);

            DataTable data = this.GetkeyWordData(accid, planDic, unitDic, accName, statusTarget, src1List);

            planDic.Clear();

            unitDic.Clear();

            return data;
        }

        /// <summary>
        /// Maps plan id src1 to its des1 from the account's AD1 table. An unparsable src1 becomes
        /// key 0, because long.TryParse sets its out value to 0 on failure. For a repeated src1 the
        /// first des1 wins. A query error is logged and the entries read so far are returned.
        /// </summary>
        private Dictionary<long, string> GetPlanData(int accid)
        {
            CLLog.Debug("GetPlanData() -- Start -- Accid ");

            Dictionary<long, string> planDic = new Dictionary<long, string>();

            try
            {
                long src1 = -1;

                string tableName = this.GetDataTableName(accid, "AD1");

                string queryString = string.Format("SELECT src1,des1 FROM {0}", tableName);

                DataTable data = this.sqlite.GetDataTable(queryString);

                if (data != null)
                {
                    foreach (DataRow row in data.Rows)
                    {
                        long.TryParse(row["src1"].ToString(), out src1);

                        if (!planDic.ContainsKey(src1))
                        {
                            planDic.Add(src1, row["des1"].ToString());
                        }
                    }

                    data.Clear();
                } 
            }
            catch (Exception e)
            {
                CLLog.Error("GetPlanData() -- Accid -- " + accid, e);
            }

            CLLog.Debug("GetPlanData() -- End -- ");

            return planDic;
        }
                
        /// <summary>
        /// Builds plan id → (unit id → des2) from AD2, skipping rows whose src1 is not in planDic.
        /// Example: rows (7, 70, "a"), (7, 70, "b") and (9, 90, "c"), with planDic holding only 7,
        /// give {7: {70: "a"}}.
        /// </summary>
        private Dictionary<long, Dictionary<long, string>> GetUnitData(int  accid, Dictionary<long, string> planDic)
        {
            CLLog.Debug("GetUnitData() -- Start -- Accid ");

            Dictionary<long, Dictionary<long, string>> unitDic = new Dictionary<long, Dictionary<long, string>>();

            try
            {
                long src1 = -1;

                long src2 = -1;

                string tableName = this.GetDataTableName(accid, "AD2");

                string queryString = string.Format("SELECT src1,src2,des2 FROM {0}", tableName);

                DataTable data = this.sqlite.GetDataTable(queryString);

                if (data != null)
                {
                    foreach (DataRow row in data.Rows)
                    {
                        long.TryParse(row["src1"].ToString(), out src1);

                        long.TryParse(row["src2"].ToString(), out src2);

                        if (planDic.ContainsKey(src1))
                        {
                            if (!unitDic.ContainsKey(src1))
                            {
                                unitDic.Add(src1, new Dictionary<long, string>() );
                            }

                            if (unitDic.ContainsKey(src1))
                            {
                                if (!unitDic[src1].ContainsKey(src2))
                                {
                                    unitDic[src1].Add(src2, row["des2"].ToString());
                                }
                            }
                        }                       
                    }

                    data.Clear();
                }
            }
            catch (Exception e)
            {
                CLLog.Error("GetUnitData() -- Accid " + accid, e);
            }

            CLLog.Debug("GetUnitData() -- End -- ");

            return unitDic;
        }

        /// <summary>
        /// Either lookup being empty returns null, so an account without plans or units adds no
        /// rows.
        /// </summary>
        private DataTable GetkeyWordData(int accid, Dictionary<long, string> planDic, Dictionary<long, Dictionary<long,string>> unitDic, string accName, string target, List<long> src1List)
        {

            if (planDic == null || planDic.Count == 0 || unitDic == null || unitDic.Count == 0) return null;

            DataTable data = null ;

            CLLog.Debug("GetkeyWordData() -- Start -- Accid ");

            try
            {
                string subQueryString = string.Empty;

                // Each target adds its own status values to '搜索无效' and '部分无效': "0" adds '计算机搜索无效',
                // "1" adds '移动搜索无效', and "2" adds both.
                if (target == "0")
                {
                    subQueryString = "(status = '搜索无效' or status = '部分无效' or status = '计算机搜索无效')";
                }
                else if (target == "1")
                {
                    subQueryString = "(status = '搜索无效' or status = '部分无效' or status = '移动搜索无效')";
                }
                else if (target == "2")
                {
                    subQueryString = "(status = '搜索无效' or status = '部分无效' or status = '计算机搜索无效' or status = '移动搜索无效')";
                } 

                long src1 = -1;

                long src2 = -1;

                string tableName = this.GetDataTableName(accid, "AD3");

                string queryString = string.Format("SELECT src1,src2,src3,des3,status FROM {0} WHERE {1}", tableName , subQueryString);

                data = this.sqlite.GetDataTable(queryString);

                if (data != null)
                {
                    // These columns get no type, so DataTable creates them as string columns; they
                    // are filled row by row below.
                    data.Columns.Add("accName");

                    data.Columns.Add("des1");

                    data.Columns.Add("des2");

                    // Walking backwards keeps the indexes of unvisited rows stable while rows are
                    // removed.
                    for (int i = data.Rows.Count - 1; i >= 0; i--)
                    {
                        DataRow row = data.Rows[i];

                        row["accName"] = accName;

                        long.TryParse(row["src1"].ToString(), out src1);                        
                                                
                        long.TryParse(row["src2"].ToString(), out src2);

                        bool save = true;

                        // Only a row whose plan and unit are both found gets descriptions and can
                        // be dropped by src1List. A row with an unknown plan or unit stays, with
                        // des1 and des2 empty. Example: with src1List [7], a matched row with src1
                        // 9 is removed and one with src1 7 is kept.
                        if (planDic.ContainsKey(src1))
                        {
                            if (unitDic.ContainsKey(src1))
                            {
                                if (unitDic[src1].ContainsKey(src2))
                                {
                                    row["des1"] = planDic[src1];
                                    row["des2"] = unitDic[src1][src2];

                                    if (src1List != null)
                                    {
                                        if (!src1List.Contains(src1))
                                            save = false;
                                    }
                                }
                            }
                        }
                        
                        if (!save)
                        {
                            data.Rows.Remove(row);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CLLog.Error("GetkeyWordData() -- Accid " + accid, e);
            }

            CLLog.Debug("GetkeyWordData() -- End -- ");

            return data;
        }

        /// <summary>
        /// When the config is marked BranchedByAccid, accid 42 with base "AD1" gives "AD1_42".
        /// CreateAGTable is called on the current sqlite connection before that name is returned.
        /// Otherwise the base name is used as is.
        /// </summary>
        private string GetDataTableName(int accid ,string baseName)
        {
            AGDataTable dataTable = UserInfoHelper.GetInstance().Custom.DBConfig.GetAGTableConfig(Const.DB_AGDATA, baseName);

            if (dataTable.BranchedByAccid)
            {
                string tableName = baseName + "_" + accid.ToString();

                UserInfoHelper.GetInstance().Custom.DBConfig.CreateAGTable(Const.DB_AGDATA, tableName, this.sqlite , dataTable);
                
                return tableName;
            }

            return baseName;
        }

        /// <summary>
        /// Returns null only when UserInfoHelper has no account list. Otherwise it returns a table,
        /// possibly empty, holding the plan rows of each unpaused MediaType.Baidu account that has
        /// at least one plan.
        /// </summary>
        public DataTable GetTreeDataTable()
        {
            List<TalneVan> accts = UserInfoHelper.GetInstance().Account.CurUserAccountInfo;

            if (accts == null) return null;


            DataTable data = new DataTable();

            DataTable subData;

            foreach (TalneVan acc in accts)
            {
                if (acc.IsPaused)
                {
                    continue;
                }

                if (acc.SE != (int)MediaType.Baidu)
                {
                    //渠道不为百度
                    continue;
                }

                subData = GetAccountDataTable(acc);

                if (subData == null || subData.Rows.Count == 0)
                {
                    continue;
                }

                data.Merge(subData);
            }

            return data;
        }

        private DataTable GetAccountDataTable(TalneVan accInfo)
        {
            if (accInfo == null) return null;

            DataTable data = this.GetPlanDataTable(accInfo.Accid);

            if (data == null || data.Rows.Count == 0) return null;

            // The root row is added by position as ParentId -1, Id accid, Des account name, so the
            // plan rows, whose ParentId is the accid, hang under it.
            data.Rows.Add(new object[] { -1, accInfo.Accid, accInfo.Accname });

            return data;
        }

        /// <summary>
        /// Opens its own connection on every call, so GetTreeDataTable opens and closes the
        /// database once per account. The accid is written into the SELECT as a constant ParentId
        /// column. A failure is logged and null is returned.
        /// </summary>
        private DataTable GetPlanDataTable(int accid)
        {
            DataTable planTable = null;
            try
            {
                this.sqlite = new SQLite.SQLite();

                this.sqlite.OpenDB(Const.DB_AGDATA, Const.DB_PASSWORD);

                string tableName = this.GetDataTableName(accid, "AD1");

                string queryString = string.Format("SELECT {0} as ParentId,src1 as Id,des1 as Des FROM {1}", accid, tableName);

                planTable = this.sqlite.GetDataTable(queryString);

            }
            catch (Exception e)
            {
                CLLog.Error("GetPlanDataTable() -- Accid -- " + accid, e);
            }
            finally
            {
                this.sqlite.CloseDB(Const.DB_AGDATA, Const.DB_PASSWORD);
            }
            return planTable;
        }
    }


    /// <summary>
    /// Input for GetSEMSousuoWuxiaoData: the account id, the name used to tag each row, and an
    /// optional plan id filter.
    /// </summary>
    public class SelectedInfo
    {
        private int accid;
        private string accName;
        private List<long> planIdList;

        public int Accid
        {
            get
            {
                return accid;
            }

            set
            {
                accid = value;
            }
        }

        public string AccName
        {
            get
            {
                return accName;
            }

            set
            {
                accName = value;
            }
        }

        public List<long> PlanIdList
        {
            get
            {
                return planIdList;
            }

            set
            {
                planIdList = value;
            }
        }
    }
}
