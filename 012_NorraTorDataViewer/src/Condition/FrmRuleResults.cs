/*
 * Shows a preview grid of keyword rows with their rule conditions and planned bid and pause
 * changes, then either pushes those changes to the ad API or exports them to an Excel sheet. The
 * caller fills AllData and AllConditionCol before the form loads. On load, initGrid builds four
 * column bands in the order base info, conditions, operations and results, and binds dtData.
 * Execution runs excuteKW on a background thread, which marshals every grid, button, progress and
 * dtData write back through Invoke. Export runs exportData on its own STA thread. Both use the
 * shared workthread field, which FormClosing aborts.
 */
using NorraTor.Common;
using NorraTor.Controls;
using NorraTor.Function;
using SEAPICommons.common;
using SpreadsheetGear;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using NorraTor.RENTETIX;

namespace NorraTor.DataViewer.Condition
{
    /// <summary>
    /// Every column it adds is read-only, cannot be sorted, moved or hidden, so the grid is a fixed
    /// preview whose only user actions are the three buttons.
    /// </summary>
    public class FrmRuleResults : FrmBase
    {
        #region 全局变量
        /// <summary>
        /// Reassigned from AGAPICache for each row while batching and again for each account before
        /// sending; a null result makes that row or account be skipped.
        /// </summary>
        private NorraTor.RENTETIX.AGAPI renteTix = null;
        private DataTable dtData = null;        //词的列表
        /// <summary>
        /// Filled by rebuiltListDataTable during export and handed to CLFunction.CopyFromDataTable.
        /// </summary>
        private List<DataTable> _dtAllList = null;  //数据拆分列表
        private List<string> itemScopes = null;     //前部分范围列表--表头键
        private List<string> itemScopesCN = null;     //前部分范围列表--表头显示
        private List<string> itemOprs = null;     //后部分表头键
        private List<string> itemOprsCN = null;     //后部分表头显示
        /// <summary>
        /// Column names of the threshold settings, in display order; addConditionCols iterates it
        /// without a null check, so it must be set before the form loads.
        /// </summary>
        private List<string> allConditionCol = null;     //所有阈值设置

        /// <summary>
        /// 【导出】是单独的线程
        /// </summary>
        private Thread workthread;
        #endregion

        #region 构造函数
        public FrmRuleResults()
        {
            InitializeComponent();

            //设置列标题过滤器
            NorraTor.DataViewer.DataViewer.CustomFilterSetting.SetGridViewColumnFilter(bandedGridView);
        }
        #endregion

        #region 页面事件
        /// <summary>
        /// initGrid must run before the DataSource is set so the bands and columns already exist
        /// when binding; the record navigator is turned on only when there is at least one row.
        /// </summary>
        private void FrmRuleResults_Load(object sender, EventArgs e)
        {
            initGrid();
            if (dtData != null && dtData.Rows.Count > 0)
            {
                grid.UseEmbeddedNavigator = true;
            }
            grid.DataSource = dtData;
            setCellBackColor();
        }

        /// <summary>
        /// 所有需要的数据
        /// </summary>
        public DataTable AllData
        {
            get { return dtData; }
            set { dtData = value; }
        }

        public List<string> AllConditionCol
        {
            get { return allConditionCol; }
            set { allConditionCol = value; }
        }

        /// <summary>
        /// 初始化列表
        /// </summary>
        private void initGrid()
        {
            initItemScopes();
            initItemOprs();
            bandedGridView.OptionsView.ColumnAutoWidth = false;
            //清空列设置
            bandedGridView.Columns.Clear();
            //清空分类
            bandedGridView.Bands.Clear();

            // The rkey column is created hidden and is not placed in any band, so it stays bound
            // but never shows.
            addGridCol("rkey", "rKey", false);
            addScopeCols();
            addConditionCols();
            addOprCols();
            addOprResultCols();
        }

