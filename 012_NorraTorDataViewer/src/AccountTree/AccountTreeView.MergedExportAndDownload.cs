/*
 * Exports the selected accounts from the local store into one Excel workbook, and downloads
 * accounts from the media or AG side back into that store, all from worker threads. DoExportWork
 * reads the worker's ArrayList and sends the merged case to DoExport_merge. That method builds
 * account, plan and unit tables through the Init*Data helpers, whose SQL-like filters come from
 * GetPlanCondition and GetUnitCondition. downReport fetches each scope, saves it through
 * AccTreeData and collects failures in downLoadMsg. Every worker step reaches the control and
 * superProgressBar through Invoke, and the buttons are switched back on through WorkThreadDone
 * when a download ends.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Collections;

using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using System.Drawing.Drawing2D;
using NorraTor.DataController.AccData;
using NorraTor.DataController;
using System.IO;
using NorraTor.Common;
using SpreadsheetGear;
using DevExpress.XtraEditors;
using NorraTor.Controls;
using DevExpress.XtraGrid;
using NorraTor.Interface;
using NorraTor.RENTETIX;
using NorraTor.Function;
using NorraTor.Entity;

namespace NorraTor.DataViewer.AccountTree
{
    public partial class AccountTreeView : UserControl
    {

        #region 下载账户
        /// <summary>
        /// Collects an account table shared by all accounts, plus one plan table and one unit table
        /// per account, then writes them as sheets of a single workbook saved as
        /// "&lt;user&gt;_&lt;timestamp&gt;". It reads slots 0, 1, 2, 3, 6, 7 and 8 of the
        /// ArrayList. Slot 9 is read by DoExportWork to pick this path.
        /// </summary>
        private void DoExport_merge(object paras)
        {
            #region 下载数据前操作
            // Slot 0 is the download folder, slot 1 is the media-to-account map, slots 2 and 3
            // turn plan and unit sheets on, slot 6 is the temp folder, and slots 7 and 8 are
            // flags.
            ArrayList p = paras as ArrayList;
            string downloadPath = p[0].ToString();
            Dictionary<int, Dictionary<string, AccountDataMap>> inexport = p[1] as Dictionary<int, Dictionary<string, AccountDataMap>>;
            bool isPlan = (bool)p[2];
            bool isUnit = (bool)p[3];
            string tempFiles = p[6].ToString();
            bool isShowFilter = (bool)p[7];
            bool isShowModify = (bool)p[8];

            string filepath = string.Empty;
            // The 14-digit timestamp runs from year down to second, so two exports by the same
            // user in the same second get the same name.
            string filename = DateTime.Now.ToString("yyyyMMddHHmmss");
            // With a null map nothing runs: no progress update, no file, and the timer is not
            // restarted.
            if (inexport != null)
            {
                // Hides the pause button for the whole export, because this loop never checks a
                // pause flag.
                Invoke(new Action<bool>(allPausedProcess), false);
                // The overall bar's total is the number of media IDs, not the number of accounts.
                Invoke(new Action<string, string, int>(initSuperProgressBar), new object[3] { "账户导出", "正在初始化", inexport.Keys.Count });
                #region 创建缓存工作表
                AGCell ag_excel = null;
                DataTable dtAccount = null;
                // Nesting is media ID, then account name, then "plan" or "unit", then the table.
                // Filling it first lets every sheet be added after the loop in one pass.
                Dictionary<int, Dictionary<string, Dictionary<string, DataTable>>> dtPlanUnitMap = new Dictionary<int, Dictionary<string, Dictionary<string, DataTable>>>();
                // Header texts for each sheet kind. Each array is paired with its table kind when
                // the sheets are filled below.
                string[] EXCEL_ACC_COLS = new string[] { "媒体", "账户", "预算类型", "预算", "账户余额", "推广地域", "账户状态", "到达预算下线时段", "用户星级", "媒体账户id" };
                string[] EXCEL_PLAN_COLS = new string[] { "计划ID", "账户", "计划", "每日预算", "计划状态", "否定词", "精确否定词", "移动出价比例", "设备类型", "创意展现方式", "推广地域", "推广时段(暂停时段)", "搜索状态" };
                string[] EXCEL_UNIT_COLS = new string[] { "单元ID", "账户", "计划", "单元", "最高出价", "计划状态", "单元状态", "否定词", "精确否定词", "广告投放系统" };
                #endregion
                foreach (int mediaId in inexport.Keys)
                {
                    foreach (string accname in inexport[mediaId].Keys)
                    {
                        #region 正在导出
                        Invoke(new Action<string>(superProgressBar.SetProgressBarMsg), new object[1] { string.Format("正在导出{0}", accname) });
                        #endregion
                        #region 创建当前wook
                        ag_excel = new AGCell();
                        #endregion
                        #region 导出账户信息
                        // Account rows are gathered only when isShowModify is set, and every
                        // account goes into the single dtAccount table.
                        if (isShowModify)
                        {
                            if (dtAccount == null)
                            {
                                // The first account creates the table and with it the column
                                // layout that later accounts are merged into.
                                dtAccount = InitAccountData(inexport[mediaId][accname]);
                            }
                            else
                            {
                                DataTable acctemp = InitAccountData(inexport[mediaId][accname]);
                                // Only the first row of each later account's table is appended.
                                MergeAccountDT(dtAccount,acctemp);
                            }
                        }
                        #endregion
                        #region 导出计划信息
                        #region 正在导出
                        if (isPlan)
                        {
                            // The per-account bar is set to 0 for the plan step and to 20 for the
                            // unit step below.
                            Invoke(new Action<string, int>(superProgressBar.SetSingleProgressBarValue), new object[2] { string.Format("正在导出{0}的计划信息", accname), 0 });
                            #region 导出结构
                            // Inner maps are created on demand, so an account that exports only
                            // units still gets its entry.
                            if (!dtPlanUnitMap.ContainsKey(mediaId))
                            {
                                dtPlanUnitMap.Add(mediaId, new Dictionary<string, Dictionary<string, DataTable>>());
                            }
                            if (!dtPlanUnitMap[mediaId].ContainsKey(accname))
                            {
                                dtPlanUnitMap[mediaId].Add(accname, new Dictionary<string, DataTable>());
                            }
                            // Each media/account pair is visited once, so the "plan" key is added
                            // only once per account.
                            dtPlanUnitMap[mediaId][accname].Add("plan", InitPlanData(inexport[mediaId][accname]));
                            #endregion
                        }
                        #endregion
                        #endregion
                        #region 导出单元信息
                        #region 正在导出
                        if (isUnit)
                        {
                            Invoke(new Action<string, int>(superProgressBar.SetSingleProgressBarValue), new object[2] { string.Format("正在导出{0}的单元信息", accname), 20 });
                            #region 导出结构
                            // The same guard is repeated here, because the plan branch may not
                            // have run.
                            if (!dtPlanUnitMap.ContainsKey(mediaId))
                            {
                                dtPlanUnitMap.Add(mediaId, new Dictionary<string, Dictionary<string, DataTable>>());
                            }
                            if (!dtPlanUnitMap[mediaId].ContainsKey(accname))
                            {
                                dtPlanUnitMap[mediaId].Add(accname, new Dictionary<string, DataTable>());
                            }
                            dtPlanUnitMap[mediaId][accname].Add("unit", InitUnitData(inexport[mediaId][accname]));
                            #endregion
                        }
                        #endregion
                        #endregion
                    }//end accname
                }//end mediaid
                #region 当前填充workook中的Sheet
                #region 账户数据
                // All accounts share one "账户" sheet, filled from row index 1, column index 0.
                if (dtAccount != null && isShowModify)
                {
                    Invoke(new Action<string, int>(superProgressBar.SetSingleProgressBarValue), new object[2] { "正在导出账户信息", 0 });
                    ag_excel.AddWorkbookSheet("账户");
                    ag_excel.InitWorkSheetFormat("账户", EXCEL_ACC_COLS);
                    ag_excel.CopyFromDataTable(1, 0, dtAccount);
                }
                #endregion
                #region 计划单元数据
                // Sheet names are the media name, the kind and the account. For example, Baidu
                // account "abc" gives "百度_计划_abc". An unmapped media returns null, which
                // concatenates as empty and gives "_计划_abc".
                foreach (int mediaId in dtPlanUnitMap.Keys)
                {
                    foreach (string accname in dtPlanUnitMap[mediaId].Keys)
                    {
                        foreach (string table in dtPlanUnitMap[mediaId][accname].Keys)
                        {
                            string sheetName = null;
                            if (table == "plan")
                            {
                                sheetName = GetMediaName(mediaId) + "_计划_" + accname;
                                ag_excel.AddWorkbookSheet(sheetName);
                                ag_excel.InitWorkSheetFormat(sheetName, EXCEL_PLAN_COLS);
                                ag_excel.CopyFromDataTable(1, 0, dtPlanUnitMap[mediaId][accname][table]);
                            }
                            if (table == "unit")
                            {
                                sheetName = GetMediaName(mediaId) + "_单元_" + accname;
                                ag_excel.AddWorkbookSheet(sheetName);
                                ag_excel.InitWorkSheetFormat(sheetName, EXCEL_UNIT_COLS);
                                ag_excel.CopyFromDataTable(1, 0, dtPlanUnitMap[mediaId][accname][table]);
                            }
                        }
                    }
                }
                #endregion
                #endregion
                // Removes the sheet at index 0 once all named sheets have been added.
                ag_excel.DeleteWorkbookSheet(0);
                #endregion

                // The stored file name is the logged-in user name, an underscore and the
                // timestamp.
                filepath = string.Format("{0}_{1}", UserInfoHelper.GetInstance().Account.UserName, filename);

                #region 保存工作簿
                Invoke(new Action<string, int>(superProgressBar.SetSingleProgressBarValue), new object[2] { "正在保存文件", 80 });
                ag_excel.SaveAsExcel(filepath, tempFiles, downloadPath);
                #endregion

                Invoke(new Action<string>(superProgressBar.SetProgressBarMsg), new object[1] { "导出完成" });
                Invoke(new Action<string, int>(superProgressBar.SetSingleProgressBarValue), new object[2] { "导出完成", 100 });
                // Adds one step to the overall bar, brings the pause button back and restarts
                // timer1. TimerWork marshals itself onto the UI thread.
                Invoke(new Action<int>(superProgressBar.AddProgressBarValue), new object[1] { 1 });
                Invoke(new Action<bool>(allPausedProcess), true);
              
                TimerWork(true);
            }
        }

        /// <summary>
        /// Maps the five known media IDs to display names. Any other ID returns null.
        /// </summary>
        private string GetMediaName(int mediaId)
        {
            string mediaName = null;
            if (mediaId == (int)MEDIA_TYPE.Baidu)
            {
                mediaName = "百度";
            }
            else if (mediaId == (int)MEDIA_TYPE.Google)
            {
                mediaName = "谷歌";
            }
            else if (mediaId == (int)MEDIA_TYPE.Sogou)
            {
                mediaName = "搜狗";
            }
            else if (mediaId == (int)MEDIA_TYPE.Qihu)
            {
                mediaName = "360";
            }
            else if (mediaId == (int)MEDIA_TYPE.Shenma)
            {
                mediaName = "神马";
            }
            return mediaName;
        }

        /// <summary>
        /// Appends the first row's values by position, so d2 must have d1's column order. Both
        /// tables come from CreateAccountDataTable. A null or empty d2 is ignored.
        /// </summary>
        private void MergeAccountDT(DataTable d1, DataTable d2)
        {
            if (d2 != null && d2.Rows.Count > 0)
            {
                d1.Rows.Add(d2.Rows[0].ItemArray);
            }
        }
        #region 工作线程
        /// <summary>
        /// Worker-thread entry. The boolean in slot 9 picks the merged workbook or the unmerged
        /// export, and both receive the same ArrayList.
        /// </summary>
        private void DoExportWork(object paras)
        {
            ArrayList p = paras as ArrayList;
            bool isMerged = (bool)p[9];
            if (isMerged)
            {
                DoExport_merge(paras);
            }
            else
            {
                DoExport_notmerge(paras);
            }
        }
        #endregion

        #region 初始化数据
        /// <summary>
        /// Builds the export table for one account by turning codes from DBToAccountInfo into text.
        /// Any exception is logged and the table built so far is returned, so a failure yields a
        /// partial or empty table rather than null.
        /// </summary>
        private DataTable InitAccountData(AccountDataMap account)
        {
            DataTable cache = CreateAccountDataTable();
            try
            {
                DataTable data = AccTreeData.DBToAccountInfo(account.MediaId, account.AccName);
                if (data != null)
                {
                    DataRow cachedr;
                    foreach (DataRow dr in data.Rows)
                    {
                        cachedr = cache.NewRow();
                        int mediaId = Convert.ToInt32(dr["mediaId"]);
                        // Only four media are mapped here. Any other ID, Google included, leaves
                        // the media column at its default.
                        if (mediaId == (int)MEDIA_TYPE.Baidu)
                            cachedr["media"] = "百度";
                        else if (mediaId == (int)MEDIA_TYPE.Sogou)
                            cachedr["media"] = "搜狗";
                        else if (mediaId == (int)MEDIA_TYPE.Qihu)
                            cachedr["media"] = "360";
                        else if (mediaId == (int)MEDIA_TYPE.Shenma)
                            cachedr["media"] = "神马";
                        // Budget codes 1 and -1 both show as daily budget, 0 as not set and 2 as
                        // weekly. Any other code leaves the column at its default.
                        int budgetType = Convert.ToInt32(dr["budgetType"]);
                        if (budgetType == 0)
                            cachedr["budgetType"] = "未设置预算";
                        else if (budgetType == 1)
                            cachedr["budgetType"] = "日预算";
                        else if (budgetType == 2)
                            cachedr["budgetType"] = "周预算";
                        else if (budgetType == -1)
                            cachedr["budgetType"] = "日预算";
                        // The remaining columns are copied unchanged from the stored row.
                        cachedr["account"] = dr["accname"];
                        cachedr["budget"] = dr["budget"];
                        cachedr["balance"] = dr["balance"];
                        cachedr["regionTarget"] = dr["regionTarget"];
                        cachedr["userStat"] = dr["userStat"];
                        cachedr["offlinetime"] = dr["offlinetime"];
                        cachedr["userlevel"] = dr["userlevel"];
                        cachedr["userid"] = dr["userid"];
                        cache.Rows.Add(cachedr);
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }

            return cache;
        }

        /// <summary>
        /// Turns a status column into text: 1 becomes "开启" and 0 becomes "关闭". A null value or any
        /// other number gives an empty string.
        /// </summary>
        private string TransToText1(DataRow row, string col)
        {
            string text = string.Empty;
            if (!row.IsNull(col))
            {
                int b = Convert.ToInt32(row[col]);
                if (b == 1)
                {
                    text = "开启";
                }
                else if (b == 0)
                {
                    text = "关闭";
                }
            }
            return text;
        }

        /// <summary>
        /// Reads plans matching the selected plan IDs, then passes the rows through setPlanData and
        /// getPlanData. The table returned by getPlanData is what gets exported.
        /// </summary>
        private DataTable InitPlanData(AccountDataMap account)
        {
            DataTable expTable = null;
            // Empty when the account has no selected plans.
            string condition = GetPlanCondition(account);
            expTable = AccTreeData.DBToPlanDataByCondition(account.MediaId, account.AccName, condition);
            setPlanData(account.MediaId, account.AccName, expTable);
            expTable = getPlanData(expTable);

            return expTable;
        }

        /// <summary>
        /// Unit rows are filtered by plan and unit. The plan ID/name table is read as well and
        /// passed to setUnitData together with the rows.
        /// </summary>
        private DataTable InitUnitData(AccountDataMap account)
        {
            DataTable expTable = null;
            string condition = GetUnitCondition(account);
            DataTable dtPlanIdName = AccTreeData.DBToPlanIDAndName(account.MediaId, account.AccName);
            expTable = AccTreeData.DBToUnitDataByCondition(account.MediaId, account.AccName, condition);
            setUnitData(account.AccName, dtPlanIdName, expTable);
            expTable = getUnitData(expTable);

            return expTable;
        }

        /// <summary>
        /// Reads keywords by the caller's condition and reports the last row's ID through lastID.
        /// lastID is -1 when nothing comes back. If the last ID fails to parse, TryParse sets
        /// lastID to 0.
        /// </summary>
        private DataTable InitKeywordData(AccountDataMap account, string condition, DataTable dtPlan, DataTable dtUnit, ref long lastID)
        {
            DataTable expTable = null;
            expTable = AccTreeData.DBToKeywordDataByCondition(account.MediaId, account.AccName, condition);
            lastID = -1;
            if (expTable != null && expTable.Rows.Count > 0)
            {
                long.TryParse(expTable.Rows[expTable.Rows.Count - 1]["ID"].ToString(), out lastID);
            }
            setKeywordData(account.MediaId, account.AccName, expTable, dtPlan, null, null, dtUnit);
            expTable = getKwData(expTable);

            return expTable;
        }

        /// <summary>
        /// Creatives use the unit-level filter. Unless checkedTempLevel is set, rows are limited to
        /// temp=0.
        /// </summary>
        private DataTable InitCreativeData(AccountDataMap account, bool checkedTempLevel)
        {
            DataTable expTable = null;
            string condition = GetUnitCondition(account);
            DataTable dtPlanIdName = AccTreeData.DBToPlanIDAndName(account.MediaId, account.AccName);
            DataTable dtUnitIdName = AccTreeData.DBToUnitIDAndNameByAccount(account.MediaId, account.AccName);
            if (!checkedTempLevel)
            {
                if (string.IsNullOrEmpty(condition))
                {
                    condition = " temp=0 ";
                }
                else
                {
                    // The extra parentheses keep the OR of plans together before AND applies. For
                    // example, "(src1 = 5)" becomes "((src1 = 5)) AND temp=0 ".
                    condition = "(" + condition + ") AND temp=0 ";
                }
            }
            expTable = AccTreeData.DBToCreativeDataByCondition(account.MediaId, account.AccName, condition);
            setIdeaData(account.AccName, expTable, dtPlanIdName, null, null, dtUnitIdName, null, null);
            expTable = getCreativeData(expTable);

            return expTable;
        }

        /// <summary>
        /// Joins the selected plan keys into an OR filter on src1. Plans 11 and 12 build "src1 = 11
        /// or src1 = 12 or ", lose the last four characters " or " and become "(src1 = 11 or src1 =
        /// 12)". No plans gives an empty string.
        /// </summary>
        private string GetPlanCondition(AccountDataMap account)
        {
            string condition = string.Empty;
            if (account != null && account.Plans != null && account.Plans.Count > 0)
            {
                foreach (string PlanId in account.Plans.Keys)
                {
                    condition += "src1 = " + PlanId + " or ";
                }
                condition = condition.Substring(0, condition.Length - 4);
                condition = "(" + condition + ")";
            }

            return condition;
        }

        /// <summary>
        /// Each plan becomes "(src1 = P)", or "(src1 = P and (src2 = U or ...))" when it has
        /// selected units, and the plans are ORed together without outer parentheses. For example,
        /// plan 11 with units 7 and 8 plus plan 12 gives "(src1 = 11 and (src2 = 7 or src2 = 8)) or
        /// (src1 = 12)".
        /// </summary>
        private string GetUnitCondition(AccountDataMap account)
        {
            string condition = string.Empty;
            if (account != null && account.Plans != null && account.Plans.Count > 0)
            {
                string subcondition = string.Empty;
                string subcon = string.Empty;
                foreach (string PlanId in account.Plans.Keys)
                {
                    subcondition = "src1 = " + PlanId.ToString();
                    if (account.Plans[PlanId].UnitIDMap != null && account.Plans[PlanId].UnitIDMap.Count > 0)
                    {
                        // Reset for each plan, so one plan's units never carry into the next
                        // plan's clause.
                        subcon = string.Empty;
                        foreach (string UnitId in account.Plans[PlanId].UnitIDMap.Keys)
                        {
                            subcon = subcon + "src2 = " + UnitId + " or ";
                        }
                        subcon = subcon.Substring(0, subcon.Length - 4);
                        subcondition = subcondition + " and (" + subcon + ")";
                    }
                    condition = condition + "(" + subcondition + ") or ";
                }
                // Drops the trailing " or " after the last plan.
                condition = condition.Substring(0, condition.Length - 4);
            }

            return condition;
        }
        #endregion

        #endregion

        #region 子线程完成操作
        /// <summary>
        /// Called through Invoke when a download finishes, to switch the download, save and rekey
        /// buttons back on.
        /// </summary>
        private void WorkThreadDone(bool done)
        {
            btnDown.Enabled = done;
            btnsave.Enabled = done;
            btnReKey.Enabled = done;
        }
        #endregion

        #region 私有函数

        #region 控制按钮使用
        /// <summary>
        /// Sets the same three buttons as WorkThreadDone in one chained assignment.
        /// </summary>
        private void setUIEnable(bool isEnable)
        {
            btnsave.Enabled = btnReKey.Enabled = btnDown.Enabled = isEnable;
        }

        /// <summary>
        /// Colours whole rows pink in the keyword and creative grids when their temp column equals
        /// 1. Each call adds another pair of format conditions.
        /// </summary>
        private void filterModifyInfo()
        {
            StyleFormatCondition formatCondition = new StyleFormatCondition();
            formatCondition.Appearance.BackColor = Color.Pink;
            formatCondition.Appearance.Options.UseBackColor = true;
            formatCondition.Condition = FormatConditionEnum.Equal;
            formatCondition.ApplyToRow = true;

            formatCondition.Column = this.Ktemp;
            formatCondition.Value1 = 1;
            this.gridViewkeyWord.FormatConditions.Add(formatCondition);

            StyleFormatCondition creativeCondition = new StyleFormatCondition();
            creativeCondition.Appearance.BackColor = Color.Pink;
            creativeCondition.Appearance.Options.UseBackColor = true;
            creativeCondition.Condition = FormatConditionEnum.Equal;
            creativeCondition.ApplyToRow = true;

            creativeCondition.Column = this.Ctemp;
            creativeCondition.Value1 = 1;
            this.gridViewcreative.FormatConditions.Add(creativeCondition);
        }
        #endregion

        #region 显示选中节点路径
        /// <summary>
        /// Writes a breadcrumb of the focused tree node into label1, built from column 0 of the
        /// node and its parents. Levels other than "account" and "plan" are treated as unit nodes
        /// two levels deep. Nothing happens when no node has focus.
        /// </summary>
        private void setTextOfNodeSelected()
        {
            if (agAccountTree.TreeView.FocusedNode == null) return;
            string level = agAccountTree.GetCurNode(agAccountTree.TreeView.FocusedNode);
            if (tabControl1.SelectedTabPage == pagePlan)
            {
                label1.Text = agAccountTree.TreeView.FocusedNode.GetValue(0) + " > 所有计划";
            }
            else if (tabControl1.SelectedTabPage == pageUnit)
            {
                if (level == "account")
                {
                    label1.Text = agAccountTree.TreeView.FocusedNode.GetValue(0) + " > 所有计划 > 所有单元";
                }
                else
                {
                    // On the unit tab, any node below account level is shown as parent > node.
                    label1.Text = agAccountTree.TreeView.FocusedNode.ParentNode.GetValue(0) + " > " + agAccountTree.TreeView.FocusedNode.GetValue(0) + " > 所有单元";
                }
            }
            else if (tabControl1.SelectedTabPage == pageKeyWord)
            {
                if (level == "account")
                {
                    label1.Text = agAccountTree.TreeView.FocusedNode.GetValue(0) + " > 所有计划 > 所有单元 > 所有关键词";
                }
                else if (level == "plan")
                {
                    label1.Text = agAccountTree.TreeView.FocusedNode.ParentNode.GetValue(0) + " > " + agAccountTree.TreeView.FocusedNode.GetValue(0) + " > 所有单元 > 所有关键词";
                }
                else
                {
                    label1.Text = agAccountTree.TreeView.FocusedNode.ParentNode.ParentNode.GetValue(0) + " > " + agAccountTree.TreeView.FocusedNode.ParentNode.GetValue(0) + " > " + agAccountTree.TreeView.FocusedNode.GetValue(0) + " > 所有关键词";
                }
            }
            else if (tabControl1.SelectedTabPage == pageCreative)
            {
                if (level == "account")
                {
                    label1.Text = agAccountTree.TreeView.FocusedNode.GetValue(0) + " > 所有计划 > 所有单元 > 所有创意";
                }
                else if (level == "plan")
                {
                    label1.Text = agAccountTree.TreeView.FocusedNode.ParentNode.GetValue(0) + " > " + agAccountTree.TreeView.FocusedNode.GetValue(0) + " > 所有单元 > 所有创意";
                }
                else
                {
                    label1.Text = agAccountTree.TreeView.FocusedNode.ParentNode.ParentNode.GetValue(0) + " > " + agAccountTree.TreeView.FocusedNode.ParentNode.GetValue(0) + " > " + agAccountTree.TreeView.FocusedNode.GetValue(0) + " > 所有创意";
                }
            }
        }
        #endregion

        #region download
        /// <summary>
        /// Downloads each scope in scopeInfo in turn. For each one it deletes the user's old report
        /// files for that account, checks the account (media path) and fetches it from the media or
        /// from AG. It then registers the account and its tree in AccTreeData and saves the data.
        /// Failures are collected in downLoadMsg and shown in one dialog at the end, and the DB is
        /// closed and the buttons re-enabled even when scopeInfo is empty.
        /// </summary>
        private void downReport()
        {
            if (scopeInfo != null && scopeInfo.Count > 0)
            {
                string[] file = null;
                DateTime downloadTime = DateTime.Now;
                // Keeps the seconds part of the shared download time above zero by moving 0 to 1.
                // The same time is passed to every scope.
                if (downloadTime.Second == 0)
                {
                    downloadTime = downloadTime.AddSeconds(1);
                }

                emptyWorkBook();

                AGAPICache.ClearAPIsCache();
                //删除该账户当前下载的excel表格
                string[] reportfiles = Directory.GetFiles(filepath);

                downLoadMsg = new Dictionary<int, List<string>>();

                foreach (AccountScopeInfo scope in scopeInfo)
                {
                    string accname = scope.AccountName;
                    // A name such as "abc[def]" splits into two parts and is shortened to "abc".
                    // Names without '[' or with more than one '[' are kept whole.
                    string[] tmp = accname.Split('[');
                    string tmpacc = tmp.Length == 2 ? tmp[0] : accname;
                    string se = string.Empty;
                    if (scope.Se == (int)MEDIA_TYPE.Baidu)
                    {
                        se = "百度";
                    }
                    else if (scope.Se == (int)MEDIA_TYPE.Google)
                    {
                        se = "谷歌";
                    }
                    else if (scope.Se == (int)MEDIA_TYPE.Sogou)
                    {
                        se = "搜狗";
                    }
                    else if (scope.Se == (int)MEDIA_TYPE.Qihu)
                    {
                        se = "360";
                    }
                    else if (scope.Se == (int)MEDIA_TYPE.Shenma)
                    {
                        se = "神马";
                    }

                    foreach (string reportfile in reportfiles)
                    {
                        if (NorraTor.Common.Function.IsCurUserReportFile(reportfile, filepath, tmpacc))
                        {
                            File.Delete(reportfile);
                        }
                    }

                    // The pause button is shown while fetching and hidden again before saving.
                    Invoke(new Action<bool>(allPausedProcess), new object[1] { true });
                    Invoke(new Action<string>(superProgressBar.SetProgressBarMsg), new object[1] { string.Format("正在获取{0}的{1}账户", tmpacc, ((_onlyMedia || scope.IsLocalAccount) ? se : "AG")) });

                    Invoke(new Action<string, int>(superProgressBar.SetSingleProgressBarValue), new object[2] { string.Format("正在获取{0}的{1}账户下载信息", tmpacc, ((_onlyMedia || scope.IsLocalAccount) ? se : "AG")), 0 });
                    bool checkedLogicDel = false;
                    iAccTreeData = AccDataFactory.GetInstance().CreateAccountTreeData(scope.Se, checkedLogicDel);

                    // A media type with no tree-data implementation is skipped without moving the
                    // progress bar.
                    if (iAccTreeData == null) continue;

                    iAccTreeData.AccName = tmpacc;
                    iAccTreeData.SE = scope.Se;
                    // The media's own API is used when only media accounts are handled or the
                    // account is local. Otherwise the data comes from AG.
                    if (_onlyMedia || scope.IsLocalAccount)
                    {
                        string tips = string.Empty;
                        if (!AGAPICache.AccountValidate(scope.Se, tmpacc, ref tips))
                        {
                            string tmptips = tips;
                            // Line breaks become full-width commas so the reason fits on one
                            // progress-bar line. The summary keeps the full text.
                            if (tips.Contains("\r\n"))
                            {
                                tmptips = tips.Replace("\r\n", "，");
                            }
                            // Failures go under key 0, and the list is created on first use.
                            if (!downLoadMsg.ContainsKey(0))
                            {
                                List<string> tmpList = new List<string>();
                                tmpList.Add(string.Format("\r\n{0} 的{1}账户下载失败：\r\n{2}\r\n",
                                    tmpacc, se, tmptips));
                                downLoadMsg.Add(0, tmpList);
                            }
                            else
                            {
                                downLoadMsg[0].Add(string.Format("\r\n{0} 的{1}账户下载失败：\r\n{2}\r\n",
                                    tmpacc, se, tmptips));
                            }
                            Invoke(new Action<string>(superProgressBar.SetProgressBarMsg), new object[1] { tips });
                            // A failed account still advances the overall bar by 2, the same as a
                            // saved one.
                            Invoke(new Action<int>(superProgressBar.AddProgressBarValue), new object[1] { 2 });
                            Thread.Sleep(100);
                            continue;
                        }
                        // A pause skips the rest of this scope only. The loop goes on and checks
                        // the flag again for the next scope.
                        if (boolProcessPaused)
                        {
                            continue;
                        }
                        // The returned file array is kept only for the Shenma save below. A null
                        // CampaignIds is passed on as null.
                        file = downLoad_Media(iAccTreeData, scope.CampaignIds == null ? null : scope.CampaignIds.ToArray(), downloadTime);
                    }
                    else
                    {
                        if (boolProcessPaused)
                        {
                            continue;
                        }
                        downLoad_AG(scope.Se, scope.AccountId, scope.AccountName, downloadTime);
                    }

                    if (boolProcessPaused)
                    {
                        continue;
                    }
                    Invoke(new Action<int>(superProgressBar.SetSingleProgressBarMaxValue), new object[1] { 100 });
                    Invoke(new Action<bool>(allPausedProcess), new object[1] { false });
                    // 数据入库
                    Invoke(new Action<string, int>(superProgressBar.SetSingleProgressBarValue), new object[2] { string.Format("正在保存{0}的{1}账户下载信息", tmpacc, ((_onlyMedia || scope.IsLocalAccount) ? se : "AG")), 0 });
                    Thread.Sleep(100);
                    // The account name is registered before its tree data, because InitSmAccData
                    // and initAccData look the tree up by media and name.
                    AccTreeData.AddAccNameToDic(scope.Se, tmpacc);
                    Invoke(new Action<int>(superProgressBar.AddSingleProgressBarValue), new object[1] { 20 });
                    Thread.Sleep(100);

                    if (boolProcessPaused)
                    {
                        continue;
                    }
                    AccTreeData.AddAccTreeToDic(scope.Se, tmpacc, iAccTreeData);
                    // Shenma data fetched by downLoad_Media is saved from the files it returns,
                    // while every other download is saved by initAccData. The file array is only
                    // set on the media path.
                    if (scope.Se == (int)MEDIA_TYPE.Shenma && (_onlyMedia || scope.IsLocalAccount))
                    {
                        InitSmAccData(tmpacc, file, downloadTime);
                    }
                    else
                    {
                        initAccData(scope.Se, tmpacc, downloadTime);
                    }
                    Invoke(new Action<int>(superProgressBar.AddProgressBarValue), new object[1] { 2 });
                    Thread.Sleep(100);
                }

                // Rebuilds the tree once, after all scopes are handled.
                InitTree();
            }

            AccTreeData.CloseDB();

            // Null when no failures were recorded, and then no dialog is shown.
            string tips2 = getDownLoadMsg();

            Invoke(new Action<int>(superProgressBar.SetProgressBarValue), new object[1] { 100 });
            Invoke(new Action<bool>(setSuperProgressBarVisible), new object[1] { false });
            //对下载出错信息的展现
            if (!string.IsNullOrEmpty(tips2))
            {
                Invoke(new Func<string, string, DialogResult>(InfoBox.Show), new object[2] { tips2,"账户下载" });
            }
            Invoke(new Action<bool>(WorkThreadDone), new object[1] { true });
        }

        /// <summary>
        /// Joins the header with the messages under key 0, then those under key 1. Returns null
        /// when the dictionary is null or empty.
        /// </summary>
        private string getDownLoadMsg()
        {
            string msg = null;
            if (downLoadMsg != null && downLoadMsg.Count > 0)
            {
                msg = "账户下载完成：\r\n";
                downLoadMsg.OrderBy(key => key.Key);
                if (downLoadMsg.ContainsKey(0))
                {
                    for (int i = 0; i < downLoadMsg[0].Count; i++)
                    {
                        msg += downLoadMsg[0][i];
                    }
                }
                if (downLoadMsg.ContainsKey(1))
                {
                    for (int i = 0; i < downLoadMsg[1].Count; i++)
                    {
                        msg += downLoadMsg[1][i];
                    }
                }
            }
            return msg;
        }

        /// <summary>
        /// Saves a Shenma download from its files: files[0] plans, files[1] units, files[2]
        /// keywords, files[3] creatives. Without level mode, all four are saved. In level mode,
        /// level 0 saves only the account, level 1 adds plans, and level 2 adds plans and units.
        /// Keywords and creatives are never saved in level mode. The bar moves 20 five times, which
        /// adds up to 100.
        /// </summary>
        private void InitSmAccData(string curAccname, string[] files, DateTime downloadTime)
        {
            int mediaId = (int)MEDIA_TYPE.Shenma;
            AccTreeData.DelDataToDic();
            AccTreeData.AccountTreeData[mediaId][curAccname].ClearCache();
            AccTreeData.AccountTreeData[mediaId][curAccname].DownloadByLevel = downloadByLevel;
            AccTreeData.AccountTreeData[mediaId][curAccname].DownloadLevel = downloadLevel;
            // Removes the account's stored rows before rewriting them, so a repeated download
            // replaces the data instead of adding to it.
            AccTreeData.DeleteAccnameAllRowsData(mediaId, curAccname);
            AccTreeData.AccountTreeData[mediaId][curAccname].AccountDataToDataBase(curAccname);
            Invoke(new Action<int>(superProgressBar.AddSingleProgressBarValue), new object[1] { 20 });

            if ((downloadByLevel && downloadLevel != 0) || !downloadByLevel)
            {
                AccTreeData.AccountTreeData[mediaId][curAccname].PlanDataToDataBase(downloadTime, curAccname, files[0]);
            }
            Invoke(new Action<int>(superProgressBar.AddSingleProgressBarValue), new object[1] { 20 });

            if ((downloadByLevel && downloadLevel == 2) || !downloadByLevel)
            {
                AccTreeData.AccountTreeData[mediaId][curAccname].UnitDataToDataBase(downloadTime, curAccname, files[1]);
            }
            Invoke(new Action<int>(superProgressBar.AddSingleProgressBarValue), new object[1] { 20 });

            if (!downloadByLevel)
            {
                AccTreeData.AccountTreeData[mediaId][curAccname].KeywordDataToDataBase(downloadTime, curAccname, files[2]);
            }
            Invoke(new Action<int>(superProgressBar.AddSingleProgressBarValue), new object[1] { 20 });

            if (!downloadByLevel)
            {
                AccTreeData.AccountTreeData[mediaId][curAccname].CreativeDataToDataBase(downloadTime, curAccname, files[3]);
            }
            // Clears the cache and dictionary again after writing, matching the clearing before
            // the first step.
            AccTreeData.AccountTreeData[mediaId][curAccname].ClearCache();
            AccTreeData.DelDataToDic();
            Invoke(new Action<int>(superProgressBar.AddSingleProgressBarValue), new object[1] { 20 });
            Thread.Sleep(100);
        }
        #endregion
        #endregion


        #region 取消当前线程的锁定状态
        /// <summary>
        /// Shows or hides the progress bar's pause button.
        /// </summary>
        private void allPausedProcess(bool visible)
        {
            superProgressBar.PauseButtonVisible = visible;
        }
        #endregion

        #region 任务进度条相关
        private void setSuperProgressBarVisible(bool visible)
        {
            superProgressBar.Visible = visible;
        }

        /// <summary>
        /// Can be called from any thread. Off the UI thread, it calls itself again through Invoke.
        /// </summary>
        private void SetProgressBarName(string text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<string>(SetProgressBarName), new object[] { text });
            }
            else
            {
                superProgressBar.SetProgressBarName(text);
            }
        }

        /// <summary>
        /// Switches timer1 on or off, marshalling to the UI thread in the same way as
        /// SetProgressBarName.
        /// </summary>
        private void TimerWork(bool done)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(TimerWork), new object[] { done });
            }
            else
            {
                timer1.Enabled = done;
            }
        }
        #endregion
    }
}
