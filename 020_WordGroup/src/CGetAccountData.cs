/*
 * Builds a four-column table of keyword rows, for one named account or for every account of the
 * current user, with account name, plan name, unit name and keyword name in each row. DoWork picks
 * the accounts and calls getData once per account. getData reads plan, unit and keyword tables
 * through AccTreeData and joins them on their src1 and src2 keys. The plan and unit lookups are
 * instance fields, so names gathered for one account stay available to later accounts and later
 * DoWork calls on the same object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.Function;
using NorraTor.Interface;
using NorraTor.DataController;
using NorraTor.RENTETIX;
using SQLite;

namespace WordGroup
{
    class CGetAccountData
    {
        /// <summary>
        /// Maps src1 to a plan name; the first name seen for a key is kept and later duplicates are
        /// ignored.
        /// </summary>
        Dictionary<string, string> planDic = new Dictionary<string, string>();
        /// <summary>
        /// Maps the key src1 + "_" + src2 to a unit name, e.g. src1 "12" and src2 "7" give "12_7";
        /// the first name seen for a key wins.
        /// </summary>
        Dictionary<string, string> unitDic = new Dictionary<string, string>();
        List<TalneVan> accInfos = null;

        public CGetAccountData(List<TalneVan> accounts)
        {
            accInfos = accounts;
        }

        /// <summary>
        /// Linear search over the list given to the constructor; returns the first exact,
        /// case-sensitive match, or null when none matches.
        /// </summary>
        private TalneVan GetAccountInfo(string accname)
        {
            TalneVan agAccInfo = null;

            foreach (TalneVan info in accInfos)
            {
                if (info.Accname == accname)
                {
                    agAccInfo = info;
                    break;
                }
            }

            return agAccInfo;
        }

        public DataTable DoWork(string accName)
        {
            CLLog.Info("dowork");

            DataTable dt = new DataTable();
            dt.Columns.Add("accName");
            dt.Columns.Add("des1");
            dt.Columns.Add("des2");
            dt.Columns.Add("des3");

            // A blank or whitespace-only name gives null rather than an empty table.
            if (accName.Trim().Length < 1)
            {
                return null;
            }

            // This name is the first entry Program puts in the account name list; it walks every
            // account of the current user, not just the list passed to the constructor.
            if ("所有账户" == accName)
            {
                foreach (TalneVan acc in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
                {
                    getData(dt, acc.MediaId, acc.Accname);
                }
            }
            else
            {
                TalneVan info = GetAccountInfo(accName);
                // An unknown name leaves the table empty, with its columns but no rows.
                if (null != info)
                {
                    getData(dt, info.MediaId, accName);
                }
            }

            return dt;
        }

        private void getData(DataTable dt, int mediaId, string accName)
        {
            // Resets the shared AccTreeData caches before each account is read.
            AccTreeData.AccNameDic = new Dictionary<int, Dictionary<string, string>>();
            AccTreeData.AccountTreeData = new Dictionary<int, Dictionary<string, IAccountTreeData>>();

            string strSplit;
            string src1 = string.Empty;
            string src2 = string.Empty;
            string src3 = string.Empty;
            string src4 = string.Empty;
            string planName = string.Empty;
            string unitName = string.Empty;
            int accountId = AGAPICache.GetAccID(mediaId, accName);

            SQLite.SQLite sqlite = new SQLite.SQLite();
            sqlite.OpenDB(Const.DB_AGDATA, Const.DB_PASSWORD);

            DataTable dtPlan = AccTreeData.DBToPlanByAccount(mediaId, accName);
            if (null != dtPlan)
            {
                foreach (DataRow planRow in dtPlan.Rows)
                {
                    src1 = planRow["src1"].ToString();
                    planName = planRow["des1"].ToString();
                    if (!planDic.ContainsKey(src1))
                    {
                        planDic.Add(src1, planName);
                    }
                }
            }

            DataTable dtUnit = AccTreeData.DBToUnitByAccount(mediaId, accName);
            if (null != dtUnit)
            {
                foreach (DataRow unitRow in dtUnit.Rows)
                {
                    src1 = unitRow["src1"].ToString();
                    src2 = unitRow["src2"].ToString();
                    unitName = unitRow["des2"].ToString();
                    strSplit = src1 + "_" + src2;
                    if (!unitDic.ContainsKey(strSplit))
                    {
                        unitDic.Add(strSplit, unitName);
                    }
                }
            }

            DataTable dtKeywordName = AccTreeData.DBToKeywordNameByAccount(mediaId, accName);
            if (null != dtKeywordName)
            {
                foreach (DataRow keyRow in dtKeywordName.Rows)
                {
                    src1 = keyRow["src1"].ToString();
                    src2 = keyRow["src2"].ToString();

                    // One output row per keyword row; des1 and des2 stay unset when no plan or
                    // unit with matching keys has been collected so far.
                    DataRow row = dt.NewRow();
                    row["accName"] = accName;
                    if (planDic.ContainsKey(src1))
                    {
                        row["des1"] = planDic[src1];
                    }

                    if (unitDic.ContainsKey(src1 + "_" + src2))
                    {
                        row["des2"] = unitDic[src1 + "_" + src2];
                    }
                    row["des3"] = keyRow["des3"].ToString();

                    dt.Rows.Add(row);
                }
            }
        }
    }
}