        /// <summary>
        /// 添加列--范围
        /// </summary>
        private void addScopeCols()
        {
            GridBand band = bandedGridView.Bands.Add();
            band.Name = "scopes";
            band.Caption = "基础信息";
            band.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            band.OptionsBand.AllowMove = false;
            for (int i = 0; i < itemScopes.Count; i++)
            {
                BandedGridColumn col = addGridCol(itemScopes[i], itemScopesCN[i],true);
                band.Columns.Add(col);
            }
        }

        /// <summary>
        /// /添加列--条件
        /// </summary>
        private void addConditionCols()
        {
            GridBand band = bandedGridView.Bands.Add();
            band.Name = "conditionCols";
            band.Caption = "设置条件";
            band.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            band.OptionsBand.AllowMove = false;
            for (int i = 0; i < allConditionCol.Count; i++)
            {
                BandedGridColumn col = addGridCol(allConditionCol[i], allConditionCol[i],true);
                band.Columns.Add(col);
            }
        }

        /// <summary>
        /// 添加列--操作
        /// </summary>
        private void addOprCols()
        {
            GridBand band = bandedGridView.Bands.Add();
            band.Name = "oprs";
            band.Caption = "执行操作";
            band.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            band.OptionsBand.AllowMove = false;
            for (int i = 0; i < itemOprs.Count; i++)
            {
                BandedGridColumn col = addGridCol(itemOprs[i], itemOprsCN[i],true);
                band.Columns.Add(col);
            }
        }

        /// <summary>
        /// 添加列--操作后
        /// </summary>
        private void addOprResultCols()
        {
            GridBand band = bandedGridView.Bands.Add();
            band.Name = "oprRet";
            band.Caption = "操作结果";
            band.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            band.OptionsBand.AllowMove = false;
            // oprResult and errorInfo are not in dtData at load time; excuteKW adds them as
            // columns, so these grid columns fill in only after execution.
            BandedGridColumn col = addGridCol("oprResult", "操作结果",true);
            band.Columns.Add(col);
            BandedGridColumn col2 = addGridCol("errorInfo", "详细信息",true);
            band.Columns.Add(col2);
            // The result band stays hidden until btnOK_ControlSelected makes it visible at the
            // start of execution.
            band.Visible = false;
        }

        /// <summary>
        /// 添加【特定】列到bandgridview
        /// </summary>
        /// <param name="key">值</param>
        /// <param name="caption">中文名称</param>
        /// <param name="isVisible">是否可见</param>
        /// <returns></returns>
        private BandedGridColumn addGridCol(string key, string caption,bool isVisible)
        {
            BandedGridColumn col = bandedGridView.Columns.Add();

            col.Caption = caption;
            col.FieldName = key;
            col.OptionsColumn.AllowMove = false;
            col.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            col.OptionsColumn.AllowEdit = false;
            col.OptionsColumn.AllowShowHide = false;
            col.Visible = isVisible;
            col.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            col.DisplayFormat.FormatType = FormatType.Custom;
            // Applied to every column, so numeric values render as percentages (0.125 shows as
            // 12.50%), while text cells stay unchanged.
            col.DisplayFormat.FormatString = "0.00%";
            return col;
        }

        /// <summary>
        /// Index i of itemScopes pairs with index i of itemScopesCN, so the two lists must stay the
        /// same length and order; exportData also uses itemScopes.Count as the width of the first
        /// merged header.
        /// </summary>
        private void initItemScopes()
        {
            itemScopes = new List<string>();
            itemScopes.Add("accName");
            itemScopes.Add("plan");
            itemScopes.Add("unit");
            itemScopes.Add("keyword");
            itemScopes.Add("matchType");

            itemScopesCN = new List<string>();
            itemScopesCN.Add("账户");
            itemScopesCN.Add("计划");
            itemScopesCN.Add("单元");
            itemScopesCN.Add("关键词");
            itemScopesCN.Add("匹配方式");
        }

