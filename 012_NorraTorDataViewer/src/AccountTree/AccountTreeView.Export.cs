/*
 * Turns the control's in-memory plan, unit, keyword and creative tables into tab-separated text
 * lines or into display DataTables with fixed column layouts, and drives a background Excel
 * export. The save*ToFile methods walk the dtplan, dtunit, dtkw and dtcreative fields and share
 * the progressBar control, pumping window messages so it repaints. The get*Data builders map each
 * source row onto a create*DataTable layout, prefixing ids with "id-" and turning "0"/"1" pause
 * flags into Chinese labels. Export packs the export dialog's choices into an ArrayList in a fixed
 * order and starts workthread on DoExportWork. DoExport_notmerge reads that list by position and
 * writes one workbook per account, reporting to superProgressBar through Invoke.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System.Collections;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NorraTor.RENTETIX;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.Function;

using NorraTor.DDL;
using Newtonsoft.Json;
using NorraTor.DataController;
using NorraTor.Controls;
using NorraTor.DataViewer.DataViewer.AccountTree;
using DevExpress.XtraGrid.Views.Base;

namespace NorraTor.DataViewer.AccountTree {
    public partial class AccountTreeView : UserControl {

        /// <summary>
        /// Writes one tab-separated line per row of dtplan and does nothing when the table is null
        /// or empty. The caller owns the writer; it is only written to here, never flushed or
        /// closed.
        /// </summary>
        private void savePlanDataToFile(TextWriter tw) {
            if (dtplan != null && dtplan.Rows.Count > 0) {
                // The row count is passed in so that the per-row AddProgressBarValue(1) calls
                // below match the size of the table.
                progressBar.Init("导出数据", "正在导出数据，请稍等 ！", 0, 0, dtplan.Rows.Count);
                this.progressBar.Visible = true;
                // The loop below runs on the calling thread, so DoEvents lets the bar paint before
                // the rows are written.
                Application.DoEvents();
                string txt = string.Empty;
                foreach (DataRow row in dtplan.Rows) {
                    // Only the string "1" becomes 暂停. Any other value, including DBNull (whose
                    // ToString is ""), becomes 启用. Null cells come out as empty text between the
                    // tabs.
                    txt = string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}",
                        row["accName"],
                        row["des1"],
                        row["budget"],
                        row["pause"].ToString() == "1" ? "暂停" : "启用",
                        row["negativeWords"],
                        row["exactNegativeWords"]
                        );
                    tw.WriteLine(txt);

                    progressBar.AddProgressBarValue(1);
                }
                // The bar is hidden again only when the table had rows; an empty table never shows
                // it.
                this.progressBar.Visible = false;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Works like savePlanDataToFile, but each line has seven fields, with the plan name placed
        /// after the account and the unit's maximum price in place of a budget.
        /// </summary>
        private void saveUnitDataToFile(TextWriter tw) {
            if (dtunit != null && dtunit.Rows.Count > 0) {
                progressBar.Init("导出数据", "正在导出数据，请稍等 ！", 0, 0, dtunit.Rows.Count);
                this.progressBar.Visible = true;
                Application.DoEvents();
                string txt = string.Empty;
                foreach (DataRow row in dtunit.Rows) {
                    // Column order is account, plan, unit name (des2), max price, pause label,
                    // negative words, exact negative words. Anything that reads the file back
                    // depends on this order.
                    txt = string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}",
                        row["accName"],
                        row["planName"],
                        row["des2"],
                        row["maxPrice"],
                        row["pause"].ToString() == "1" ? "暂停" : "启用",
                        row["negativeWords"],
                        row["exactNegativeWords"]
                        );
                    tw.WriteLine(txt);

                    progressBar.AddProgressBarValue(1);
                }
                this.progressBar.Visible = false;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Keyword tables can be large, so the bar is set to 100 steps and moves once every
        /// progressBarTimes rows instead of once per row. For example, 1000 rows gives
        /// progressBarTimes = 1000 / 100 = 10, so the bar advances 100 times. With 100 rows or
        /// fewer, progressBarTimes stays 1 and each row advances it.
        /// </summary>
        private void saveKeywordDataToFile(TextWriter tw) {
            if (dtkw != null && dtkw.Rows.Count > 0) {
                int progressBarTimes = 1;
                int count = 0;
                int total = dtkw.Rows.Count;
                if (total > 100) {
                    // Integer division drops the remainder, so 150 rows gives a step of 1.
                    progressBarTimes = total / 100;
                }
                progressBar.Init("导出数据", "正在导出数据，请稍等 ！", 0, 0, 100);
                this.progressBar.Visible = true;
                Application.DoEvents();
                string txt = string.Empty;
                string curPlanID = null;
                string curPlanName = null;
                string curUnitID = null;
                string curUnitName = null;
                foreach (DataRow row in dtkw.Rows) {
                    count++;
                    curPlanID = row["src1"].ToString();
                    curPlanName = row["planName"].ToString();
                    curUnitID = row["src2"].ToString();
                    curUnitName = row["unitName"].ToString();

                    // Sixteen fields per line. The keyword's own pause becomes 暂停/启用, but the plan
                    // and unit pauses go through GetCHNPause, which leaves the field empty for
                    // values other than "0" or "1".
                    txt = string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\t{9}\t{10}\t{11}\t{12}\t{13}\t{14}\t{15}",
                        row["accName"],
                        row["planName"],
                        row["unitName"],
                        row["des3"],/*关键词*/
                        row["matchType"],/*匹配方式*/
                        row["price"],/*出价*/
                        row["url"],
                        row["mobileURL"],
                        row["trackingUrl"],
                        row["mobileDestinationUrl"],
                        row["pause"].ToString()=="1"?"暂停":"启用",
                        row["status"],
                        row["quality"],
                        row["mobilequality"],
                        GetCHNPause(row["Ppause"].ToString()), /*计划状态*/
                        GetCHNPause(row["Upause"].ToString()) /*单元状态*/
                        );
                    tw.WriteLine(txt);
                    // count is incremented before this test, so the first step comes at row
                    // progressBarTimes, not at row 0.
                    if (count % progressBarTimes == 0) {
                        progressBar.AddProgressBarValue(1);
                    }
                }
                this.progressBar.Visible = false;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Same pattern as the keyword writer, but with thirteen creative fields and one progress
        /// step per row.
        /// </summary>
        private void saveCreativeDataToFile(TextWriter tw) {
            if (dtcreative != null && dtcreative.Rows.Count > 0) {
                progressBar.Init("导出数据", "正在导出数据，请稍等 ！", 0, 0, dtcreative.Rows.Count);
                this.progressBar.Visible = true;
                Application.DoEvents();
                string txt = string.Empty;
                string curPlanID = null;
                string curPlanName = null;
                string curUnitID = null;
                string curUnitName = null;
                foreach (DataRow row in dtcreative.Rows) {
                    curPlanID = row["src1"].ToString();
                    curPlanName = row["planName"].ToString();
                    curUnitID = row["src2"].ToString();
                    curUnitName = row["unitName"].ToString();

                    // src3 is written raw here, while the getCreativeData builder prefixes it with
                    // "id-".
                    txt = string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\t{9}\t{10}\t{11}\t{12}",
                        row["accName"],
                        row["planName"],
                        row["unitName"],
                        row["src3"],
                        row["des3"],/*创意名称*/
                        row["des4"],/*创意描述第一行*/
                        row["des5"],/*创意描述第二行*/
                        row["url"],/*目标URL*/
                        row["displayUrl"],/*显示域名*/
                        row["pause"].ToString()=="1"?"暂停":"启用",
                        row["status"],
                        GetCHNPause(row["Ppause"].ToString()), /*计划状态*/
                        GetCHNPause(row["Upause"].ToString()) /*单元状态*/
                        );
                    tw.WriteLine(txt);
                    progressBar.AddProgressBarValue(1);
                }
                this.progressBar.Visible = false;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Maps a Chinese sheet name to the matching display-table builder. A name that matches
        /// none of the four cases returns null, so callers must handle a missing table.
        /// </summary>
        private DataTable getDataTable(string sheetName) {
            DataTable curData = null;
            switch (sheetName) {
                case "计划":
                    curData = getPlanData();
                    break;
                case "单元":
                    curData = getUnitData();
                    break;
                case "关键词":
                    curData = getKwData();
                    break;
                case "创意":
                    curData = getCreativeData();
                    break;
            }
            return curData;
        }

        /// <summary>
        /// Returns "" when no tree node is focused; otherwise returns whatever
        /// agAccountTree.GetParentNodeText gives for the focused node.
        /// </summary>
        private string getCurAccName() {
            string accName = string.Empty;
            TreeListNode node = this.agAccountTree.TreeView.FocusedNode;
            if (node != null) {
                accName = this.agAccountTree.GetParentNodeText(node);
            }
            return accName;
        }


        /// <summary>
        /// Returns -1 as the no-selection value when nothing is focused in the tree.
        /// </summary>
        private int getCurMediaID() {
            int mediaID = -1;
            TreeListNode node = this.agAccountTree.TreeView.FocusedNode;
            if (node != null) {
                mediaID = this.agAccountTree.GetParentAccountMedia(node);
            }
            return mediaID;
        }

        /// <summary>
        /// Uses the dtplan field as the source; the overload below can be given any table with the
        /// same source columns.
        /// </summary>
        private DataTable getPlanData() {
            return getPlanData(this.dtplan);
        }

        /// <summary>
        /// Builds a createPlanDataTable-shaped table from raw plan rows. For example, src1 = 57
        /// gives id "id-57". The budget is replaced by 无限制 when it is null or empty, and the device
        /// column is filled only when it parses as an integer.
        /// </summary>
        private DataTable getPlanData(DataTable dtPlan) {
            DataTable data = createPlanDataTable();
            // txt is never assigned here; only txt1 carries the pause label.
            string txt = string.Empty;
            string txt1 = string.Empty;
            DataRow dr;
            foreach (DataRow row in dtPlan.Rows) {
                txt1 = row["pause"].ToString() == "1" ? "暂停" : "启用";
                dr = data.NewRow();
                dr["id"] = "id-" + row["src1"];
                dr["curAccname"] = row["accName"];
                dr["planName"] = row["des1"];
                // DBNull becomes null and any other value becomes its string form, so the next
                // line can treat a missing budget and an empty-string budget the same. For
                // example, budget 300 gives "300", which is not empty, so the raw 300 is kept.
                object objBudget = row.IsNull("budget") ? null : Convert.ToString(row["budget"]);
                dr["planBudget"] = string.IsNullOrEmpty(objBudget as string) ? "无限制" : row["budget"];
                dr["planPause"] = txt1;
                dr["negativeWords"] = row["negativeWords"];
                dr["exactNegativeWords"] = row["exactNegativeWords"];
                dr["priceRatio"] = row["priceRatio"];
                // Only "1" maps to 优选; every other value, including empty, shows as 轮替.
                dr["showProb"] = row["showProb"].ToString() =="1"?"优选":"轮替";
                dr["regions"] = row["regions"];
                dr["schedule_paused"] = row["schedule_paused"];
                dr["status"] = row["status"];
                // When device is null or not an integer, the cell stays DBNull instead of getting
                // a label from CLFunction.GetDeviceStr.
                if (!row.IsNull("device")) {
                    int device = -1;
                    if (int.TryParse(row["device"].ToString(), out device)) {
                        dr["device"] = CLFunction.GetDeviceStr(device);
                    }
                }
                data.Rows.Add(dr);

            }

            return data;
        }

        private DataTable getUnitData() {
            return getUnitData(this.dtunit);
        }

        /// <summary>
        /// Builds the unit display table. The id comes from src2, the plan pause is converted
        /// through GetCHNPause, and the unit's own pause is labelled with 暂停/启用.
        /// </summary>
        private DataTable getUnitData(DataTable dtUnit) {
            DataTable data = createUnitDataTable();
            string txt = string.Empty;
            DataRow dr;
            foreach (DataRow row in dtUnit.Rows) {
                txt = row["pause"].ToString() == "1" ? "暂停" : "启用";
                dr = data.NewRow();
                dr["id"] = "id-" + row["src2"];
                dr["curAccname"] = row["accName"];
                dr["planName"] = row["planName"];
                dr["unitName"] = row["des2"];
                dr["unitMaxPrice"] = row["maxPrice"];
                dr["Ppause"] = GetCHNPause(row["Ppause"].ToString());
                dr["unitPause"] = txt;
                dr["negativeWords"] = row["negativeWords"];
                dr["exactNegativeWords"] = row["exactNegativeWords"];
                // The null check guards Convert.ToInt32, which expects an integer-convertible
                // value. When the value is null the adPlatformOS cell stays empty.
                if (!row.IsNull("adPlatformOS")) {
                    dr["adPlatformOS"] = MediaTool.TransToSmDes( Convert.ToInt32(row["adPlatformOS"]), "adplatformos");
                }
                data.Rows.Add(dr);
            }

            return data;
        }

        private DataTable getKwData() {
            return getKwData(this.dtkw);
        }

        /// <summary>
        /// Builds the keyword display table, one output row per source row, with the id taken from
        /// src3. The curPlan/curUnit locals are filled on each pass but not written to the output
        /// row.
        /// </summary>
        private DataTable getKwData(DataTable dtKw) {
            DataTable data = createKwDataTable();
            string txt = string.Empty;
            string curPlanID = null;
            string curPlanName = null;
            string curUnitID = null;
            string curUnitName = null;
            foreach (DataRow row in dtKw.Rows) {
                curPlanID = "id-" + row["src1"].ToString();
                curPlanName = row["planName"].ToString();
                curUnitID = "id-" + row["src2"].ToString();
                curUnitName = row["unitName"].ToString();
                txt = row["pause"].ToString() == "1" ? "暂停" : "启用";
                DataRow dr = data.NewRow();
                dr["id"] = "id-" + row["src3"];
                dr["curAccname"] = row["accName"];
                dr["planName"] = row["planName"];
                dr["unitName"] = row["unitName"];
                dr["kwName"] = row["des3"];/*关键词*/
                dr["matchType"] = row["matchType"];/*匹配方式*/
                dr["price"] = row["price"];/*出价*/
                // Source column names and display column names differ: realUrl takes the source
                // url, and the display url column takes trackingUrl.
                dr["realUrl"] = row["url"];
                dr["mobileURL"] = row["mobileURL"];
                dr["url"] = row["trackingUrl"];
                dr["mobileDestinationUrl"] = row["mobileDestinationUrl"];
                // txt is recomputed on each pass, so each row gets its own 暂停/启用 label.
                dr["pause"] = txt;
                dr["quality"] = row["quality"];
                dr["status"] = row["status"];
                dr["mobileStatus"] = row["mobileStatus"];
                dr["mobilequality"] = row["mobilequality"];
                dr["Ppause"] = GetCHNPause(row["Ppause"].ToString()); /*计划状态*/
                dr["Upause"] = GetCHNPause(row["Upause"].ToString()); /*单元状态*/
                // Only "0" becomes 修改前. Every other value, including empty, becomes 修改后.
                dr["temp"] = row["temp"].ToString() == "0" ? "修改前" : "修改后";
                dr["pcreason"] = row["pcreason"];
                dr["mobilereason"] = row["mobilereason"];

                //百度有时不下发tabs
                dr["tabs"] = string.IsNullOrEmpty(row["tabs"].ToString()) ? "" : row["tabs"].ToString();

                dr["miniProgramUrl"] = row["miniProgramUrl"];

                // The source columns are lower-camel (leftPriceGuide, mPriceGuide), while the
                // display columns start with a capital letter.
                dr["LeftPriceGuide"] = row["leftPriceGuide"];
                dr["MPriceGuide"] = row["mPriceGuide"];

                data.Rows.Add(dr);
            }

            return data;
        }


        private DataTable getCreativeData() {
            return getCreativeData(this.dtcreative);
        }

        /// <summary>
        /// Builds the creative display table. Its key column is creavID rather than id, and it
        /// holds "id-" plus src3.
        /// </summary>
        private DataTable getCreativeData(DataTable dtCreative) {
            DataTable data = createIdeaDataTable();
            string txt = string.Empty;
            string curPlanID = null;
            string curPlanName = null;
            string curUnitID = null;
            string curUnitName = null;
            // Each pass converts one source row, copying PC and mobile URLs separately and
            // labelling the plan and unit pauses through GetCHNPause.
            foreach (DataRow row in dtCreative.Rows) {
                curPlanID = "id-" + row["src1"].ToString();
                curPlanName = row["planName"].ToString();
                curUnitID = "id-" + row["src2"].ToString();
                curUnitName = row["unitName"].ToString();
                txt = row["pause"].ToString() == "1" ? "暂停" : "启用";
                DataRow dr = data.NewRow();
                dr["creavID"] = "id-" + row["src3"];
                dr["curAccname"] = row["accName"];
                dr["planName"] = row["planName"];
                dr["unitName"] = row["unitName"];
                dr["creavName"] = row["des3"];/*创意名称*/
                dr["des4"] = row["des4"];/*创意描述第一行*/
                dr["des5"] = row["des5"];/*创意描述第二行*/
                dr["destinationUrl"] = row["url"];/*目标URL*/
                dr["displayUrl"] = row["displayUrl"];/*显示域名*/
                //移动
                dr["mobileDestinationUrl"] = row["mobileDestinationUrl"];
                dr["mobileDisplayUrl"] = row["mobileDisplayUrl"];


                dr["pause"] = txt;
                dr["mobileStatus"] = row["mobileStatus"];
                dr["status"] = row["status"];
                dr["Ppause"] = GetCHNPause(row["Ppause"].ToString()); /*计划状态*/
                dr["Upause"] = GetCHNPause(row["Upause"].ToString()); /*单元状态*/
                dr["temp"] = row["temp"].ToString() == "0" ? "修改前" : "修改后";

                data.Rows.Add(dr);
            }

            return data;
        }

        /// <summary>
        /// Converts a pause flag to a label: "0" gives 启用 and "1" gives 暂停. Any other string,
        /// including the "" that DBNull.ToString returns, gives null, which leaves a DataRow cell
        /// empty.
        /// </summary>
        private string GetCHNPause(string pause) {
            string result = null;
            switch (pause) {
                case "0":
                    result = "启用";
                    break;
                case "1":
                    result = "暂停";
                    break;
            }
            return result;
        }


		/// <summary>
		/// The collection initializer calls Columns.Add(string) for each name, so every column is a
		/// string column. The ten columns line up, in order, with the ten headers of the account
		/// sheet in DoExport_notmerge.
		/// </summary>
		private DataTable CreateAccountDataTable() {
			//用来标记 账户媒体id
			return new DataTable {
				Columns = { 
				"media",
				"account",
				"budgetType",
				"budget",
				"balance",
				"regionTarget",
				"userStat",
				"offlinetime",
				"userlevel",
				"userid"
				}
			};
		}

		/// <summary>
		/// The thirteen columns line up, in order, with the thirteen plan-sheet headers in
		/// DoExport_notmerge (id as 计划ID, planBudget as 每日预算, and so on). Adding or reordering a
		/// column here needs the same change there.
		/// </summary>
		private DataTable createPlanDataTable() {
			return new DataTable {
				Columns = { 
				"id",
				"curAccname",
				"planName",				
				"planBudget",
				"planPause",
                "negativeWords",
                "exactNegativeWords",
                "priceRatio",
                "device",
                "showProb",
                "regions",
                "schedule_paused",
                "status"
				}
			};
		}

        /// <summary>
        /// The ten unit columns match the unit-sheet headers position by position, with Ppause
        /// under 计划状态 and unitPause under 单元状态.
        /// </summary>
        private DataTable createUnitDataTable() {
            return new DataTable {
				Columns = { 
				"id",
				"curAccname",
				"planName",
				"unitName",
                "unitMaxPrice",
                "Ppause",
				"unitPause",
                "negativeWords",
                "exactNegativeWords",
                "adPlatformOS"
				}
			};
        }

        /// <summary>
        /// The twenty-five keyword columns match the keyword-sheet headers in order. realUrl sits
        /// under 原始URL-PC端, url under 访问URL-PC端, and temp under 审核状态.
        /// </summary>
        private DataTable createKwDataTable() {
            return new DataTable {
				Columns = { 
				"id",
				"curAccname",
				"planName",
				"unitName",
				"kwName",/*关键词*/
				"matchType",/*匹配方式*/
				"price",/*出价*/
                "realUrl",
                "mobileURL",
				"url",
                "mobileDestinationUrl",
                "tabs",
                "miniProgramUrl",
				"pause",
				"status",
                "mobileStatus",
                "quality",
                "pcreason",
                "mobilequality",
                "mobilereason",
                "Ppause",
                "Upause",
                "temp",
                "LeftPriceGuide",
                "MPriceGuide"
				}
			};
        }

        /// <summary>
        /// The seventeen creative columns match the creative-sheet headers in order, with temp once
        /// again last, under 审核状态.
        /// </summary>
        private DataTable createIdeaDataTable() {
            return new DataTable {
				Columns = { 
				"creavID",
				"curAccname",
				"planName",
				"unitName",
				"creavName",/*创意名称*/
				"des4",/*创意描述第一行*/
				"des5",/*创意描述第二行*/
				"destinationUrl",/*目标URL*/
				"displayUrl",/*显示域名*/
                "mobileDestinationUrl",
                "mobileDisplayUrl",
				"pause",
                "status",
                "mobileStatus",
                "Ppause",
                "Upause",
                "temp"
				}
			};
        }

        /// <summary>
        /// Opens the repeat-keyword dialog for the account that owns the focused tree node. With no
        /// focused node it shows a prompt; with an empty account name it returns silently.
        /// </summary>
        private void btnReKey_ControlSelected(object sender) {
            if (agAccountTree.TreeView.FocusedNode == null) {
                InfoBox.Show("请您选择节点");
                return;
            } else {
                string accName = getCurAccName();
                if (string.IsNullOrEmpty(accName)) {
                    return;
                }

                FrmRepeatKeyword frm = new FrmRepeatKeyword();
                frm.AccName = accName;
                // The media id comes from the same focused node, so the account name and the media
                // id describe the same account.
                frm.MediaID = getCurMediaID();
                frm.FormatKey = formatKey;
                frm.FormatKeyWidth = formatKeyWidth;
                frm.StartPosition = FormStartPosition.CenterParent;
                // ShowDialog is modal, so this handler does not return until the dialog closes.
                frm.ShowDialog();

            }
        }

        /// <summary>
        /// Runs the export dialog. Only on OK does it pack the choices into an ArrayList and start
        /// a background thread, leaving the UI thread free to pump the progress messages.
        /// </summary>
        private void Export() {
            FrmExportData frm = new FrmExportData();
            if (frm.ShowDialog() == DialogResult.OK) {
                // The order of these Adds is the contract: DoExport_notmerge reads them back by
                // index (0 path, 1 account map, 2–5 level flags, 6 extension, 7 temp flag, 8
                // account flag). Index 9 (Merge) is not read there.
                ArrayList list = new ArrayList();
                list.Add(frm.Filepath);
                list.Add(frm.CheckedData);
                list.Add(frm.CheckedPlanLevel);
                list.Add(frm.CheckedUnitLevel);
                list.Add(frm.CheckedKeywordLevel);
                list.Add(frm.CheckedCreativeLevel);
                list.Add(frm.ExtendName);
                list.Add(frm.CheckedTempLevel);
                list.Add(frm.CheckedAccountLevel);
                list.Add(frm.Merge);

                // The thread is stored in the workthread field, so a new export replaces the
                // reference to any earlier thread.
                workthread = new Thread(new ParameterizedThreadStart(DoExportWork));
                // A background thread does not keep the process alive when the application exits.
                workthread.IsBackground = true;
                workthread.Start(list);
            }
        }

        #region 参考 AccountTree.DoExport_notmerge

        /// <summary>
        /// For each media id and each account in the selection map, this builds one AGCell workbook
        /// with a sheet for each chosen level, then saves it. The method runs off the UI thread, so
        /// every progress update goes through Invoke. When the map is null, nothing runs, including
        /// the closing TimerWork call.
        /// </summary>
        private void DoExport_notmerge(object paras) {
            ArrayList list = (ArrayList)paras;
            string filePath = list[0].ToString();
            // These casts assume the element types Export added. A list in a different order
            // throws InvalidCastException here.
            Dictionary<int, Dictionary<string, AccountDataMap>> dictTreeValue = (Dictionary<int, Dictionary<string, AccountDataMap>>)list[1];
            bool planLevelBool = (bool)list[2];
            bool unitLevelBool = (bool)list[3];
            bool kwLevelBool = (bool)list[4];
            bool creativeLevelBool = (bool)list[5];
            string extendName = list[6].ToString();
            bool tempLevelBool = (bool)list[7];
            bool accountLevelBool = (bool)list[8];

            string fileName = string.Empty;
            // The timestamp is taken once, so every file from this run shares the same 14-digit
            // suffix.
            string timeSpan = DateTime.Now.ToString("yyyyMMddHHmmss");
            AGCell agDataModel = null;
            DataTable agData = null;
            if (dictTreeValue != null) {
                //增加暂停进度条
                this.Invoke(new Action<bool>(allPausedProcess), new object[] { false });
                this.Invoke(new Action<string, string, int>(initSuperProgressBar), new object[] { "账户导出", "正在初始化", dictTreeValue.Keys.Count });

                agDataModel = null;

                agData = null;
                string[] arrDataHeader = null;


                #region 创意 关键词中各变量
                ////用来控制数据          
                int startRow = 0;                       //读取数据开始行
                string curSqlConditionID = string.Empty;//每次执行sql语句限定ID范围               
                string wordID = string.Empty;           //记录关键词ID
                string curUnitSql = string.Empty;    //sql限制条件
                int totalKeyWordIdea = 0;                  //当前总共记录数
                long row = 0;                          //上一次SQL中 最后行的ID
                int nowtotal = 0;                       //每次SQL后 查询记录数                
                // Caps each keyword sheet at 1,040,000 rows, just under the 1,048,576-row limit of
                // an .xlsx worksheet.
                int unitLine = 1040000;                 //104万 行
                DataTable curPlanData = null;
                DataTable curUnitData = null;
                #endregion

                foreach (int mediaID in dictTreeValue.Keys) {
                    foreach (string accountName in dictTreeValue[mediaID].Keys) {
                        this.Invoke(new Action<string>(superProgressBar.SetProgressBarMsg),
                            new object[] { string.Format("正在导出{0}", accountName) });

                        // The file name is user name, media tag, account name and timestamp joined
                        // by underscores, so accounts in one run get distinct files.
                        fileName = string.Format("{0}_{1}_{2}_{3}",
                            UserInfoHelper.GetInstance().Account.UserName,
                            Common.Function.GetMediaTag(mediaID),
                            accountName,
                            timeSpan);
                        // A new workbook model for each account, so sheets from one account never
                        // end up in another account's file.
                        agDataModel = new AGCell();

                        #region 账户导出
                        if (accountLevelBool) {
                            this.Invoke(new Action<string, int>(this.superProgressBar.SetSingleProgressBarValue), new object[] { string.Format("正在导出{0}的账户信息", accountName), 0 });
                            arrDataHeader = new string[]{
                                "媒体",
                                "账户",
                                "预算类型",
                                "预算",
                                "账户余额",
                                "推广地域",
                                "账户状态",
                                "到达预算下线时段",
                                "用户星级",
                                "媒体账户id"
                            };
                            agDataModel.AddWorkbookSheet("账户");
                            agDataModel.InitWorkSheetFormat("账户", arrDataHeader, null);
                            agData = this.InitAccountData(dictTreeValue[mediaID][accountName]);
                            // Data starts at row 1, the same start that insertrow uses in the
                            // keyword loop, below the header set just above.
                            agDataModel.CopyFromDataTable(1, 0, agData);
                        }
                        #endregion

                        #region 计划导出
                        if (planLevelBool) {
                            this.Invoke(new Action<string, int>(this.superProgressBar.SetSingleProgressBarValue), new object[] { string.Format("正在导出{0}的计划信息", accountName), 0 });
                            arrDataHeader = new string[]{
								"计划ID",
								"账户",
								"计划",
								"每日预算",
								"计划状态",
                                "否定词",
                                "精确否定词",
                                "移动出价比例",
                                "设备类型",
                                "创意展现方式" ,
                                "推广地域",
                                "推广时段(暂停时段)",
                                "搜索状态"};
                            agDataModel.AddWorkbookSheet("计划");
                            agDataModel.InitWorkSheetFormat("计划", arrDataHeader, null);
                            agData = this.InitPlanData(dictTreeValue[mediaID][accountName]);
                            agDataModel.CopyFromDataTable(1, 0, agData);
                        }
                        #endregion

                        #region 单元导出
                        if (unitLevelBool) {
                            this.Invoke(new Action<string, int>(this.superProgressBar.SetSingleProgressBarValue), new object[] { string.Format("正在导出{0}的单元信息", accountName), 20 });
                            arrDataHeader = new string[]{
								"单元ID",
								"账户",
								"计划",
								"单元",
								"最高出价",
								"计划状态",
								"单元状态",
								"否定词",
								"精确否定词",
                                "广告投放系统",
								};
                            agDataModel.AddWorkbookSheet("单元");
                            agDataModel.InitWorkSheetFormat("单元", arrDataHeader, null);
                            agData = this.InitUnitData(dictTreeValue[mediaID][accountName]);
                            agDataModel.CopyFromDataTable(1, 0, agData);
                        }
                        #endregion

                        #region 关键词
                        if (kwLevelBool) {
                            this.Invoke(new Action<string, int>(this.superProgressBar.SetSingleProgressBarValue), new object[] { string.Format("正在导出{0}的关键词信息", accountName), 40 });
                            arrDataHeader = new string[]{
								"关键词ID",
								"账户",
								"计划",
								"单元",
								"关键词",
								"匹配方式",
								"出价",
                                "原始URL-PC端",
                                "原始URL-移动端",
								"访问URL-PC端",
                                "访问URL-移动端",
                                "标签(百度)",
                                "小程序url(百度)",
								"关键词状态",
                                "搜索状态",
                                "移动搜索状态(360)",
                                "质量度-PC端",
                                "质量度原因-PC端",
                                "质量度-移动端",
                                "质量度原因-移动端",
								"计划状态",
								"单元状态",
								"审核状态",
                                "计算机指导价",
                                "移动指导价",
								};


                            #region 初始化关键词数据
                            // The counters and the ID cursor (row) are reset for each account. The
                            // plan and unit lookup tables are loaded once here and handed to every
                            // keyword batch.
                            curUnitSql = GetUnitCondition(dictTreeValue[mediaID][accountName]);//获取限制条件 sql
                            wordID = string.Empty;
                            totalKeyWordIdea = DataController.AccTreeData.GetKeywordCountByCondition(mediaID, dictTreeValue[mediaID][accountName].AccName, curUnitSql);
                            row = 0;
                            nowtotal = 0;
                            //对计划、单元的数据构造出能方便关联的数据集
                            curPlanData = DataController.AccTreeData.DBToPlanIDAndName(dictTreeValue[mediaID][accountName].MediaId, dictTreeValue[mediaID][accountName].AccName);

                            curUnitData = DataController.AccTreeData.DBToUnitIDAndNameByAccount(mediaID, dictTreeValue[mediaID][accountName].AccName);




                            #endregion

                            // The brackets keep any OR inside the unit condition from binding with
                            // the ID filter appended later. An empty condition leaves a bare
                            // "ID>…" filter.
                            if (!string.IsNullOrEmpty(curUnitSql)) curUnitSql = "(" + curUnitSql + ") AND ";

                            // The sheet count is the ceiling of total / unitLine. For example,
                            // 2,500,000 keywords gives 2 full sheets plus a remainder of 420,000,
                            // so 3 sheets. With 0 keywords no keyword sheet is added.
                            int kwsheetCount, wd=totalKeyWordIdea % unitLine;

                            kwsheetCount = totalKeyWordIdea / unitLine;
                            // Turns any nonzero remainder into one extra sheet.
                            if (wd == 0) wd = 0; else wd = 1;

                           kwsheetCount += wd;
                            string kwsheetName = null;

                            for (int kwsheetIndex = 1; kwsheetIndex <= kwsheetCount; kwsheetIndex++) {
                                kwsheetName = null;
                                // A single sheet is named 关键词. Several sheets are numbered 关键词1,
                                // 关键词2, and so on.
                                if (kwsheetCount == 1) {
                                    kwsheetName = "";
                                } else {
                                    kwsheetName = kwsheetIndex.ToString();
                                }
                                agDataModel.AddWorkbookSheet("关键词" + kwsheetName);
                                agDataModel.InitWorkSheetFormat("关键词" + kwsheetName, arrDataHeader, null);

                                // startRow counts batches, not rows, and restarts for each sheet.
                                // insertrow is the next free row in the sheet.
                                startRow = 0;
                                int insertrow=1;
                                while (totalKeyWordIdea > 0) {

                                    startRow++;
                                    // After unitLine / 10000 = 104 batches the loop moves on to
                                    // the next sheet. totalKeyWordIdea is not reset, so the next
                                    // sheet continues from the same cursor.
                                    if (startRow > unitLine / 10000)//写到每页超过 104万就算一轮. 写的行数超过这个数时 退出（写的行数 != 总行数）
                                        break;

                                    // Keyset paging: each batch asks for IDs above the last ID
                                    // seen, in ascending order. InitKeywordData advances row by
                                    // ref. For example, the first batch uses "ID>0 AND temp=0
                                    // ORDER BY ID ASC" when there is no unit condition.
                                    curSqlConditionID = curUnitSql + "ID>" + row.ToString();
                                    // Without the temp option, only rows with temp=0 are read;
                                    // getKwData labels these rows 修改前.
                                    if (tempLevelBool == false) {
                                        curSqlConditionID += " AND temp=0 ";
                                    }
                                    curSqlConditionID += " ORDER BY ID ASC";


                                    agData = this.InitKeywordData(dictTreeValue[mediaID][accountName], curSqlConditionID, curPlanData, curUnitData, ref row);

                                    // The batch is copied before the -1 check, so rows returned
                                    // together with the end marker are still written.
                                    agDataModel.CopyFromDataTable(insertrow, 0, agData);
                                    if (row == -1) {
                                        break;
                                    }

                                    // With batches of 10,000 rows, insertrow goes 1, 10001, 20001,
                                    // and so on, and the remaining count falls by the same amount
                                    // until it reaches 0.
                                    nowtotal = agData.Rows.Count;//每次读取实际行数
                                    insertrow += nowtotal;

                                    totalKeyWordIdea -= nowtotal;//递减取出数据

                                }//end of keyword data retrieval
                            }
                        }
                        #endregion

                        #region 创意导出
                        // Unlike keywords, creatives go on a single sheet, and the temp choice is
                        // passed straight to InitCreativeData.
                        if (creativeLevelBool) {
                            this.Invoke(new Action<string, int>(this.superProgressBar.SetSingleProgressBarValue), new object[] { string.Format("正在导出{0}的创意信息", accountName), 60 });
                            arrDataHeader = new string[]{
								"创意ID",
								"账户",
								"计划",
								"单元",
								"创意标题",
								"创意描述第一行",
								"创意描述第二行",
                                "访问URL--PC端",
								"显示URL--PC端",
                                "访问URL--移动端",
                                "显示URL--移动端",
								"创意状态",
                                "搜索状态",
                                "移动搜索状态(360)",
								"计划状态",
								"单元状态",
								"审核状态",
								};
                            agDataModel.AddWorkbookSheet("创意");
                            agDataModel.InitWorkSheetFormat("创意", arrDataHeader, null);
                            agData = this.InitCreativeData(dictTreeValue[mediaID][accountName], tempLevelBool);
                            agDataModel.CopyFromDataTable(1, 0, agData);
                        }
                        #endregion

                        //删除空白SheetName1
                        agDataModel.DeleteWorkbookSheet(0);
                        #region 保存excel文件
                        // The per-account bar moves through 0, 20, 40, 60 and 80 as the sheets are
                        // built, and reaches 100 once the file is saved.
                        this.Invoke(new Action<string, int>(this.superProgressBar.SetSingleProgressBarValue), new object[] { string.Format("正在保存{0}......", accountName), 80 });
                        // Saving happens per account inside the loop, so a failure part-way leaves
                        // the earlier accounts' files already written.
                        agDataModel.SaveAsExcel(fileName, extendName, filePath);
                        this.Invoke(new Action<string>(superProgressBar.SetProgressBarMsg), new object[] { string.Format("{0}导出完成", accountName) });
                        this.Invoke(new Action<string, int>(this.superProgressBar.SetSingleProgressBarValue), new object[] { string.Format("{0}导出完成", accountName), 100 });
                        // The overall bar advances by one for each account processed.
                        this.Invoke(new Action<int>(superProgressBar.AddProgressBarValue), new object[] { 1 });
                        #endregion
                    }
                }


                // Runs only after every account in every media entry has been saved.
                this.Invoke(new Action<bool>(allPausedProcess), new object[] { true });
                //弹框提示
                TimerWork(true);
            }
        }

        #endregion

    }
}
