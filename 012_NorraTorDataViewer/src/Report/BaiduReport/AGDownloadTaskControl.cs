/*
 * Shows a list of report download tasks in a DevExpress banded grid and lets the user open or
 * export the file of a finished task. Assigning DataSource binds the list and runs init, which
 * applies FilterString, so FilterString must be set before DataSource to take effect. The open
 * link writes the report name, user name and user id to a text file under the data path, then
 * starts AGReport.exe from the application folder. The save link reads the task's tab-separated
 * .csv file into a SpreadsheetGear workbook in blocks of rows, using isLastIndex to spread rows
 * over sheets, and then passes the workbook to CLFunction.SaveAsExcel.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid;

using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.DataController;
using NorraTor.Function;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using SpreadsheetGear.Windows.Forms;

namespace NorraTor.DataViewer.Report.BaiduReport {
	public partial class AGDownloadTaskControl: UserControl {
		/// <summary>
		/// Filter expression that init copies into the view; changing it after DataSource is
		/// assigned does nothing until DataSource is assigned again.
		/// </summary>
		string filterString = string.Empty;

		/// <summary>
		/// Write-only switches that show or hide the designer's columns of the same name.
		/// </summary>
		public bool FileSizeVisible {
			set {
				fileSize.Visible = value;
			}
		}
		public bool FinishedTimeVisible {
			set {
				finishedTime.Visible = value;
			}
		}
		public bool OpenFileVisible {
			set {
				openFile.Visible = value;
			}
		}
		public bool SaveFileVisible {
			set {
				saveFile.Visible = value;
			}
		}
		public bool DownloadProgressVisible {
			set {
				downloadProgress.Visible = value;
			}
		}
		/// <summary>
		/// Every read rebuilds and returns the same shared list instance, so a list obtained
		/// earlier changes along with it; the result is null if reading the selection throws.
		/// </summary>
		public BindingList<AGReportDownloadTask> SelectedAGReportDownloadTaskList {
			get {
				return getSelectedAGReportDownloadTasks();
			}
		}

		public string FilterString {
			get {
				return filterString;
			}
			set {
				filterString = value;
			}
		}
		/// <summary>
		/// Write-only; each assignment also reruns init, which reapplies filterString and puts a
		/// new ToolTipController on the grid.
		/// </summary>
		public BindingList<AGReportDownloadTask> DataSource {
			set {
				grid.DataSource = value;
				init();
			}
		}

		public int ViewRowCount {
			get {
				return bandedGridView.RowCount;
			}
		}

		BindingList<AGReportDownloadTask> selectedAGReportDownloadTaskList = new BindingList<AGReportDownloadTask>();
		/// <summary>
		/// Folder of downloaded report files, computed once per control; both link handlers look
		/// for path + ReportName + ".csv".
		/// </summary>
		private string path = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + @"\BaiduReport\";

		public AGDownloadTaskControl() {
			InitializeComponent();
			DataViewer.CustomFilterSetting.SetGridViewColumnFilter(this.bandedGridView);
		}

		private void init() {
			downloadStatus.FilterMode = ColumnFilterMode.Value;
			((BandedGridView)grid.MainView).ActiveFilterString = filterString;
			this.bandedGridView.OptionsDetail.EnableMasterViewMode = false;
			// The status column cannot be filtered and the filter panel is never shown, so the
			// filterString set in init stays out of the user's view.
			downloadStatus.OptionsFilter.AllowFilter = false;
			bandedGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;

			//设置提示，在里面能设置tooltip的样式、位置及相关设置等等。
			grid.ToolTipController = new ToolTipController();
			// Hovering over a grid cell raises this event; the handler decides whether a tooltip
			// appears.
			grid.ToolTipController.GetActiveObjectInfo += ToolTipController_GetActiveObjectInfo;
		}

		/// <summary>
		/// Reads each selected row handle in turn; a handle whose row is not an
		/// AGReportDownloadTask still adds an entry, which is null because of the as cast.
		/// </summary>
		private BindingList<AGReportDownloadTask> getSelectedAGReportDownloadTasks() {
			try {
				selectedAGReportDownloadTaskList.Clear();
				for(int i = 0; i < ((BandedGridView)grid.MainView).SelectedRowsCount; i++) {
					int selectedRowHanle = ((BandedGridView)grid.MainView).GetSelectedRows()[i];
					AGReportDownloadTask agReportDownloadTask = grid.MainView.GetRow(selectedRowHanle) as AGReportDownloadTask;
					this.selectedAGReportDownloadTaskList.Add(agReportDownloadTask);
				}
				return this.selectedAGReportDownloadTaskList;
			} catch(Exception e) {
				CLLog.Error("执行getSelectedAGReportDownloadTasks()时发生错误！", e);
				return null;
			}
		}

		private void openLink_Click(object sender, EventArgs e) {
			Cursor = Cursors.WaitCursor;
			int rowHandle = this.bandedGridView.FocusedRowHandle;
            // A negative handle, meaning there is no data row, skips the handler and only resets
            // the cursor.
            if (rowHandle > -1)
            {
                bandedGridView.SelectRow(rowHandle);
                var agReportDownloadTask = grid.MainView.GetRow(rowHandle) as AGReportDownloadTask;
                // Only tasks whose status value is "finished" (the value key from the status
                // combo's items) can be opened.
                if (agReportDownloadTask.DownloadStatus != "finished") {
                    Cursor = Cursors.Default;
                    return;
                }
                // Because the file is deleted first, the append flag has no effect and the file
                // ends up holding one record: ReportName|UserName|UserID, with no newline.
                System.IO.File.Delete(NorraTor.Common.UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\LogFile\\AGReportViewConfig.txt");
                string logFilePath = agReportDownloadTask.ReportName;
                TextWriter writer = new StreamWriter(NorraTor.Common.UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\LogFile\\AGReportViewConfig.txt", true, Encoding.GetEncoding("GB2312"));///如果文件存在，则附加
                writer.Write(string.Format("{0}|{1}|{2}", logFilePath, UserInfoHelper.GetInstance().Account.UserName, UserInfoHelper.GetInstance().Account.AuthHeader.UserID));
                writer.Close();
                // The data file is checked only after the config record has been written.
                string dataFilePath = path + logFilePath + ".csv";
                if(!File.Exists(dataFilePath)) {
                    Cursor = Cursors.Default;
                    InfoBox.Show("没有找到对应的文件！");
                    return;
                }
                // The program is started with no arguments.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(System.Windows.Forms.Application.StartupPath + "\\AGReport.exe"));
			}
			Cursor = Cursors.Default;
		}

		private void saveLink_Click(object sender, EventArgs e) {
			int rowHandle = this.bandedGridView.FocusedRowHandle;
            if (rowHandle > -1)
            {
                bandedGridView.SelectRow(rowHandle);
                var agReportDownloadTask = grid.MainView.GetRow(rowHandle) as AGReportDownloadTask;
                // A missing row or an unfinished task returns without any message.
                if(agReportDownloadTask == null || agReportDownloadTask.DownloadStatus != "finished") {
                    return;
                }
                string logFilePath = agReportDownloadTask.ReportName;
                #region 检查文件是存在
                if(!File.Exists(path + logFilePath + ".csv")) {//如果文件不存在则弹提示窗返回
                    InfoBox.Show("没有找到对应的文件！");
                    return;
                }
                #endregion

                #region 打开文件
                    WorkbookView workbookView = new WorkbookView();

                    // This outer lock is paired with the ReleaseLock after the using block.
                    workbookView.GetLock();

                    int rindex = 0;
                    int tindex = 0;
                    int uindex = 0;
                    // onum marks whether the header line has been read, rindex counts data lines,
                    // tindex counts lines in the current block, and uindex is the block's position
                    // within the current sheet.
                    int onum = 0;
                    int isheet = 0;
                    int rowCount = 1000;  //目前一次写1000行

                    string[] fields;
                    /// 分割线  
                    string[] heads = null;

                    DataTable data = null;

                    StreamReader beReader = new StreamReader(path + logFilePath + ".csv", Encoding.GetEncoding("GB2312"));
                    string strLine = "";

                    //读取csv文件显示  
                    using(beReader) {
                        while((strLine = beReader.ReadLine()) != null) {
                            if(onum == 0) {
                                data = new DataTable();
                                // The header sets the column count, named column0, column1 and so
                                // on. Its text goes to the sheet only after all lines are read,
                                // and each data line must have no more fields than the header has.
                                heads = strLine.Split('\t');

                                for(int i = 0; i < heads.Length; i++) {
                                    data.Columns.Add("column" + i);
                                }
                                onum++;

                            } else {
                                // This is evaluated with the count of lines read before this one;
                                // it picks the target sheet and can shrink rowCount for the final
                                // block of a sheet.
                                bool lastBlockOfSheet = isLastIndex(workbookView, rindex, ref isheet, ref rowCount);
                                fields = strLine.Split('\t');
                                for(int i = 0; i < fields.Length; i++) {
                                    fields[i] = fields[i].Trim('\"');
                                }
                                data.Rows.Add(fields);
                                tindex++;

                                // A full block is written starting at row uindex*1000+1 because
                                // row 0 is kept for the header; for example, block 1 fills rows
                                // 1001 to 2000.
                                if(tindex == rowCount) {
                                    workbookView.GetLock();
                                    workbookView.ActiveWorkbook.Worksheets[isheet].Cells[uindex * 1000 + 1, 0].CopyFromDataTable(data, SpreadsheetGear.Data.SetDataFlags.NoColumnHeaders);
                                    workbookView.ReleaseLock();
                                    data.Clear();
                                    tindex = 0;

                                    // After a sheet's last block, uindex returns to 0 so the next
                                    // block starts at row 1.
                                    if(lastBlockOfSheet) {
                                        uindex = 0;
                                    } else {
                                        uindex++;
                                    }
                                }
                                rindex++;
                            }

                        }
                        // Runs only when at least one data line was read. The header is written,
                        // styled, filtered and frozen on sheet 0 only.
                        if(data != null && rindex > 0) {
                            workbookView.GetLock();
                            workbookView.ActiveWorkbook.Worksheets[0].Cells[0, 0].EntireRow.Clear();
                            for(int i = 0; i < heads.Length; i++) {
                                workbookView.ActiveWorkbook.Worksheets[0].Cells[0, i].Value = heads[i];
                            }
                            workbookView.ActiveWorkbook.Worksheets[0].Cells[0, 0, 0, heads.Length - 1].Interior.Color = Color.FromArgb(225, 225, 225);
                            workbookView.ActiveWorkbook.Worksheets[0].Cells[0, 0, 0, heads.Length - 1].Borders.Color = Color.FromArgb(150, 150, 150);
                            workbookView.ActiveWorkbook.Worksheets[0].Cells.AutoFilter();
                            workbookView.ActiveWorkbook.Worksheets[0].WindowInfo.SplitRows = 1;
                            workbookView.ActiveWorkbook.Worksheets[0].WindowInfo.FreezePanes = true;

                            // Writes the leftover partial block; for example, 2500 data lines give
                            // full blocks at rows 1 and 1001 and this writes the last 500 at row
                            // 2001.
                            if(data.Rows.Count > 0) {
                                workbookView.ActiveWorkbook.Worksheets[isheet].Cells[uindex * 1000 + 1, 0].CopyFromDataTable(data, SpreadsheetGear.Data.SetDataFlags.NoColumnHeaders);
                            }

                            workbookView.ReleaseLock();
                            data.Clear();
                        }
                    }
                    workbookView.ReleaseLock();
                    // Also reached when the file has no data lines, in which case the workbook
                    // stays empty.
                    CLFunction.SaveAsExcel(workbookView);

                #endregion
			}
		}

        /// <summary>
        /// Data rows per sheet: one less than the 1,048,576 rows of an xlsx sheet.
        /// </summary>
        private const int sheetRow = 1048575;

        /// <summary>
        /// Sets isheet to ceil(allnum/sheetRow)-1, clamped to 0, and adds worksheets until that
        /// index exists. For example, allnum 1048575 gives sheet 0 and 1048576 gives sheet 1. It
        /// returns true once the row falls past 1048000 on its sheet, when rowCount becomes 575 so
        /// that the last block fills rows 1048001 to 1048575.
        /// </summary>
        private bool isLastIndex(WorkbookView wbv, int allnum, ref int isheet, ref int rowCount)
        {

            isheet = allnum / sheetRow + (allnum % sheetRow == 0 ? 0 : 1) - 1;
            if (isheet == -1)
            {
                isheet = 0;
            }
            wbv.GetLock();
            while (wbv.ActiveWorkbook.Worksheets.Count <= isheet)
            {
                wbv.ActiveWorkbook.Worksheets.Add();
            }
            wbv.ReleaseLock();
            rowCount = 1000;
            int lastIndex = 0;

            lastIndex = allnum - isheet * sheetRow;

            if ((lastIndex) > (1048000))
            {
                rowCount = 575;
                return true;
            }

            return false;


        }  
		  
        /// <summary>
        /// Shows ErrorMsg as a tooltip over a failed row's status cell. The column is matched by
        /// its caption text, so renaming the caption stops the tooltip.
        /// </summary>
        private void ToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e) {
			//只有当e. SelectedControl是当前表格时，才设置tooltip。
            if (e.SelectedControl != grid) return;

			BandedGridView view = this.bandedGridView;

			//计算出要显示的行的信息
			GridHitInfo hi = view.CalcHitInfo(e.ControlMousePosition.X, e.ControlMousePosition.Y);

			//只有当鼠标停点的地方有行并且是第二列“下载状态”时，才提示。
			if(this.bandedGridView.RowCount > 0 && hi.InRowCell && hi.Column.Caption == "下载状态") {

				#region 操作

				AGReportDownloadTask agReportDownloadTask = grid.MainView.GetRow(hi.RowHandle) as AGReportDownloadTask;
				if(agReportDownloadTask != null) {
					// "fail" is the value key of the status combo's 下载失败 item.
					if(agReportDownloadTask.DownloadStatus == "fail") {
						if(agReportDownloadTask.ErrorMsg != string.Empty) {
							//如果表格有分组，则这里的hi.RowHandle有可能重复，就会有提示消失的问题
							//所以在这里将tooltip对象的id进行了修改，目前的id为‘鼠标点击点id’+‘所在列的RowHandle’
							object tollTipObject = hi.HitTest.ToString() + hi.RowHandle.ToString();
							ToolTipControlInfo toolTip = null;
							toolTip = new ToolTipControlInfo(tollTipObject, agReportDownloadTask.ErrorMsg);
							if(toolTip != null) {
								e.Info = toolTip;
							}
						}
					}
				}

				#endregion
			}
		}

		/// <summary>
		/// 选中聚焦的行
		/// </summary>
		public void GridViewSelFocusedRow() {
			// Refreshes first so the focused handle matches the current data. The
			// Begin/EndSelection pair batches the change, which leaves only the focused row
			// selected.
			bandedGridView.RefreshData();
			bandedGridView.BeginSelection();
			bandedGridView.ClearSelection();
			int rowHandle = bandedGridView.FocusedRowHandle;
			bandedGridView.SelectRow(rowHandle);
			bandedGridView.EndSelection();
		}
	}
}