        /// <summary>
        /// Same pairing rule as the scope lists; itemOprs.Count sets the width of the operations
        /// header in the export, and saveDataToDataTable renames these four columns, so they must
        /// exist in dtData.
        /// </summary>
        private void initItemOprs()
        {
            itemOprs = new List<string>();
            itemOprs.Add("obid");       //原始出价
            itemOprs.Add("curbid");     //调整后基础出价
            itemOprs.Add("opause");     //原始状态
            itemOprs.Add("curpause");     //调整后状态

            itemOprsCN = new List<string>();
            itemOprsCN.Add("原始出价");
            itemOprsCN.Add("调整后出价");
            itemOprsCN.Add("原始状态");
            itemOprsCN.Add("调整后状态");
        }


        /// <summary>
        /// 放弃，不给干了
        /// </summary>
        private void setCellBackColor()
        {
        }

        /// <summary>
        /// 执行操作
        /// </summary>
        /// <param name="sender"></param>
        private void btnOK_ControlSelected(object sender)
        {
            // With no rows there is nothing to send, so no thread starts and the result band stays
            // hidden.
            if (dtData == null || dtData.Rows.Count == 0) return;
            bandedGridView.Bands["oprRet"].Visible = true;
            // The progress range is 0 to the row count, which matches excuteKW, where each round
            // handles one row and reports its round index.
            progressBar.Init("开始执行", "开始执行", 0, 0, dtData.Rows.Count);
            progressBar.Visible = true;

            // Runs as a background thread so it does not keep the process alive after the window
            // closes.
            workthread = new Thread(excuteKW);
            workthread.IsBackground = true;//子线程创建为后台模式
            workthread.Start();
        }

        /// <summary>
        /// 关闭窗体
        /// </summary>
        /// <param name="sender"></param>
        private void btnCancel_ControlSelected(object sender)
        {
            this.Close();
        }

        private void grid_Scroll(object sender, EventArgs e)
        {
            setCellBackColor();
        }

        /// <summary>
        /// 按最大行数拆分数据表
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="maxCount"></param>
        private void rebuiltListDataTable(System.Data.DataTable dt, int maxCount)
        {
            // Splits dt into chunks of at most maxCount rows: with 5 rows and maxCount 2 the list
            // gets tables of 2, 2 and 1 rows; t is reused, so each chunk is stored as a Copy
            // before t is cleared.
            _dtAllList = new List<DataTable>();
            DataTable t = dt.Clone();
            int index = 0;
            foreach (DataRow row in dt.Rows)
            {
                t.ImportRow(row);
                index++;
                if (index == maxCount)
                {
                    _dtAllList.Add(t.Copy());
                    t.Clear();
                    index = 0;
                }
            }
            // Adds the last partial chunk; if the row count is an exact multiple of maxCount, t is
            // already empty and nothing extra is added.
            if (t.Rows.Count > 0)
            {
                _dtAllList.Add(t.Copy());
                t.Clear();
            }
        }

