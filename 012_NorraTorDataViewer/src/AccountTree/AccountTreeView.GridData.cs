/*
 * Loads plan, unit, keyword, creative and account tables for the account tree's focused node and
 * adds display columns to them. It then binds each table to its grid on the UI thread. AddExcel
 * runs one refresh under loadTreeLock: it restarts the stopwatch, disables the UI, clears
 * completeLoadedTab and the workbook, then passes the focused node to getAllDataOfNodeSelected.
 * Each loader below clears its shared DataTable field (dtplan, dtunit, dtkw or dtAccount) and
 * fills it from AccTreeData. It adds plan and unit names by joining on the src1/src2 ID columns
 * through the dictionaries from transDTPlan and transDTUnit, then binds the table and reports the
 * row count and the time since newStopwatch started watch. Plan rows also get readable region and
 * schedule text, and the combo-box helpers fill the filter drop-downs from the same tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NorraTor.Entity;
using NorraTor.Function;
using NorraTor.DataController;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList.Nodes;
using SpreadsheetGear;

using System.Threading;

using NorraTor.Common;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using System.Diagnostics;
using NorraTor.Common.Config;
using NorraTor.DataController.AccData;
using DevExpress.XtraGrid.Columns;
using NorraTor.RENTETIX;

namespace NorraTor.DataViewer.AccountTree
{
    public partial class AccountTreeView  
    {
        private void AddExcel()
        {
            lock (loadTreeLock)//请求数据的时候加锁，防止对象在后台被重新赋值
            {
                // The stopwatch restarts before the UI is locked down, so the time each loader
                // reports covers the whole refresh, including the pause below.
                newStopwatch();
                // Invoke runs each step synchronously on the UI thread, so the message, cursor and
                // disabled controls are all in place before any data is fetched.
                this.Invoke(new Action<string>(setProgressMsg), "正在获取数据，请稍候...");
                this.Invoke(new MethodInvoker(
                    () =>
                    {
                        this.Cursor = agAccountTree.Cursor = Cursors.WaitCursor;
                    }));

                this.Invoke(new Action<bool>(setUIEnable), false);
                this.Invoke(new Action<string, bool>(setTabPageEnable), string.Empty, false);
                this.Invoke(new Action<bool>(setGridNavigator), false);

                // The focused node and its parent text are read once and passed on, so the load
                // works on the selection as it was when the refresh began.
                TreeListNode tln = agAccountTree.TreeView.FocusedNode;
                string curAccname = agAccountTree.GetParentNodeText(tln);

                // Clearing completeLoadedTab drops the record of tabs filled for the previous
                // node, and emptying the workbook first keeps no rows from that node around while
                // the new data loads.
                completeLoadedTab.Clear();
                System.Threading.Thread.Sleep(200);
                emptyWorkBook();

                // The re-enabling steps below run only after this returns, so the user cannot
                // change the selection while the node's data is loading.
                getAllDataOfNodeSelected(tln, curAccname);

                // Controls come back in the reverse of the order they were disabled, with the node
                // text set just before the rest of the UI is re-enabled and the cursor reset last.
                this.Invoke(new Action<bool>(setGridNavigator), true);
                this.Invoke(new Action<string, bool>(setTabPageEnable), string.Empty, true);
                this.Invoke(new MethodInvoker(setTextOfNodeSelected));
                this.Invoke(new Action<bool>(setUIEnable), true);
                this.Invoke(new MethodInvoker(
                    () =>
                    {
                        this.Cursor = agAccountTree.Cursor = Cursors.Default;
                    }));
            }
        }

        #region 委托
        /// <summary>
        /// Binds dtplan to gridplan on the UI thread. From a worker thread it queues itself with
        /// BeginInvoke and returns at once, so the grid gets whatever dtplan holds when the queued
        /// call runs, not when it was requested.
        /// </summary>
        private void bindPlanData()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new BindPlanDelegate(bindPlanData));
            }
            else
            {
                gridplan.DataSource = dtplan;
                // A full collection is forced right after the grid switches tables, so memory held
                // by the previous table can be reclaimed at once.
                GC.Collect();
            }
        }

        /// <summary>
        /// Same pattern as bindPlanData, binding dtunit to gridunit.
        /// </summary>
        private void bindUnitData()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new BindUnitDelegate(bindUnitData));
            }
            else
            {
                gridunit.DataSource = dtunit;
                GC.Collect();
            }
        }


        /// <summary>
        /// Same pattern as bindPlanData, binding dtkw to gridkeyWord.
        /// </summary>
        private void bindKeywordData()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new BindKeywordDelegate(bindKeywordData));
            }
            else
            {
                gridkeyWord.DataSource = dtkw;
                GC.Collect();
            }
        }

        /// <summary>
        /// Same pattern as bindPlanData, binding dtcreative to gridcreative.
        /// </summary>
        private void bindCreativeData()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new BingCreativeDelegate(bindCreativeData));
            }
            else
            {
                gridcreative.DataSource = dtcreative;
                GC.Collect();
            }
        }

        /// <summary>
        /// Besides assigning dtAccount, this calls RefreshDataSource, so the grid re-reads its rows
        /// even when the same table object is assigned again.
        /// </summary>
        private void BindAccountData()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new BingCreativeDelegate(BindAccountData));
            }
            else
            {
                gridAccount.DataSource = dtAccount;
                gridAccount.RefreshDataSource();
                GC.Collect();
            }
        }
        #endregion

        #region 处理DataTable
        /// <summary>
        /// datatable转字典
        /// </summary>
        /// <param name="dtPlan"></param>
        private Dictionary<string, NameValuePair> transDTPlan(DataTable dtPlan)
        {
            // Builds a lookup from plan ID (src1) to the plan name (des1) and its pause state. For
            // a repeated src1 only the first row is kept, and a null table gives an empty
            // dictionary, which SetKwDt treats as "no plan table supplied".
            Dictionary<string, NorraTor.Entity.NameValuePair> dic = new Dictionary<string, NorraTor.Entity.NameValuePair>();
            if (dtPlan == null)
            {
                return dic;
            }
            NorraTor.Entity.NameValuePair tempNV = null;
            string src1 = string.Empty;
            foreach (DataRow rowPlan in dtPlan.Rows)
            {
                src1 = rowPlan["src1"].ToString();
                if (!dic.ContainsKey(src1))
                {
                    tempNV = new NorraTor.Entity.NameValuePair();
                    tempNV.Name = rowPlan["des1"].ToString();
                    tempNV.Value = rowPlan["pause"].ToString();
                    dic.Add(src1, tempNV);
                }
            }
            return dic;
        }

        private Dictionary<string, NorraTor.Entity.NameValuePair> transDTUnit(DataTable dtUnit)
        {

            // Builds a lookup from unit ID (src2) to the unit name (des2) and its pause state,
            // keeping only the first row per ID. The raw maxPrice value rides along in
            // AddtionalValue so setKeywordData can use it as the fallback bid for keywords without
            // their own price.
            Dictionary<string, NorraTor.Entity.NameValuePair> dic = new Dictionary<string, NorraTor.Entity.NameValuePair>();
            if (dtUnit == null)
            {
                return dic;
            }
            string src2 = string.Empty;
            NorraTor.Entity.NameValuePair tempNV = null;
            foreach (DataRow rowUnit in dtUnit.Rows)
            {
                src2 = rowUnit["src2"].ToString();
                if (!dic.ContainsKey(src2))
                {
                    tempNV = new NorraTor.Entity.NameValuePair();
                    tempNV.Name = rowUnit["des2"].ToString();
                    tempNV.Value = rowUnit["pause"].ToString();
                    tempNV.AddtionalValue = rowUnit["maxPrice"];
                    dic.Add(src2, tempNV);
                }
            }
            return dic;
        }

        /// <summary>
        /// 计划
        /// </summary>
        private void setPlanData(int mediaId, string curAccname)
        {
            // Works on the shared dtplan field, so it must run after dtplan has been loaded.
            setPlanData(mediaId, curAccname, dtplan);
        }

        private void setPlanData(int mediaId, string curAccname, DataTable dtPlan)
        {
            // Adds accName, regions and schedule_paused to a plan table and fills them for every
            // row from the raw regionTarget and schedule values.
            if (dtPlan == null)
            {
                return;
            }
            // Only accName is checked. Its presence is taken to mean all three columns were added
            // together earlier, so a second pass over the same table reuses them instead of adding
            // duplicates, which the column collection would reject.
            if (!dtPlan.Columns.Contains("accName"))
            {
                dtPlan.Columns.Add("accName");
                dtPlan.Columns.Add("regions");
                dtPlan.Columns.Add("schedule_paused");
            }
            foreach (DataRow row in dtPlan.Rows)
            {
                row["accName"] = curAccname;
                row["regions"] = GetRegions(mediaId, row["regionTarget"]);
                row["schedule_paused"] = Schedules(mediaId, row["schedule"]); 
            }
        }

        private string GetWeekDes(string weekIndexStr)
        {
            // Turns a weekday digit "1" to "7" into Chinese weekday text, Monday to Sunday; for
            // example "3" gives the Wednesday text. Any other input, including "0", gives an empty
            // string.
            string weekDes = "";
            switch (weekIndexStr)
            {
                case "1":
                    weekDes = "周一";
                    break;
                case "2":
                    weekDes = "周二";
                    break;
                case "3":
                    weekDes = "周三";
                    break;
                case "4":
                    weekDes = "周四";
                    break;
                case "5":
                    weekDes = "周五";
                    break;
                case "6":
                    weekDes = "周六";
                    break;
                case "7":
                    weekDes = "周日";
                    break;
            }
            return weekDes;
        }

        /// <summary>
        /// 获取特定的格式
        /// </summary>
        private string Schedules(int mediaId, object p)
        {
            // Returns null when the cell itself is null. A DBNull cell converts to "" instead,
            // which gives null on the non-Shenma path and an empty string on the Shenma path.
            string schedules = null;
            if (p != null)
            {
                if (mediaId == (int)MEDIA_TYPE.Shenma) //神马时间投放
                {
                    schedules = GetSmPausedSchedule(p.ToString());
                }
                else
                {
                    schedules = p.ToString();
                    // The "||" separators become "##", and the split then uses the single
                    // characters '#' and '*' with empty parts removed. For example,
                    // "1**8**12||3**9**18" becomes the entries "1**8**12" and "3**9**18", and
                    // these are output as Monday**8**12##Wednesday**9**18 in weekday text.
                    schedules = schedules.Replace("||", "##");
                    string[] info_week = schedules.Split("##".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    if (info_week != null)
                    {
                        string result = null;
                        foreach (string tmp in info_week)
                        {
                            string[] iarr_tmp = tmp.Split("**".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                            // Entries that do not split into exactly three parts are dropped. If
                            // none qualify, the result is null even for a non-empty input.
                            if (iarr_tmp != null && iarr_tmp.Length == 3)
                            {
                                iarr_tmp[0] = GetWeekDes(iarr_tmp[0]);
                                string tempResult = iarr_tmp[0] + "**" + iarr_tmp[1] + "**" + iarr_tmp[2];
                                if (result == null)
                                    result = tempResult;
                                else
                                    result = result + "##" + tempResult;
                            }
                        }
                        schedules = result;
                    }
                }
            }
            return schedules;
        }

        /// <summary>
        /// 神马 时间计算
        /// </summary>
        /// <param name="schedule"></param>
        /// <returns></returns>
        private string GetSmPausedSchedule(string schedule)
        {
            // Turns a Shenma schedule of running hours into the paused-hour format used for the
            // other media: day**fromHour**toHour entries joined by "##". A null or empty schedule
            // gives an empty string.
            StringBuilder result = new StringBuilder();
            Dictionary<int, List<int>> daysPaused = new Dictionary<int, List<int>>();
            int dayIndex = 1;
            int hourIndex = 0;
            // Every hour 0–23 of days 1–7 starts out as paused; each listed running range then
            // removes its hours, so days missing from the schedule stay fully paused.
            for (; dayIndex <= 7; dayIndex++)
            {
                daysPaused.Add(dayIndex, new List<int>());
                hourIndex = 0;
                for (; hourIndex < 24; hourIndex++)
                {
                    daysPaused[dayIndex].Add(hourIndex);
                }
            }
            if (!string.IsNullOrEmpty(schedule))
            {
                string[] timeSpits = schedule.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                foreach (string tempTime in timeSpits)
                {
                    string[] startTimeAndEndTimeStr = tempTime.Split("-".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                    // Each ';'-separated range has the form dayDigit+startHour '-'
                    // dayDigit+endHour, and the end hour is exclusive. For example, "109-118" is
                    // day 1, start 9, end 18, which removes hours 9 to 17 from day 1. The day is
                    // read only from the first half.
                    int startTime = Convert.ToInt32(startTimeAndEndTimeStr[0].Substring(1));
                    int endTime = Convert.ToInt32(startTimeAndEndTimeStr[1].Substring(1));
                    int dayIndex2 = Convert.ToInt32(startTimeAndEndTimeStr[0].Substring(0, 1));

                    // A day digit outside 1–7 has no entry here, so the indexer throws
                    // KeyNotFoundException out of this method.
                    List<int> tempPausedHours = daysPaused[dayIndex2];
                    for (hourIndex = startTime; hourIndex < endTime; hourIndex++)
                    {
                        tempPausedHours.Remove(hourIndex);
                    }
                }
            }
            else
            {
                // With no schedule at all, every day is dropped, so the loop below emits nothing
                // and the result is empty rather than all-week paused.
                daysPaused.Clear();
            }
            // The lists hold hours in ascending order. startTime and endTime are list indexes, not
            // hours, marking the current run of consecutive paused hours.
            foreach (int dayIndex3 in daysPaused.Keys)
            {
                dayIndex = dayIndex3;
                List<int> tempPausedHours = daysPaused[dayIndex];
                if (tempPausedHours.Count > 0)
                {
                    int count = tempPausedHours.Count;
                    int startTime = 0;
                    int endTime = 0;
                    // Worked example: day 1 with hours 9–17 removed leaves [0..8, 18..23]. Index 9
                    // holds 18, which is not 8+1, so "Monday**0**9" is written and a new run
                    // starts at index 9. After the loop, the final run is written as
                    // "Monday**18**24".
                    for (hourIndex = 1; hourIndex < count; hourIndex++)
                    {
                        if (tempPausedHours[hourIndex] == tempPausedHours[hourIndex - 1] + 1)
                        {
                            endTime = hourIndex;
                        }
                        else
                        {
                            string timeDes = string.Format("{0}**{1}**{2}", GetWeekDes(dayIndex.ToString()), tempPausedHours[startTime], tempPausedHours[endTime] + 1);
                            if (result.Length == 0)
                                result.Append(timeDes);
                            else
                                result.Append("##").Append(timeDes);
                            startTime = endTime = hourIndex;
                        }
                    }
                    // The run still open when the loop ends is written here, which also covers a
                    // day with a single paused hour, where the loop body never runs (for example,
                    // hour 5 gives 5**6).
                    string timeDes2 = string.Format("{0}**{1}**{2}", GetWeekDes(dayIndex.ToString()), tempPausedHours[startTime], tempPausedHours[endTime] + 1);
                    if (result.Length == 0)
                        result.Append(timeDes2);
                    else
                        result.Append("##").Append(timeDes2);
                }
            }
            return result.ToString();
        }

        private string GetRegions(int mediaId, object p)
        {
            // Turns the raw regionTarget value into comma-separated region names. Shenma values
            // pass through unchanged, and Baidu, Sogou and Qihu codes are looked up in
            // RegionConfig's code-keyed maps.
            string regions = null;
            try
            {
                if (p != null)
                {
                    string regionpara = p.ToString();
                    if (mediaId == (int)MEDIA_TYPE.Shenma)  //神马
                    {
                        regions = p.ToString();
                    }
                    else
                    {
                        // The split uses the single character '|' with empty parts removed, so
                        // "||"-separated codes come out one by one. An empty cell yields no codes
                        // and falls through to the default below.
                        string[] sius = regionpara.Split("||".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        if (sius != null && sius.Length > 0)
                        {
                            NorraTor.Common.Config.RegionConfig regionConfig = NorraTor.Common.Config.RegionConfig.GetInstance();
                            Dictionary<int, string> dicRegionMap = new Dictionary<int, string>();
                            // For any media other than these three, the map stays empty, so no
                            // code is translated and only the default step below can set a value.
                            if (mediaId == (int)MEDIA_TYPE.Baidu)//百度
                            {
                                dicRegionMap = regionConfig.BaiduRegionMap_codekey;
                            }
                            else if (mediaId == (int)MEDIA_TYPE.Sogou)//搜狗
                            {
                                dicRegionMap = regionConfig.SogouRegionMap_codekey;
                            }
                            else if (mediaId == (int)MEDIA_TYPE.Qihu)//360
                            {
                                dicRegionMap = regionConfig.QihooRegionMap_codekey;
                            }
                            foreach (string siu in sius)
                            {
                                // A code that is not an integer makes Convert.ToInt32 throw, which
                                // the catch below handles. Names found before the failing code
                                // stay in regions.
                                int regionLong = Convert.ToInt32(siu);
                                if (dicRegionMap.ContainsKey(regionLong))
                                {
                                    if (regions == null)
                                        regions = dicRegionMap[regionLong];
                                    else
                                        regions = regions + "," + dicRegionMap[regionLong];
                                }
                                else
                                {
                                    // An all-regions code replaces everything gathered so far with
                                    // the all-regions text. Mapped codes that come after it are
                                    // still appended behind it.
                                    if (regionLong == 9999999 && mediaId == (int)MEDIA_TYPE.Baidu)//百度全地域处理
                                    {
                                        regions = "全部地域";
                                    }
                                    else if (regionLong == 1 && mediaId == (int)MEDIA_TYPE.Sogou)//搜狗全地域
                                    {
                                        regions = "全部地域";
                                    }
                                    else if (regionLong == 0 && mediaId == (int)MEDIA_TYPE.Qihu)//360全地域
                                    {
                                        regions = "全部地域";
                                    }
                                }
                            }
                        }
                    }
                }
                // Only Baidu and Sogou get the "use the account's regions" text when nothing was
                // resolved; Qihu and other media return null. This step is skipped when an
                // exception was thrown.
                if (regions == null)//没数据
                {
                    if (mediaId == (int)MEDIA_TYPE.Baidu || mediaId == (int)MEDIA_TYPE.Sogou)
                    {
                        regions = "使用账户推广地域";
                    }
                }
            }
            catch (Exception ex)
            {
                // The raw value is logged before the exception so the failing input can be seen,
                // and the method still returns the partial result instead of throwing.
                if (p != null)
                    CLLog.Error(p.ToString());
                CLLog.Error(ex.Message, ex);
            }
            return regions;
        }

        /// <summary>
        /// 单元
        /// </summary>
        /// <param name="curAccname"></param>
        /// <param name="dtPlan"></param>
        private void setUnitData(string curAccname, DataTable dtPlan)
        {
            // Fills the shared dtunit field, using the plan table only to look up plan names.
            setUnitData(curAccname, dtPlan, dtunit);
        }
        /// <param name="dtPlan">用于对应单元对应的计划</param>
        private void setUnitData(string curAccname, DataTable dtPlan, DataTable dtUnit)
        {
            // Both tables are required. With either one null, dtUnit is left untouched.
            if (dtUnit == null || dtPlan == null)
            {
                return;
            }
            // Each unit row is joined to its plan through src1. Columns are added only when
            // missing, so repeated calls on the same table are harmless.
            Dictionary<string, NameValuePair> planDic = transDTPlan(dtPlan);

            if (!dtUnit.Columns.Contains("accName"))
            { dtUnit.Columns.Add("accName"); }
            if (!dtUnit.Columns.Contains("planName"))
            { dtUnit.Columns.Add("planName"); }
            if (!dtUnit.Columns.Contains("Ppause"))
            { dtUnit.Columns.Add("Ppause"); }

            string src1 = string.Empty;
            foreach (DataRow row in dtUnit.Rows)
            {
                row["accName"] = curAccname;
                src1 = row["src1"].ToString();  //取ID
                if (planDic.ContainsKey(src1))
                {
                    row["planName"] = planDic[src1].Name;//名称
                    row["Ppause"] = planDic[src1].Value; //状态
                }
                else
                {
                    // When the plan ID is not in the lookup, the raw src1 value stands in as the
                    // plan name and Ppause is left as it was.
                    row["planName"] = row["src1"];
                }
            }
            dtPlan = null;
            planDic = null;
        }

        /// <summary>
        /// 点击计划时设置单元
        /// </summary>
        /// <param name="curAccname"></param>
        /// <param name="planName"></param>
        private void setUnitData(string curAccname, string planName)
        {
            // Used when a single plan was clicked: every unit row gets the same given plan name
            // and no plan lookup is done, so no Ppause column is added here.
            if (dtunit == null)
            {
                return;
            }

            if (!dtunit.Columns.Contains("accName"))
            { dtunit.Columns.Add("accName"); }
            if (!dtunit.Columns.Contains("planName"))
            { dtunit.Columns.Add("planName"); }
            string src1 = string.Empty;
            foreach (DataRow row in dtunit.Rows)
            {
                row["accName"] = curAccname;
                row["planName"] = planName;
            }
        }

        /// <summary>
        /// 关键词
        /// </summary>
        /// <param name="curAccname"></param>
        /// <param name="dtPlan"></param>
        /// <param name="dtUnit"></param>
        private void setKeywordData(int mediaId, string curAccname, DataTable dtData, DataTable dtPlan, string planName, string pPause, DataTable dtUnit)
        {
            // Adds account, plan, unit, pause, match-type, price and tab display values to keyword
            // rows. Either plan source may be used: a plan table for lookups, or a single planName
            // and pPause with dtPlan null (see SetKwDt).
            if(dtData == null)
            {
                return;
            }
            Dictionary<string, NameValuePair> planDic = transDTPlan(dtPlan);
            Dictionary<string, NameValuePair> unitDic = transDTUnit(dtUnit);

            AddCol(dtData);

            if (!dtData.Columns.Contains("strPrice"))
            { dtData.Columns.Add("strPrice"); }

            string src1 = string.Empty;
            string src2 = string.Empty;
            string strCurPrice = string.Empty;
            double doublePrice = -1;
            // The account ID for this media and name selects the tab dictionary used to turn each
            // row's tab codes into names.
            int accId = AGAPICache.GetAccID(mediaId, curAccname);
            AGAccDBCommand accDbCommand = new AGAccDBCommand();
            Dictionary<int, string> tabsDic = accDbCommand.GetTabsDic(accId);
            foreach (DataRow row in dtData.Rows)
            {
                row["accName"] = curAccname;
                src1 = row["src1"].ToString();  //取Parent ID
                src2 = row["src2"].ToString();  //取unit1 ID

                SetKwDt(row, planDic, src1, planName, pPause);

                // The raw match type is replaced in place by the Chinese text from
                // MatchTypeService for this media, so this method must not run twice on the same
                // table.
                row["matchType"] = MatchTypeService.TransMatchType_CN(mediaId, row["matchType"].ToString().Trim());

                if (unitDic.ContainsKey(src2))
                {
                    row["unitName"] = unitDic[src2].Name;
                    row["Upause"] = unitDic[src2].Value;
                    strCurPrice = row["price"].ToString().Trim();
                    // A keyword with no own price inherits its unit's maxPrice, and strPrice shows
                    // it in angle brackets to mark it as inherited. For example, a maxPrice of 1.5
                    // gives price 1.5 and strPrice "<1.5>". If maxPrice does not parse, TryParse
                    // sets 0, giving "<0>".
                    if (string.IsNullOrEmpty(strCurPrice))
                    {
                        double.TryParse(unitDic[src2].AddtionalValue.ToString(), out doublePrice);
                        row["price"] = doublePrice;

                        row["strPrice"] = ("<" + doublePrice.ToString() + ">");
                    }
                    else
                    {
                        row["strPrice"] = strCurPrice;
                    }
                }
                else
                {
                    // For an unknown unit, the raw src2 value is used as the name, and Upause,
                    // price and strPrice are left as they were.
                    row["unitName"] = row["src2"];
                }

                // Empty tab cells become "", and others are converted to names through tabsDic.
                row["tabs"] = string.IsNullOrEmpty(row["tabs"].ToString()) ? "" : accDbCommand.GetTabsName(row["tabs"].ToString(), tabsDic);
            }
            dtPlan = null;
            dtUnit = null;
            planDic = null;
            unitDic = null;
        }

        /// <summary>
        /// 创意
        /// </summary>
        /// <param name="curAccname"></param>
        /// <param name="dtPlan"></param>
        /// <param name="dtUnit"></param>
        private void setIdeaData(string curAccname, DataTable dtData, DataTable dtPlan, string planName, string pPause, DataTable dtUnit, string unitName, string uPause)
        {
            // Same enrichment as setKeywordData for creatives, without match type, price or tabs.
            // Unit names may come either from a unit table or from a single unitName and uPause
            // (see SetIdeaDt).
            if (dtData == null)
            {
                return;
            }
            Dictionary<string, NameValuePair> planDic = transDTPlan(dtPlan);
            Dictionary<string, NameValuePair> unitDic = transDTUnit(dtUnit);

            AddCol(dtData);

            string src1 = string.Empty;
            string src2 = string.Empty;
            foreach (DataRow row in dtData.Rows)
            {
                row["accName"] = curAccname;
                src1 = row["src1"].ToString();
                src2 = row["src2"].ToString();

                SetKwDt(row, planDic, src1, planName, pPause);

                SetIdeaDt(row, unitDic, src2, unitName, uPause);
            }
            dtPlan = null;
            dtUnit = null;
            planDic = null;
            unitDic = null;
        }

        private void SetKwDt(DataRow row, Dictionary<string, NameValuePair> planDic, string src1, string planName, string pPause)
        {
            // The given name and pause are used only when the lookup is empty and both strings are
            // non-empty. This is the case when a caller passes a single plan with a null plan
            // table, because transDTPlan returns an empty dictionary for null. Otherwise the row
            // is looked up by src1, and the raw src1 value is used if not found.
            if (planDic != null && planDic.Count == 0 && !string.IsNullOrEmpty(planName) && !string.IsNullOrEmpty(pPause))
            {
                row["planName"] = planName;
                row["Ppause"] = pPause;
            }
            else
            {
                if (planDic.ContainsKey(src1))
                {
                    row["planName"] = planDic[src1].Name;
                    row["Ppause"] = planDic[src1].Value;
                }
                else
                {
                    row["planName"] = row["src1"];
                }
            }
        }

        private void SetIdeaDt(DataRow row, Dictionary<string, NameValuePair> unitDic, string src2, string unitName, string uPause)
        {
            // Mirror of SetKwDt for units: the given unitName and uPause apply only when the unit
            // lookup is empty and both are non-empty; otherwise lookup by src2, with the raw src2
            // value as the fallback name.
            if (unitDic != null && unitDic.Count == 0 && !string.IsNullOrEmpty(unitName) && !string.IsNullOrEmpty(uPause))
            {
                row["unitName"] = unitName;
                row["Upause"] = uPause;
            }
            else
            {
                if (unitDic.ContainsKey(src2))
                {
                    row["unitName"] = unitDic[src2].Name;
                    row["Upause"] = unitDic[src2].Value;
                }
                else
                {
                    row["unitName"] = row["src2"];
                }
            }
        }

        private void AddCol(DataTable dtData)
        {
            // Adds the five display columns shared by keyword and creative tables, each only if
            // missing, so calling it again on the same table adds nothing.
            if (!dtData.Columns.Contains("accName"))
            {
                dtData.Columns.Add("accName");
            }
            if (!dtData.Columns.Contains("planName"))
            {
                dtData.Columns.Add("planName");
            }
            if (!dtData.Columns.Contains("unitName"))
            {
                dtData.Columns.Add("unitName");
            }
            if (!dtData.Columns.Contains("Ppause"))
            {
                dtData.Columns.Add("Ppause");
            }
            if (!dtData.Columns.Contains("Upause"))
            {
                dtData.Columns.Add("Upause");
            }
        }

        /// <summary>
        /// 初始化默认账户
        /// </summary>
        /// <param name="curAccname"></param>
        private void initCmbAccid(int seId, string curAccname, string key)
        {
            // Replaces the chosen tab's account combo with a single item: the account name as text
            // and its cached account ID as value. A key other than the four listed changes
            // nothing.
            int accId = NorraTor.RENTETIX.AGAPICache.GetAccID(seId, curAccname);
            switch (key)
            {
                case "plan":
                    cmbplanAccid.Items.Clear();
                    cmbplanAccid.Items.Add(new ImageComboBoxItem(curAccname, accId, -1));
                    break;
                case "unit":
                    cmbUnitaccid.Items.Clear();
                    cmbUnitaccid.Items.Add(new ImageComboBoxItem(curAccname, accId, -1));
                    break;
                case "keyword":
                    cmbKwaccid.Items.Clear();
                    cmbKwaccid.Items.Add(new ImageComboBoxItem(curAccname, accId, -1));
                    break;
                case "creative":
                    cmbCreativeaccid.Items.Clear();
                    cmbCreativeaccid.Items.Add(new ImageComboBoxItem(curAccname, accId, -1));
                    break;
            }
        }

        /// <summary>
        /// 初始化计划名称
        /// </summary>
        private void initCmbDes1(DataTable dtPlan, string key)
        {
            // Fills the plan-name combo of the unit, keyword or creative tab with every plan,
            // showing des1 and storing the raw src1 value. Other keys change nothing.
            if (dtPlan == null)
            {
                return;
            }
            switch (key)
            {
                case "unit":
                    cmbUnitdes1.Items.Clear();
                    foreach (DataRow row in dtPlan.Rows)
                    {
                        cmbUnitdes1.Items.Add(new ImageComboBoxItem(row["des1"].ToString(), row["src1"], -1));
                    }
                    break;
                case "keyword":
                    cmbKwdes1.Items.Clear();
                    foreach (DataRow row in dtPlan.Rows)
                    {
                        cmbKwdes1.Items.Add(new ImageComboBoxItem(row["des1"].ToString(), row["src1"], -1));
                    }
                    break;
                case "creative":
                    cmbCreativedes1.Items.Clear();
                    foreach (DataRow row in dtPlan.Rows)
                    {
                        cmbCreativedes1.Items.Add(new ImageComboBoxItem(row["des1"].ToString(), row["src1"], -1));
                    }
                    break;
            }
            dtPlan = null;
        }

        private void initCmbDes1(string planID, string planName, string key)
        {
            long lnplanID = -1;
            // A plan ID that does not parse gives 0, not -1, because TryParse overwrites its out
            // value. Unlike the table overload, the stored value is a long.
            long.TryParse(planID, out lnplanID);
            switch (key)
            {
                case "unit":
                    cmbUnitdes1.Items.Clear();
                    cmbUnitdes1.Items.Add(new ImageComboBoxItem(planName, lnplanID, -1));
                    break;
                case "keyword":
                    cmbKwdes1.Items.Clear();
                    cmbKwdes1.Items.Add(new ImageComboBoxItem(planName, lnplanID, -1));
                    break;
                case "creative":
                    cmbCreativedes1.Items.Clear();
                    cmbCreativedes1.Items.Add(new ImageComboBoxItem(planName, lnplanID, -1));
                    break;
            }
        }

        /// <summary>
        /// 初始化单元名称
        /// </summary>
        private void initCmbDes2(DataTable dtUnit, string key)
        {
            // Fills the unit-name combo of the keyword or creative tab with every unit, showing
            // des2 and storing the raw src2 value. Other keys change nothing.
            if (dtUnit == null)
            {
                return;
            }
            switch (key)
            {
                case "keyword":
                    cmbKwdes2.Items.Clear();
                    foreach (DataRow row in dtUnit.Rows)
                    {
                        cmbKwdes2.Items.Add(new ImageComboBoxItem(row["des2"].ToString(), row["src2"], -1));
                    }
                    break;
                case "creative":
                    cmbCreativedes2.Items.Clear();
                    foreach (DataRow row in dtUnit.Rows)
                    {
                        cmbCreativedes2.Items.Add(new ImageComboBoxItem(row["des2"].ToString(), row["src2"], -1));
                    }
                    break;
            }
            dtUnit = null;
        }

        private void initCmbDes2(string unitID, string unitName, string key)
        {
            long lnunitID = -1;
            // As with plans, an unparsable unit ID gives 0, and the item holds a long value.
            long.TryParse(unitID, out lnunitID);
            switch (key)
            {
                case "keyword":
                    cmbKwdes2.Items.Clear();
                    cmbKwdes2.Items.Add(new ImageComboBoxItem(unitName, lnunitID, -1));
                    break;
                case "creative":
                    cmbCreativedes2.Items.Clear();
                    cmbCreativedes2.Items.Add(new ImageComboBoxItem(unitName, lnunitID, -1));
                    break;
            }
        }
        #endregion


        #region 跳转默认显示 计划 菜单
        private void newStopwatch()
        {
            // Replaces watch with a newly started stopwatch. The loaders below stop it and print
            // Elapsed, so each refresh must call this before any loader runs.
            watch = new Stopwatch();
            watch.Start();
        }

        private void IsExistNegative(int mediaId, string accName, string grain)
        {
            // The grain is compared without regard to case. "plan" switches the plan grid's two
            // negative-word columns, and any other value switches the unit grid's, according to
            // whether the media supports negative words at that level. It touches grid columns, so
            // callers run it through Invoke.
            if (grain.ToLower() == "plan")
            {
                if (!NorraTor.Common.Function.IsPlanNegativeExist(mediaId))
                {
                    gridViewPlan.Columns["negativeWords"].Visible = false;
                    gridViewPlan.Columns["exactNegativeWords"].Visible = false;
                }
                else
                {
                    gridViewPlan.Columns["negativeWords"].Visible = true;
                    gridViewPlan.Columns["exactNegativeWords"].Visible = true;
                }
            }
            else
            {
                if (!NorraTor.Common.Function.IsUnitNegativeExist(mediaId))
                {
                    gridViewUnit.Columns["negativeWords"].Visible = false;
                    gridViewUnit.Columns["exactNegativeWords"].Visible = false;
                }
                else
                {
                    gridViewUnit.Columns["negativeWords"].Visible = true;
                    gridViewUnit.Columns["exactNegativeWords"].Visible = true;
                }
            }
        }

        private void planDictionaryToDataTable(int mediaId, string curAccname)
        {
            try
            {
                // Loads all plans of the account into dtplan, fills its region and schedule
                // columns, and queues the grid binding. A null result binds nothing new and
                // reports a count of 0.
                dtplan = null;
                dtplan = AccTreeData.DBToPlanByAccount(mediaId, curAccname);
                setPlanData(mediaId, curAccname);
                this.Invoke(new Action<int, string, string>(IsExistNegative), mediaId, curAccname, "plan");
                bindPlanData();
                //计时
                watch.Stop();
                string timeSpan = watch.Elapsed.ToString();
                int count = 0;
                if (dtplan != null)
                {
                    count = dtplan.Rows.Count;
                }

                // This call runs on the UI thread through Invoke.
                this.Invoke(new Action<int, string, string>(IsExistNegative), mediaId, curAccname, "plan");
                this.Invoke(new Action<string>(setProgressMsg), "共获取数据" + count + "条   用时：" + timeSpan + "s");
            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed, so the grid keeps whatever was bound before
                // and no count message is shown.
                CLLog.Error("获取计划method(planDictionaryToDataTable)报错！", ex);
            }
        }

        private void allUnitDictionaryToDataTable(int mediaId, string curAccname)
        {
            try
            {
                // Loads every unit of the account. A separate ID-and-name plan table is fetched
                // only to fill each unit's plan name and plan pause.
                dtunit = null;
                DataTable dtPlan = AccTreeData.DBToPlanIDAndName(mediaId, curAccname);
                dtunit = AccTreeData.DBToUnitByAccount(mediaId, curAccname);
                this.Invoke(new Action<int, string, string>(IsExistNegative), mediaId, curAccname, "unit");
                setUnitData(curAccname, dtPlan);
                bindUnitData();
                //计时
                watch.Stop();
                string timeSpan = watch.Elapsed.ToString();
                int count = 0;
                if (dtunit != null)
                {
                    count = dtunit.Rows.Count;
                }
                this.Invoke(new Action<string>(setProgressMsg), "共获取数据" + count + "条   用时：" + timeSpan + "s");
            }
            catch (Exception ex)
            {
                CLLog.Error("获取单元method(allUnitDictionaryToDataTable)报错！", ex);
            }
        }

        /// <summary>
        /// 一个计划获取其单元数据
        /// </summary>
        private void unitDictionaryToDataTable(int mediaId, string curAccname, string planID, string planName)
        {
            // Loads the units of one plan and stamps them with the given plan name. There is no
            // try/catch here, so errors from the data layer reach the caller.
            dtunit = null;
            dtunit = AccTreeData.DBToUnitByPlan(mediaId, curAccname, planID);
            this.Invoke(new Action<int, string, string>(IsExistNegative), mediaId, curAccname, "unit");
            setUnitData(curAccname, planName);
            bindUnitData();
            //计时
            watch.Stop();
            string timeSpan = watch.Elapsed.ToString();
            int count = 0;
            if (dtunit != null)
            {
                count = dtunit.Rows.Count;
            }
            this.Invoke(new Action<string>(setProgressMsg), "共获取数据" + count + "条   用时：" + timeSpan + "s");
        }

        private void allKWDictionaryToDataTableByAccount(int mediaId, string curAccname)
        {
            try
            {
                // Loads the account's keywords, counting them first so an oversized result can be
                // handled.
                this.dtkw = null;
                DataTable dtPlan = AccTreeData.DBToPlanIDAndName(mediaId, curAccname);
                DataTable dtUnit = AccTreeData.DBToUnitIDAndNameByAccount(mediaId, curAccname);
                string condition = string.Empty;
                // When the review box is unchecked, only rows with temp=0 are queried.
                if (!reviewCheck.Checked)
                {
                    condition = "temp=0";
                }
                int count = AccTreeData.GetKeywordCountByCondition(mediaId, curAccname, condition);
                if (AccTreeData.IsOverRecord(count))
                {
                    // Over the record limit, an ID>0 clause is added to the same condition before
                    // querying, and a notice is shown. For example, with the review box unchecked
                    // the condition becomes "temp=0 AND ID>0 ".
                    if (string.IsNullOrEmpty(condition))
                    {
                        condition = " ID>0 ";
                    }
                    else
                    {
                        condition += " AND ID>0 ";
                    }
                    dtkw = AccTreeData.DBToKeywordDataByCondition(mediaId, curAccname, condition);
                    ShowMessage();
                }
                else
                {
                    dtkw = AccTreeData.DBToKeywordDataByCondition(mediaId, curAccname, condition);
                }
                // No single plan or unit name is passed, so names always come from the plan and
                // unit lookups or fall back to the raw IDs.
                setKeywordData(mediaId, curAccname, dtkw, dtPlan, null, null, dtUnit);
                bindKeywordData();
                dtPlan = null;
                dtUnit = null;
                watch.Stop();
                string timeSpan = watch.Elapsed.ToString();
                int count1 = 0;
                if (dtkw != null)
                {
                    count1 = dtkw.Rows.Count;
                }
                this.Invoke(new Action<string>(setProgressMsg), "共获取数据" + count1 + "条   用时：" + timeSpan + "s");
            }
            catch (Exception ex)
            {
                CLLog.Error("获取关键词method(allKWDictionaryToDataTableByAccount)报错！", ex);
            }
        }

        /// <summary>
        /// 将显示数量修改提示信息
        /// </summary>
        private void ShowMessage()
        {
            // Invoke, not BeginInvoke, makes the loading thread wait until the notice call has
            // returned on the UI thread before it goes on to enrich and bind the keywords.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(ShowMessage));
            }
            else
            {
                string msg = "您选择的关键词过多，本次只显示前10000条。\r\n您可将数据导出到本地文件中进行查看、分析。";
                InfoBox.Show(msg,"提示");
            }
        }

        private void allAccountInfoToDataTable(int mediaId, string curAccname)
        {
            try
            {
                // Loads the account information rows and rebinds the account grid through
                // BindAccountData, then reports the row count and elapsed time like the other
                // loaders.
                this.dtAccount = null;
                dtAccount = AccTreeData.DBToAccountInfo(mediaId, curAccname);
                
                BindAccountData();
                watch.Stop();
                string timeSpan = watch.Elapsed.ToString();
                int count1 = 0;
                if (dtAccount != null)
                {
                    count1 = dtAccount.Rows.Count;
                }
                this.Invoke(new Action<string>(setProgressMsg), "共获取数据" + count1 + "条   用时：" + timeSpan + "s");
            }
            catch (Exception ex)
            {
                CLLog.Error("获取计划method(planDictionaryToDataTable)报错！", ex);
            }
        }
        #endregion
    }
}