        /// <summary>
        /// 导出数据
        /// </summary>
        private void exportData()
        {
            // Created on the export thread, which btnExport_ControlSelected marks STA because this
            // is a Windows Forms component.
            SpreadsheetGear.Windows.Forms.WorkbookView workbookView = new SpreadsheetGear.Windows.Forms.WorkbookView();

            // The SpreadsheetGear workbook set lock is held for all sheet edits and released
            // before the save call.
            workbookView.GetLock();
            IWorksheet activeWorksheet = workbookView.ActiveWorksheet;

            DataTable dt = saveDataToDataTable();

            if (dt != null)
            {
                this.rebuiltListDataTable(dt, Const.MaxCount);
                CLFunction.CopyFromDataTable(activeWorksheet, _dtAllList, Const.MaxCount, false);
            }

            activeWorksheet.Name = "关键词";

            // Pushes the copied content down one row, so row 0 is free for the merged group
            // captions above the column headers.
            activeWorksheet.Cells[0, 0].EntireRow.Insert();

            //识别3种数据的标记范围
            int scopesIndex = itemScopes.Count;
            int oprsIndex = itemOprs.Count;
            int totalCol = dt.Columns.Count;

            activeWorksheet.Cells[0, 0, 0, scopesIndex - 1].Merge();
            activeWorksheet.Cells[0, 0].Value = "基础信息";

            // The group widths assume the exported columns are ordered scopes, then conditions,
            // then operations: with 5 scopes, 4 operations and 12 columns, conditions get 3 and
            // the merges cover columns 0–4, 5–7 and 8–11.
            int conditionCount = totalCol - scopesIndex - oprsIndex;
            activeWorksheet.Cells[0, scopesIndex, 0, scopesIndex + conditionCount - 1].Merge();
            activeWorksheet.Cells[0, scopesIndex].Value = "设置条件";

            activeWorksheet.Cells[0, scopesIndex + conditionCount, 0, scopesIndex + conditionCount + oprsIndex - 1].Merge();
            activeWorksheet.Cells[0, scopesIndex + conditionCount].Value = "执行操作";

            // Centers the first two rows, the group caption row and the row under it.
            activeWorksheet.Cells[0, 0, 1, totalCol - 1].HorizontalAlignment = HAlign.Center;
            activeWorksheet.Cells[0, 0, 1, totalCol - 1].VerticalAlignment = VAlign.Center;
            activeWorksheet.UsedRange.Columns.AutoFit();
            activeWorksheet.UsedRange.Borders.LineStyle = LineStyle.Continuous;

            workbookView.ReleaseLock();

            CLFunction.SaveAsExcel(workbookView);
        }

        private void btnExport_ControlSelected(object sender)
        {
            workthread = new Thread(exportData);
            workthread.IsBackground = true;
            workthread.SetApartmentState(ApartmentState.STA);
            workthread.Start();
        }

        private DataTable saveDataToDataTable()
        {
            DataTable d = new DataTable();
            if (dtData != null)
            {
                // Works on a copy so that removing and renaming columns for export leaves the
                // grid's bound table untouched.
                d = dtData.Copy();
                //字段修改
                d.Columns.Remove("rkey");
                d.Columns["accName"].ColumnName = "账户";
                d.Columns["plan"].ColumnName = "计划";
                d.Columns["unit"].ColumnName = "单元";
                d.Columns["keyword"].ColumnName = "关键词";
                d.Columns["matchType"].ColumnName = "匹配方式";

                //添加tip时候 提示列名7列太多
                List<string> hideTipName = new List<string>();
                // Starts at 5 because after rkey is removed the first five columns are the renamed
                // scope columns; from there, columns ending in _tip are dropped, scope and
                // operation columns are kept, and any other column is dropped unless it is listed
                // in allConditionCol (for example, cpc_tip is dropped and cpc is kept when
                // allConditionCol contains it).
                for (int i = 5; i < d.Columns.Count; i++)
                {
                    string strCol = d.Columns[i].ColumnName;
                    if (strCol.ToLower().EndsWith("_tip"))
                    {
                        hideTipName.Add(strCol);
                        continue;
                    }

                    if (itemScopes != null && itemScopes.Contains(strCol)) continue;
                    if (itemOprs != null && itemOprs.Contains(strCol)) continue;

                    // When allConditionCol is null, every non-tip column is kept.
                    if (allConditionCol != null)
                    {
                        if (!allConditionCol.Contains(strCol))
                        {
                            hideTipName.Add(strCol);
                        }
                    }
                }

                //移除
                for (int i = 0; i < hideTipName.Count; i++)
                {
                    d.Columns.Remove(hideTipName[i]);
                }

                // The operation columns are renamed only now because the scan above compares
                // against the English names in itemOprs.
                d.Columns["obid"].ColumnName = "原始出价";
                d.Columns["curbid"].ColumnName = "调整后出价";
                d.Columns["opause"].ColumnName = "原始状态";
                d.Columns["curpause"].ColumnName = "调整后状态";

            }

            return d;
        }

        private delegate void ExcuteKWDelegate();
        /// <summary>
        /// 执行关键词
        /// </summary>
        private void excuteKW()
        {
            // Runs on a background thread. The grid, buttons, progress bar and dtData writes are
            // done on the UI thread through Invoke.
            this.Invoke((MethodInvoker)delegate
            {
            btnExport.Enabled = btnOK.Enabled = btnCancel.Enabled = grid.Enabled = false;
            // Both result columns are rebuilt on every run, so outcomes from an earlier run are
            // cleared before the new one starts.
            if (dtData.Columns.Contains("oprResult"))
            {
                dtData.Columns.Remove("oprResult");
            }
            if (dtData.Columns.Contains("errorInfo"))
            {
                dtData.Columns.Remove("errorInfo");
            }
            dtData.Columns.Add("oprResult");
            dtData.Columns.Add("errorInfo");
            });


            // Read after the synchronous Invoke above, so the column changes are already applied.
            int iCountAll = dtData.Rows.Count;
            #region 提交数据
            SEAPICommons.common.SEKeyword kw;
            int tryCount; //重试次数
            String ErrorsMsg = string.Empty;

            int iCountSingle = 1; //每次1条
            // Ceiling division: 7 rows with a batch size of 1 give 7 rounds, and with a batch size
            // of 3 they would give 3 rounds, the last one holding a single row.
            int iRoll = iCountAll / iCountSingle + (iCountAll % iCountSingle == 0 ? 0 : 1);

            int mediaId;
            int accId;
            string medianame;
            string accname;
            string planname;
            string unitname;
            string kwname;
            string keywordmatch;

            Dictionary<int, SEKeywordCollection> kwDic;


            tryCount = 0;
            ErrorsMsg = string.Empty;
            for (int i = 0; i < iRoll; i++)//循环调用
            {
                this.Invoke((MethodInvoker)delegate { progressBar.SetProgressBarValue(i); });
                tryCount = 0;
                ErrorsMsg = string.Empty;

                int iStarIndex = iCountSingle * i;
                // Clamped to iCountAll so the last batch never reads past the final row.
                int iEndIndex = System.Math.Min((iCountSingle * (i + 1)), iCountAll);
                while (tryCount < 5)//重试5次
                {
                    try
                    {
                        // Rebuilt on each attempt and keyed by account id, so each account gets
                        // one UpdateKeyword call per attempt.
                        kwDic = new Dictionary<int, SEKeywordCollection>();
                        try
                        {
                            for (int j = iStarIndex; j < iEndIndex; j++)
                            {
                                medianame = dtData.Rows[j]["medianame"].ToString();
                                // The account name is lower-cased and trimmed before the id
                                // lookup, and that normalized form is also used for the API
                                // lookup.
                                accname = dtData.Rows[j]["accname"].ToString().ToLower().Trim();
                                mediaId = NorraTor.Common.Function.GetMediaId(medianame);
                                accId = AGAPICache.GetAccID(mediaId, accname);
                                planname = dtData.Rows[j]["plan"].ToString();
                                unitname = dtData.Rows[j]["unit"].ToString();
                                kwname = dtData.Rows[j]["keyword"].ToString();
                                keywordmatch = dtData.Rows[j]["matchType"].ToString();
                                string msg = string.Format("正在更新关键词{0}", kwname);
                                this.Invoke((MethodInvoker)delegate { progressBar.SetProgressBarMsg(msg); });

                                renteTix = AGAPICache.GetAPIPro(mediaId, accname);
                                // If there is no API handle for the account, the row is never
                                // queued, so its result cells stay empty.
                                if (renteTix == null)
                                {
                                    continue;
                                }
                                if (!kwDic.ContainsKey(accId))
                                {
                                    kwDic.Add(accId, new SEKeywordCollection());
                                }

                                // KeywordLine holds the dtData row index, which setResult reads
                                // back from each failure to mark the right row.
                                kw = new SEKeyword();
                                //出价
                                if (!dtData.Rows[j]["curbid"].Equals(DBNull.Value))
                                {
                                    double doubleBid;
                                    // If the bid text does not parse, PriceSpecified stays unset,
                                    // so only the name, match and pause fields are sent for the
                                    // bid part.
                                    if (double.TryParse(dtData.Rows[j]["curbid"].ToString(), out doubleBid))
                                    {
                                        kw.Price = doubleBid;
                                        kw.PriceSpecified = true;
                                    }
                                }
                                if (!dtData.Rows[j]["curpause"].Equals(DBNull.Value))
                                {
                                    // Only the exact text 启用 maps to Pause = false; any other
                                    // non-null value, including an empty string, pauses the
                                    // keyword.
                                    bool bolPause = dtData.Rows[j]["curpause"].ToString().Trim() == "启用" ? false : true;
                                    kw.Pause = bolPause;
                                    kw.PauseStatus = 1;
                                }
                                kw.Keyword = kwname;
                                kw.PlanName = planname;
                                kw.UnitName = unitname;
                                kw.MatchType = keywordmatch;
                                //关键词列表的行数
                                kw.KeywordLine = j;
                                kwDic[accId].Add(kw);


                            }

                        }
                        catch (Exception ex)
                        {
                            // Errors while building the batch are only logged and not retried;
                            // whatever was queued before the error is still sent below.
                            CLLog.Error("更新关键词.预处理数据时发生错误！", ex);

                        }
                        // 为了防止有未显示的数据发送了更新请求但添加状态仍然为显示
                        System.Threading.Thread.Sleep(400);

                        if (kwDic.Count > 0)
                        {
                            foreach (int id in kwDic.Keys)
                            {
                                accId = id;
                                // The media id and account name are resolved again from the
                                // account id, because the loop variables still hold the values of
                                // the last row read.
                                mediaId = AGAPICache.GetMediaIDByAccid(accId);
                                accname = AGAPICache.GetAccName(accId);

                                renteTix = AGAPICache.GetAPIPro(mediaId, accname);
                                if (renteTix == null)
                                {
                                    continue;
                                }
                                SEKeyword[] kwd = kwDic[accId].ToArray();
                                if (kwd != null && kwd.Length > 0)
                                {
                                    // The call is synchronous on this thread, and setResult then
                                    // runs on the UI thread to write the outcome into dtData.
                                    OperResult oresult = renteTix.clService.UpdateKeyword(kwd);
                                    //更新状态返回
                                    this.Invoke((MethodInvoker)delegate { setResult(oresult, iStarIndex, iEndIndex); });
                                }

                            }
                        }
                    }

                    catch (Exception ex)
                    {
                        CLLog.Error("规则优化.更新关键词时发生错误!", ex);
                        // Only exceptions from the send stage or from lookups outside the inner
                        // try count as attempts; after 5, the batch is abandoned with no result
                        // written.
                        tryCount++;
                        if (tryCount == 5)
                        {
                            break;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    // Reached after a pass without an exception, so the batch is not sent again.
                    break;
                }

            }
            this.Invoke((MethodInvoker)delegate
            {
            grid.Enabled = btnExport.Enabled = btnOK.Enabled = btnCancel.Enabled = true;
            // Controls are re-enabled, but execute is turned off again, so the same changes cannot
            // be sent twice from this window.
            btnOK.Enabled = false;
            btnCancel.MainText = "确定";
            progressBar.Visible = false;
            });
            #endregion
        }

        /// <summary>
        /// 更改结果
        /// </summary>
        /// <param name="oresult"></param>
        /// <param name="iStartRow"></param>
        /// <param name="iEndRow"></param>
        private void setResult(OperResult oresult, int iStartRow, int iEndRow)
        {
            // Failures are marked first, then every other row in the batch range is marked
            // successful, so a row listed as failed keeps its failure.
            int rowIndex = -1;
            foreach (SEAPICommons.common.Entity.OperFailure failure in oresult.FailureCollection)
            {
                rowIndex = (failure.FailureObj as SEKeyword).KeywordLine;
                dtData.Rows[rowIndex]["oprResult"] = "失败";
                // Each failure message is appended with a space, so several failures for one row
                // are joined in errorInfo.
                dtData.Rows[rowIndex]["errorInfo"] = dtData.Rows[rowIndex]["errorInfo"].ToString() + " " + failure.FailureMessage;
            }
            for (int i = iStartRow; i < iEndRow; i++)
            {
                if (dtData.Rows[i]["oprResult"].ToString() != "失败")
                {
                    dtData.Rows[i]["oprResult"] = "成功";
                    dtData.Rows[i]["errorInfo"] = string.Empty;
                }
            }
            //递交数据
            List<string[]> lstData = new List<string[]>();
            // Builds 16 slots per row: scope fields in 0–4, the new bid in 5, the new pause status
            // in 7, result and message in 14–15, and blanks everywhere else.
            for (int i = iStartRow; i < iEndRow; i++)
            {
                string[] rowData = new string[16];
                rowData[0] = dtData.Rows[i]["accName"].ToString();
                rowData[1] = dtData.Rows[i]["plan"].ToString();
                rowData[2] = dtData.Rows[i]["unit"].ToString();
                rowData[3] = dtData.Rows[i]["keyWord"].ToString();
                rowData[4] = dtData.Rows[i]["matchType"].ToString();
                rowData[5] = dtData.Rows[i]["curbid"].ToString();
                rowData[6] = "";
                rowData[7] = dtData.Rows[i]["curpause"].ToString();
                for (int j = 8; j < 14; j++)
                {
                    rowData[j] = "";
                }
                rowData[14] = dtData.Rows[i]["oprResult"].ToString();
                rowData[15] = dtData.Rows[i]["errorInfo"].ToString();
                lstData.Add(rowData);
            }
        }

        /// <summary>
        /// 判断是否为空
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool IsNullOrEmptyOrSuccessRow(string[] data)
        {
            // Returns true for null, a zero-length array, or an array whose elements are all null
            // or empty; any non-empty element returns false.
            if (data == null || data.Length == 0) return true;
            for (int i = 0; i < data.Length; i++)
            {
                if (!string.IsNullOrEmpty(data[i]))
                {
                    return false;
                }
            }
            return true;
        }

        private void FrmRuleResults_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Whichever thread was started last, execution or export, is aborted when the window
            // closes.
            if (workthread != null)
            {
                workthread.Abort();
            }
        }

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer components when disposing is true, then hands off to the base
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRuleResults));
            this.btnCancel = new NorraTor.Controls.ImgButton();
            this.btnOK = new NorraTor.Controls.ImgButton();
            this.btnExport = new NorraTor.Controls.ImgButton();
            this.progressBar = new NorraTor.Controls.ProgressBar();
            this.grid = new DevExpress.XtraGrid.GridControl();
            this.bandedGridView = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BodyImage")));
            this.btnCancel.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnCancel.BodyImage_Move")));
            this.btnCancel.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnCancel.BodyImage_Selected")));
            this.btnCancel.ControlSize = new System.Drawing.Size(87, 26);
            this.btnCancel.LeftImage = null;
            this.btnCancel.LeftImage_Move = null;
            this.btnCancel.LeftImage_Selected = null;
            this.btnCancel.Location = new System.Drawing.Point(835, 495);
            this.btnCancel.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnCancel.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCancel.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnCancel.MainText = "取消执行";
            this.btnCancel.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.MainTextPaddingLeft = 0;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 26);
            this.btnCancel.TabIndex = 145;
            this.btnCancel.ThisControlSelected = false;
            this.btnCancel.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnCancel_ControlSelected);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnOK.BodyImage")));
            this.btnOK.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnOK.BodyImage_Move")));
            this.btnOK.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnOK.BodyImage_Selected")));
            this.btnOK.ControlSize = new System.Drawing.Size(87, 26);
            this.btnOK.LeftImage = null;
            this.btnOK.LeftImage_Move = null;
            this.btnOK.LeftImage_Selected = null;
            this.btnOK.Location = new System.Drawing.Point(747, 495);
            this.btnOK.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnOK.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOK.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnOK.MainText = "确认执行";
            this.btnOK.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.MainTextPaddingLeft = 0;
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(87, 26);
            this.btnOK.TabIndex = 144;
            this.btnOK.ThisControlSelected = false;
            this.btnOK.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnOK_ControlSelected);
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport.BackColor = System.Drawing.Color.Transparent;
            this.btnExport.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnExport.BodyImage")));
            this.btnExport.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnExport.BodyImage_Move")));
            this.btnExport.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnExport.BodyImage_Selected")));
            this.btnExport.ControlSize = new System.Drawing.Size(87, 26);
            this.btnExport.LeftImage = null;
            this.btnExport.LeftImage_Move = null;
            this.btnExport.LeftImage_Selected = null;
            this.btnExport.Location = new System.Drawing.Point(659, 495);
            this.btnExport.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnExport.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnExport.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnExport.MainText = "导出";
            this.btnExport.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnExport.MainTextPaddingLeft = 0;
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(87, 26);
            this.btnExport.TabIndex = 152;
            this.btnExport.ThisControlSelected = false;
            this.btnExport.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnExport_ControlSelected);
            // 
            // progressBar
            // 
            this.progressBar.BackColor = System.Drawing.Color.White;
            this.progressBar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.progressBar.Location = new System.Drawing.Point(259, 227);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(407, 96);
            this.progressBar.TabIndex = 163;
            this.progressBar.Visible = false;
            // 
            // grid
            // 
            this.grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grid.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.grid.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.grid.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.grid.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.grid.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.grid.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.grid.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.grid.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.grid.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.grid.EmbeddedNavigator.Buttons.First.Visible = false;
            this.grid.EmbeddedNavigator.Buttons.Last.Visible = false;
            this.grid.EmbeddedNavigator.TextStringFormat = "{0}/ {1}";
            this.grid.Location = new System.Drawing.Point(0, 25);
            this.grid.MainView = this.bandedGridView;
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(925, 468);
            this.grid.TabIndex = 164;
            this.grid.UseEmbeddedNavigator = false;
            this.grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.bandedGridView});
            // 
            // bandedGridView
            // 
            this.bandedGridView.GridControl = this.grid;
            this.bandedGridView.Name = "bandedGridView";
            this.bandedGridView.OptionsView.ShowGroupPanel = false;
            // 
            // FrmRuleResults
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(925, 550);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grid);
            this.FormText = "执行结果预览";
            this.Name = "FrmRuleResults";
            this.Text = "执行结果预览";
            this.Load += new System.EventHandler(this.FrmRuleResults_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmRuleResults_FormClosing);
            this.Controls.SetChildIndex(this.grid, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.btnExport, 0);
            this.Controls.SetChildIndex(this.progressBar, 0);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private NorraTor.Controls.ImgButton btnCancel;
        private NorraTor.Controls.ImgButton btnOK;
        private NorraTor.Controls.ImgButton btnExport;
        private NorraTor.Controls.ProgressBar progressBar;
        private DevExpress.XtraGrid.GridControl grid;
        /// <summary>
        /// The designer adds no columns; initGrid clears and rebuilds all columns and bands at
        /// load.
        /// </summary>
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedGridView;
        #endregion
    }
}
