/*
 * Builds a form where the user types per-account settings (account, budget, IP exclusion, region)
 * into a spreadsheet grid and then submits every filled row for the medium chosen in the combo
 * box. The combo value, read through CurMediaId, decides the column headers, which quick-action
 * tab page is shown and which column the region and IP dialogs read and write. The quick-action
 * handlers take the current grid selection, prefill a dialog from the selected cells when they
 * agree, and write the dialog result back to every selected row. Execute gathers the non-empty
 * rows with GetAccountSettingData and hands them, with the medium id, to FrmExecuteSetting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using NorraTor.Common;
using NorraTor.Controls;
using NorraTor.Function;
using NorraTor.RES;
using NorraTor.RENTETIX;

using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;

using NorraTor.DataViewer.DataViewer.BatchOperate;
using NorraTor.DataViewer.DataViewer.AccSetting;
using System.Reflection;


namespace NorraTor.DataViewer.DataViewer
{
	/// <summary>
	/// 账户设置控制台
	/// </summary>
	public class FrmAccSettingControl : Form
	{
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private Panel panel1;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private LinkLabel inputExampleLink;
		private AGCell inputAgCell;
		private ImgButton clearBtn;
		private ImgButton historyBtn;
		private ImgButton executeBtn;
		private DevExpress.XtraEditors.LabelControl tipLabel;
		private DevExpress.XtraEditors.ImageComboBoxEdit cmbMedium;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private ImgButton regionSettingBtn;
        private ImgButton btn_excludeIp;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private ImgButton imgButton1;
        private ImgButton imgButton2;
        private LinkLabel linkHelp;

        /// <summary>
        /// Header texts and column widths form pairs matched by index, so each header array must be
        /// the same length as its width array; this pair is the Baidu layout and is also used at
        /// construction.
        /// </summary>
        private String[] header = { "账户", "预算限制", "推广地域" };
        private double[] width = { 20, 10, 30 };


        /// <summary>
        /// Layout applied when the 360 medium is selected; column 2 here holds the IP exclusion
        /// text that btn_excludeIp writes.
        /// </summary>
        private String[] header_360 = { "账户", "预算", "IP排除" };
        private double[] width_360 = { 20, 20, 30 };
        /// <summary>
        /// Sogou layout: IP exclusion stays in column 2 and region moves to column 3, which matches
        /// the non-Baidu column choice in the region handlers.
        /// </summary>
        private String[] header_sogou = { "账户", "预算", "IP排除", "推广地域" };
        private double[] width_sogou = { 20, 20, 30, 40 };

        private String[] header_sm = { "账户", "预算限制", "IP排除", "推广地域" };
        private double[] width_sm = { 20, 20, 30, 40 };

        /// <summary>
        /// Keeps the last region list confirmed in the region dialog; the grid cells, not this
        /// field, are what GetAccountSettingData reads.
        /// </summary>
        private List<String> regionList = null;
        /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public FrmAccSettingControl()
		{
			InitializeComponent();
            // The Baidu headers are laid out before the combo gets its items, so the grid has a
            // format even before any selection event.
            inputAgCell.InitWorkSheetFormat(header, width);

			// The second argument is the item value that EditValue returns, which CurMediaId and
			// the handlers then compare against MediaType members.
			cmbMedium.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("百度搜索推广", 1, -1));
			cmbMedium.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("搜狗搜索推广", 3, -1));
			cmbMedium.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("360搜索推广", 10, -1));
			cmbMedium.SelectedIndex = 0;
		}

		private void budgetSettingBtn_ControlSelected(object sender)
		{
			FrmBudgetSetting frm = new FrmBudgetSetting();
			// RangeSelection may hold several separate areas, so both reading and writing walk
			// every area and every row inside it.
			IRange range = this.inputAgCell.Workbook.RangeSelection;
			double budget = 0;
			string budgetType = string.Empty;

            // GetBudget prefills the dialog only when all selected rows agree; otherwise it passes
            // an empty type and -1.
            GetBudget(range, ref budgetType, ref budget);

			frm.BudgetType = budgetType;
			frm.Budget = budget;

            if (frm.ShowDialog() == DialogResult.OK)
            {
                //预算值
                int areaCount = range.AreaCount;
                for (int i = 0; i < areaCount; i++)
                {
                    int rowCount = range.Areas[i].RowCount;
                    for (int j = 0; j < rowCount; j++)
                    {
                        // Cells are indexed relative to the area, so column 1 gets the budget type
                        // and column 2 the amount for each selected row.
                        range.Areas[i].Cells[j, 1].Value = frm.BudgetType;
                        range.Areas[i].Cells[j, 2].Value = frm.Budget;
                    }
                }
            }
		}

        /// <summary>
        /// Reads budget type from column 1 and amount from column 2 of every selected row and
        /// returns the shared values, or an empty type and -1 as soon as two rows differ. Example:
        /// rows (日预算, 100) and (日预算, 100) give 日预算 and 100; if the second amount is 200 the result
        /// becomes empty and -1.
        /// </summary>
        private void GetBudget(IRange range, ref string budgetType, ref double budget)
        {
            int areaCount = range.AreaCount;
            bool isFirst = true;
            for (int i = 0; i < areaCount; i++)
            {
                int rowCount = range.Areas[i].RowCount;
                for (int j = 0; j < rowCount; j++)
                {
                    // -1 marks a missing or unparsable amount, so an empty cell and text such as
                    // "abc" both compare as -1.
                    double dBudget = -1;                    
                    //预算值
                    if (range.Areas[i].Cells[j, 2].Value != null)
                    {
                        string sBudget = range.Areas[i].Cells[j, 2].Value.ToString().Trim();
                        
                        if (!double.TryParse(sBudget, out dBudget))
                        {
                            dBudget = -1;
                        }
                    }

                    //预算类型
                    string curBudgetType = string.Empty;
                    if (range.Areas[i].Cells[j, 1].Value != null)
                    {
                        curBudgetType = range.Areas[i].Cells[j, 1].Value.ToString().Trim();
                    }

                    //第一行
                    if (isFirst)
                    {
                        budget = dBudget;
                        budgetType = curBudgetType;

                        isFirst = false;
                    }
                    else
                    {
                        //预算类型不同或者无限制的情况下预算不同则不显示预算
                        if (budgetType == "无限制")
                        {
                            if (budgetType != curBudgetType)
                            {
                                budget = -1;
                                budgetType = string.Empty;
                                return;
                            }
                        }
                        else
                        {
                            if (budget != dBudget || budgetType != curBudgetType)
                            {
                                budget = -1;
                                budgetType = string.Empty;
                                return;
                            }
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Returns one 8-element string array per grid row that has an account in column 0; only
		/// indexes 0 to 3 are filled from the cells and the rest stay "". Errors are logged and the
		/// rows gathered so far are returned, never null.
		/// </summary>
		private List<String[]> GetAccountSettingData()
		{
			List<string[]> accountList = new List<string[]>();
            string[] accountInfo = null; 

			try
			{
				// The lock is taken before reading the workbook and released in finally, so an
				// exception while reading cells cannot leave it held.
				this.inputAgCell.Workbook.GetLock();

				int dataRowNum = this.inputAgCell.Workbook.ActiveWorkbook.Worksheets[0].UsedRange.RowCount;

				IRange cells = this.inputAgCell.Workbook.ActiveWorkbook.Worksheets[0].Cells;

                // Starting at index 1 skips the header row written by InitWorkSheetFormat; the
                // loop stops before UsedRange.RowCount.
                for (int i = 1; i < dataRowNum; i++)
				{
					// A row whose first four cells are all blank is skipped before any array is
					// built.
					if (isNullOrEmptyRow(cells[i, 0, i, 3], 4))
						continue;
					accountInfo = new string[8]{ "", "", "", "", "", "", "", ""};

					//账户
					if (cells[i, 0].Value != null)
						accountInfo[0] = cells[i, 0].Value.ToString().Trim();
					//预算限制
					if (cells[i, 1].Value != null)
						accountInfo[1] = cells[i, 1].Value.ToString().Trim();
                    //inputIp
                    if (cells[i, 2].Value != null)
                        accountInfo[2] = cells[i, 2].Value.ToString().Trim();
					//地域
					if (cells[i, 3].Value != null)
						accountInfo[3] = cells[i, 3].Value.ToString().Trim();
					//账户名或账户id为空，则不加入集合
					if (String.IsNullOrEmpty(accountInfo[0]))
						continue;

					accountList.Add(accountInfo);
				}
			}
			catch (Exception e)
			{
				CLLog.Error(e.Message, e);
			}
			finally
			{
				this.inputAgCell.Workbook.ReleaseLock();
			}
			return accountList;
		}

		/// <summary>
		/// Counts cells in the first colCount columns of the range that are null or
		/// whitespace-only, and reports the row as empty only when that count equals colCount; a
		/// null range also counts as empty.
		/// </summary>
		private bool isNullOrEmptyRow(IRange row, int colCount)
		{
			if (row == null)
				return true;

			int nullOrEmptyCount = 0;
			for (int i = 0; i < colCount; i++)
			{
				if (row[0, i].Value == null || row[0, i].Text.Trim().Length == 0)
				{
					nullOrEmptyCount++;
				}
			}
			if (nullOrEmptyCount == colCount)
				return true;
			else
				return false;
		}

        /// <summary>
        /// 地域设置
        /// </summary>
        /// <param name="sender"></param>
		private void regionSettingBtn_ControlSelected(object sender)
		{
            // The dialog is opened for account regions and told the current medium.
            FrmRegion frm = new FrmRegion(RegionType.Account);
            frm.MediaId = CurMediaId;
            IRange range = this.inputAgCell.Workbook.RangeSelection;
            string sregions = SelectedCellRegion;
            //有值则设置初始值
            if (!string.IsNullOrEmpty(sregions))
            {
                // Stored text may be separated by '|' or ','; both are split so either form seeds
                // the dialog's initial list.
                string[] regions = sregions.Split(new char[] { '|', ',' }, StringSplitOptions.RemoveEmptyEntries);
                List<string> regs = new List<string>(regions);
                frm.InitList = regs;
            }
            if (frm.ShowDialog() == DialogResult.OK)
            {
                regionList = frm.SelectedRegion;
                int areaCount = range.AreaCount;
                for (int i = 0; i < areaCount; i++)
                {
                    int rowCount = range.Areas[i].RowCount;
                    for (int j = 0; j < rowCount; j++)
                    {
                        // Rows are addressed as area start row plus offset on the active sheet;
                        // Baidu keeps regions in column 2, every other medium in column 3.
                        // ListToString yields null for an empty selection, which clears the cells.
                        inputAgCell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[j + range.Areas[i].Row, CurMediaId == (int)MediaType.Baidu ? 2 : 3].Value = ListToString(frm.SelectedRegion);
                    }
                }
            }
		}

        /// <summary>
        /// 选中单元格区域范围是否都是相同区域范围
        /// 
        /// 是则直接返回该方域范围 否则返回空
        /// </summary>
        public string SelectedCellRegion
        {
            // Collects the distinct non-empty region texts of all selected rows, reading the same
            // column the region handler writes. More than one distinct text gives null; otherwise
            // the text of the last cell visited is returned.
            get
            {
                string value = null;
                WorkbookView wb_view = this.inputAgCell.Workbook;
                wb_view.GetLock();
                IRange range = this.inputAgCell.Workbook.RangeSelection;
                HashSet<string> regions = new HashSet<string>();
                int areaCount = range.AreaCount;
                for (int i = 0; i < areaCount; i++)
                {
                    int rowCount = range.Areas[i].RowCount;
                    for (int j = 0; j < rowCount; j++)
                    {
                        value = wb_view.ActiveWorkbook.ActiveWorksheet.Cells[j + range.Areas[i].Row, CurMediaId == (int)MediaType.Baidu ? 2 : 3].Text;
                        if (!string.IsNullOrEmpty(value))
                        {
                            if (regions.Count == 0)
                                regions.Add(value);
                            else
                            {
                                if (!regions.Contains(value))
                                    regions.Add(value);
                            }
                        }
                    }
                }
                wb_view.ReleaseLock();
                if (regions.Count > 1)
                {
                    value = null;
                }
                return value;
            }
        }

        /// <summary>
        /// Joins the list with commas and drops the trailing one, e.g. ["A", "B"] becomes "A,B"; a
        /// null or empty list gives null rather than "".
        /// </summary>
        private string ListToString(List<string> strList)
        {
            if (strList == null || strList.Count == 0)
                return null;
            StringBuilder sb = new StringBuilder();
            foreach (string val in strList)
            {
                sb.Append(val).Append(",");
            }
            return sb.ToString().TrimEnd(',');
        }

		private void clearBtn_ControlSelected(object sender)
        {
            // Emptying the sheet also removes the header row, so the layout for the current medium
            // is applied again afterwards.
            this.inputAgCell.EmptyWorkbookView(inputAgCell.Workbook.ActiveTabIndex);

            if (CurMediaId == (int)MediaType.Baidu)
            {
                inputAgCell.InitWorkSheetFormat(header, width);
            }
            else if (CurMediaId == (int)MediaType.Qihoo)
            {
                inputAgCell.InitWorkSheetFormat(header_360, width_360);
            }
            else if (CurMediaId == (int)MediaType.Sogou)
            {
                inputAgCell.InitWorkbookFormat(header_sogou, width_sogou);
            }
            else if (CurMediaId == (int)MediaType.SM)
            {
                inputAgCell.InitWorkSheetFormat(header_sm, width_sm);
            }
		}

		private void historyBtn_ControlSelected(object sender)
		{
			FrmSettingHistory frm = new FrmSettingHistory();
			frm.ShowDialog();
		}

        private void executeBtn_ControlSelected(object sender)
        {
            // Only rows with an account name reach this point; blank and account-less rows were
            // dropped when gathering.
            List<string[]> accountInfos = GetAccountSettingData();
            if (accountInfos == null || accountInfos.Count == 0)
            {
                InfoBox.Show("请先添加数据！", "提示");
                return;
            }
            // The user confirms with the number of accounts about to change; cancelling leaves the
            // grid untouched.
            if (InfoBox.Show("本次操作将修改 " + accountInfos.Count + " 个账户的设置\n确认执行吗？", "提示", "执行", "取消") == DialogResult.OK)
            {
                FrmExecuteSetting frm = new FrmExecuteSetting();
                // The medium id is read from the combo at execute time, so the rows are sent with
                // whatever medium is selected now.
                frm.MediaId = Convert.ToInt32(cmbMedium.EditValue);
                frm.AccList = accountInfos;
                // ExecuteUpdate is called before the dialog is shown, so the form already has the
                // update started when it appears.
                frm.ExecuteUpdate();
                frm.ShowDialog();
            }
        }

        

        /// <summary>
        /// For Baidu, returns false if any row's column-1 text is not 无限制, 日预算 or 周预算, including ""
        /// for a blank cell; for every other medium it returns true.
        /// </summary>
        private bool CheckBudgetType(List<string[]> accountInfos) {
            bool result = true;
            int mediaId = Convert.ToInt32(cmbMedium.EditValue);
            if (mediaId == (int)MediaType.Baidu)
            {
                string budgetType;
                foreach (string[] inputs in accountInfos)
                {
                    budgetType = inputs[1];
                    if (!(budgetType == "无限制" || budgetType == "日预算" || budgetType == "周预算"))
                    {
                        result = false;
                    }
                }
            }
            return result;
        }

		private void inputExampleLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Only Baidu and 360 have an embedded template; for other media the stream stays null
			// and the user gets the not-found message after picking a file.
			Stream downFileReader = null;
            int mediaId = Convert.ToInt32(cmbMedium.EditValue);
            if (mediaId == (int)MediaType.Baidu)
            {
                downFileReader = Assembly.GetAssembly(typeof(ResClass)).GetManifestResourceStream("NorraTor.RES.Model.csv");
            }
            else if (mediaId == (int)MediaType.Qihoo)
            {
                downFileReader = Assembly.GetAssembly(typeof(ResClass)).GetManifestResourceStream("NorraTor.RES.QihooTemp.csv");
            }
			SaveFileDialog localSfd = new SaveFileDialog();
			localSfd.Filter = "(*.csv)|*.csv|(*.xlsx)|*.xlsx|(*.txt)|*.txt";
			localSfd.FileName = "账户设置输入示例文件";
			if (localSfd.ShowDialog() == DialogResult.OK)
			{
				string fileName = localSfd.FileName;
				// The chosen path is split at its last backslash so a blank file name can fall
				// back to the default .csv name.
				string exportName = fileName.Substring(fileName.LastIndexOf(@"\") + 1);
				string exportPath = fileName.Substring(0, fileName.LastIndexOf(@"\"));
				if (String.IsNullOrEmpty(exportName))
				{
					exportName = "账户设置输入示例文件.csv";
				}
                if (downFileReader != null)
                {
                    // The template text is copied as-is with Encoding.Default whatever extension
                    // was picked in the save dialog.
                    using (StreamReader sr = new StreamReader(downFileReader, Encoding.Default))
                    {
                        using (StreamWriter sw = new StreamWriter(exportPath + "\\" + exportName, false, Encoding.Default))
                        {
                            sw.Write(sr.ReadToEnd());
                        }
                    }
                }
                else
                {
                    MessageBox.Show("查看输入示例文件错误（原模板文件未找到）！");
                }
			}
		}

        private void cmbMedium_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = cmbMedium.SelectedIndex;
            
            // The medium id, not the index, decides the layout; SM reuses the IP-exclusion tab
            // page shown for 360.
            int mediaId = Convert.ToInt32(cmbMedium.EditValue);
            if (mediaId == (int)MediaType.Baidu)
            {
                inputAgCell.InitWorkSheetFormat(header, width);                
                xtraTabControl1.SelectedTabPage = xtraTabPage1;
            }
            else if (mediaId == (int)MediaType.Qihoo)
            {
                inputAgCell.InitWorkSheetFormat(header_360, width_360);
                xtraTabControl1.SelectedTabPage = xtraTabPage2;
            
            }else if (mediaId == (int)MediaType.Sogou) {
                inputAgCell.InitWorkbookFormat(header_sogou, width_sogou);
                xtraTabControl1.SelectedTabPage = xtraTabPage3;
            }
            else if (mediaId == (int)MediaType.SM)
            {
                inputAgCell.InitWorkSheetFormat(header_sm, width_sm);
                xtraTabControl1.SelectedTabPage = xtraTabPage2;
            }
            // The grid is emptied after the new headers are set, so switching medium discards
            // entered rows.
            inputAgCell.EmptyWorkbookView(0);
        }


        /// <summary>
        /// Read from the combo on every access; nothing is cached, so a switch of medium takes
        /// effect at once for all handlers.
        /// </summary>
        public int CurMediaId {
            get {
                return Convert.ToInt32(cmbMedium.EditValue);
            }
        }

        /// <summary>
        /// IP排除
        /// </summary>
        /// <param name="sender"></param>
        private void btn_excludeIp_ControlSelected(object sender)
        {
            // The dialog is prefilled from the selected cells only when they all hold the same IP
            // text.
            FrmExcludeIp frm = new FrmExcludeIp();
            frm.SelectedExcludeIp = SelectedCellExcludeIp;

            if (frm.ShowDialog() == DialogResult.OK) {
                
                List<string> ips = frm.Ips;
                string ipstr = string.Empty;
                // The returned IPs are joined with '|', e.g. "a" and "b" give "a|b"; an empty list
                // writes "" into the cells.
                foreach(string ip in ips)
                {
                    if (ipstr == string.Empty)
                        ipstr = ip;
                    else 
                        ipstr = ipstr + "|" + ip;
                }

                WorkbookView wb_view = this.inputAgCell.Workbook;
                wb_view.GetLock();
                IRange range = this.inputAgCell.Workbook.RangeSelection;
                int areaCount = range.AreaCount;
                for (int i = 0; i < areaCount; i++)
                {
                    int rowCount = range.Areas[i].RowCount;
                    for (int j = 0; j < rowCount; j++)
                    {
                        // IP exclusion is always written to column 2 of the active sheet, for
                        // every selected row in every area.
                        wb_view.ActiveWorkbook.ActiveWorksheet.Cells[j + range.Areas[i].Row, 2].Value = ipstr;
                    }
                }
                
                wb_view.ReleaseLock();
            }
            
        }

        /// <summary>
        /// 选中单元格区域范围是否都是相同IP排除
        /// 
        /// 是则直接返该ip否则返回空
        /// </summary>
        public string SelectedCellExcludeIp
        {
            // Same scan as SelectedCellRegion but fixed to column 2: more than one distinct
            // non-empty text gives null, otherwise the text of the last cell visited.
            get
            {
                string value = null;
                WorkbookView wb_view = this.inputAgCell.Workbook;
                wb_view.GetLock();
                IRange range = this.inputAgCell.Workbook.RangeSelection;
                HashSet<string> excludeips = new HashSet<string>();
                int areaCount = range.AreaCount;
                for (int i = 0; i < areaCount; i++)
                {
                    int rowCount = range.Areas[i].RowCount;
                    for (int j = 0; j < rowCount; j++)
                    {
                        value = wb_view.ActiveWorkbook.ActiveWorksheet.Cells[j + range.Areas[i].Row, 2].Text;
                        if (!string.IsNullOrEmpty(value))
                        {
                            if (excludeips.Count == 0)
                                excludeips.Add(value);
                            else
                            {
                                if (!excludeips.Contains(value))
                                    excludeips.Add(value);
                            }
                        }
                    }
                }
                wb_view.ReleaseLock();
                if (excludeips.Count > 1)
                {
                    value = null;
                }
                return value;
            }
        }

        private void linkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the help page in Internet Explorer as a separate process; the form does not
            // wait for it.
            System.Diagnostics.Process.Start("iexplore.exe", "http://support.example/?p=1612/#account");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, not from a finalizer, before
            // the base Form cleans up its own controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAccSettingControl));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.inputAgCell = new NorraTor.Controls.AGCell();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.inputExampleLink = new System.Windows.Forms.LinkLabel();
            this.tipLabel = new DevExpress.XtraEditors.LabelControl();
            this.executeBtn = new NorraTor.Controls.ImgButton();
            this.historyBtn = new NorraTor.Controls.ImgButton();
            this.clearBtn = new NorraTor.Controls.ImgButton();
            this.cmbMedium = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.regionSettingBtn = new NorraTor.Controls.ImgButton();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.btn_excludeIp = new NorraTor.Controls.ImgButton();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.imgButton2 = new NorraTor.Controls.ImgButton();
            this.imgButton1 = new NorraTor.Controls.ImgButton();
            this.linkHelp = new System.Windows.Forms.LinkLabel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbMedium.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            this.xtraTabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl1.Location = new System.Drawing.Point(17, 15);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(90, 24);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "媒体类型：";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl2.Location = new System.Drawing.Point(16, 56);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(90, 24);
            this.labelControl2.TabIndex = 0;
            this.labelControl2.Text = "快捷操作：";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.AutoScroll = true;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.inputAgCell);
            this.panel1.Location = new System.Drawing.Point(16, 102);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1229, 428);
            this.panel1.TabIndex = 3;
            // 
            // inputAgCell
            // 
            this.inputAgCell.AGCellFormat = null;
            this.inputAgCell.AGCellFormatWidth = null;
            this.inputAgCell.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.inputAgCell.DelAsWholeRow = false;
            this.inputAgCell.LinkColumn = -1;
            this.inputAgCell.LinkFileNameDic = ((System.Collections.Generic.Dictionary<int, string>)(resources.GetObject("inputAgCell.LinkFileNameDic")));
            this.inputAgCell.Location = new System.Drawing.Point(32, 31);
            this.inputAgCell.Margin = new System.Windows.Forms.Padding(4);
            this.inputAgCell.Name = "inputAgCell";
            this.inputAgCell.Size = new System.Drawing.Size(1161, 354);
            this.inputAgCell.TabIndex = 0;
            // 
            // labelControl3
            // 
            this.labelControl3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl3.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl3.Location = new System.Drawing.Point(776, 55);
            this.labelControl3.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(342, 24);
            this.labelControl3.TabIndex = 0;
            this.labelControl3.Text = "仅填写需要更改项，不更改内容不需要填写";
            // 
            // inputExampleLink
            // 
            this.inputExampleLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.inputExampleLink.AutoSize = true;
            this.inputExampleLink.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.inputExampleLink.Location = new System.Drawing.Point(1149, 61);
            this.inputExampleLink.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.inputExampleLink.Name = "inputExampleLink";
            this.inputExampleLink.Size = new System.Drawing.Size(80, 18);
            this.inputExampleLink.TabIndex = 4;
            this.inputExampleLink.TabStop = true;
            this.inputExampleLink.Text = "输入示例";
            this.inputExampleLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.inputExampleLink_LinkClicked);
            // 
            // tipLabel
            // 
            this.tipLabel.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tipLabel.Location = new System.Drawing.Point(453, 57);
            this.tipLabel.Margin = new System.Windows.Forms.Padding(4);
            this.tipLabel.Name = "tipLabel";
            this.tipLabel.Size = new System.Drawing.Size(315, 20);
            this.tipLabel.TabIndex = 113;
            this.tipLabel.Text = "（注：使用快捷操作时请先选中要设置的整行）";
            // 
            // executeBtn
            // 
            this.executeBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.executeBtn.BackColor = System.Drawing.Color.Transparent;
            this.executeBtn.BodyImage = ((System.Drawing.Image)(resources.GetObject("executeBtn.BodyImage")));
            this.executeBtn.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("executeBtn.BodyImage_Move")));
            this.executeBtn.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("executeBtn.BodyImage_Selected")));
            this.executeBtn.ControlSize = new System.Drawing.Size(141, 32);
            this.executeBtn.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.executeBtn.LeftImage = null;
            this.executeBtn.LeftImage_Move = null;
            this.executeBtn.LeftImage_Selected = null;
            this.executeBtn.Location = new System.Drawing.Point(1087, 546);
            this.executeBtn.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.executeBtn.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.executeBtn.MainForeColor_Selected = System.Drawing.Color.Black;
            this.executeBtn.MainText = "执行";
            this.executeBtn.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.executeBtn.MainTextPaddingLeft = 0;
            this.executeBtn.Margin = new System.Windows.Forms.Padding(4);
            this.executeBtn.Name = "executeBtn";
            this.executeBtn.Size = new System.Drawing.Size(141, 32);
            this.executeBtn.TabIndex = 112;
            this.executeBtn.ThisControlSelected = false;
            this.executeBtn.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.executeBtn_ControlSelected);
            // 
            // historyBtn
            // 
            this.historyBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.historyBtn.BackColor = System.Drawing.Color.Transparent;
            this.historyBtn.BodyImage = ((System.Drawing.Image)(resources.GetObject("historyBtn.BodyImage")));
            this.historyBtn.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("historyBtn.BodyImage_Move")));
            this.historyBtn.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("historyBtn.BodyImage_Selected")));
            this.historyBtn.ControlSize = new System.Drawing.Size(141, 32);
            this.historyBtn.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.historyBtn.LeftImage = null;
            this.historyBtn.LeftImage_Move = null;
            this.historyBtn.LeftImage_Selected = null;
            this.historyBtn.Location = new System.Drawing.Point(212, 546);
            this.historyBtn.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.historyBtn.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.historyBtn.MainForeColor_Selected = System.Drawing.Color.Black;
            this.historyBtn.MainText = "查看历史记录";
            this.historyBtn.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.historyBtn.MainTextPaddingLeft = 0;
            this.historyBtn.Margin = new System.Windows.Forms.Padding(4);
            this.historyBtn.Name = "historyBtn";
            this.historyBtn.Size = new System.Drawing.Size(141, 32);
            this.historyBtn.TabIndex = 112;
            this.historyBtn.ThisControlSelected = false;
            this.historyBtn.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.historyBtn_ControlSelected);
            // 
            // clearBtn
            // 
            this.clearBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.clearBtn.BackColor = System.Drawing.Color.Transparent;
            this.clearBtn.BodyImage = ((System.Drawing.Image)(resources.GetObject("clearBtn.BodyImage")));
            this.clearBtn.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("clearBtn.BodyImage_Move")));
            this.clearBtn.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("clearBtn.BodyImage_Selected")));
            this.clearBtn.ControlSize = new System.Drawing.Size(141, 32);
            this.clearBtn.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.clearBtn.LeftImage = null;
            this.clearBtn.LeftImage_Move = null;
            this.clearBtn.LeftImage_Selected = null;
            this.clearBtn.Location = new System.Drawing.Point(36, 546);
            this.clearBtn.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.clearBtn.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.clearBtn.MainForeColor_Selected = System.Drawing.Color.Black;
            this.clearBtn.MainText = "清空";
            this.clearBtn.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.clearBtn.MainTextPaddingLeft = 0;
            this.clearBtn.Margin = new System.Windows.Forms.Padding(4);
            this.clearBtn.Name = "clearBtn";
            this.clearBtn.Size = new System.Drawing.Size(141, 32);
            this.clearBtn.TabIndex = 112;
            this.clearBtn.ThisControlSelected = false;
            this.clearBtn.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.clearBtn_ControlSelected);
            // 
            // cmbMedium
            // 
            this.cmbMedium.Location = new System.Drawing.Point(121, 15);
            this.cmbMedium.Margin = new System.Windows.Forms.Padding(4);
            this.cmbMedium.Name = "cmbMedium";
            this.cmbMedium.Properties.AllowMouseWheel = false;
            this.cmbMedium.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cmbMedium.Properties.Appearance.Options.UseFont = true;
            this.cmbMedium.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cmbMedium.Properties.AppearanceDropDown.Options.UseFont = true;
            this.cmbMedium.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbMedium.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.cmbMedium.Size = new System.Drawing.Size(231, 28);
            this.cmbMedium.TabIndex = 170;
            this.cmbMedium.SelectedIndexChanged += new System.EventHandler(this.cmbMedium_SelectedIndexChanged);
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.xtraTabControl1.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.xtraTabControl1.Location = new System.Drawing.Point(101, 49);
            this.xtraTabControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.xtraTabControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.xtraTabControl1.Margin = new System.Windows.Forms.Padding(4);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabControl1.Size = new System.Drawing.Size(325, 46);
            this.xtraTabControl1.TabIndex = 171;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2,
            this.xtraTabPage3});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.regionSettingBtn);
            this.xtraTabPage1.Margin = new System.Windows.Forms.Padding(4);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(325, 46);
            this.xtraTabPage1.Text = "xtraTabPage1";
            // 
            // regionSettingBtn
            // 
            this.regionSettingBtn.BackColor = System.Drawing.Color.Transparent;
            this.regionSettingBtn.BodyImage = ((System.Drawing.Image)(resources.GetObject("regionSettingBtn.BodyImage")));
            this.regionSettingBtn.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("regionSettingBtn.BodyImage_Move")));
            this.regionSettingBtn.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("regionSettingBtn.BodyImage_Selected")));
            this.regionSettingBtn.ControlSize = new System.Drawing.Size(141, 32);
            this.regionSettingBtn.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.regionSettingBtn.LeftImage = null;
            this.regionSettingBtn.LeftImage_Move = null;
            this.regionSettingBtn.LeftImage_Selected = null;
            this.regionSettingBtn.Location = new System.Drawing.Point(20, 4);
            this.regionSettingBtn.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.regionSettingBtn.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.regionSettingBtn.MainForeColor_Selected = System.Drawing.Color.Black;
            this.regionSettingBtn.MainText = "地域设置";
            this.regionSettingBtn.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.regionSettingBtn.MainTextPaddingLeft = 0;
            this.regionSettingBtn.Margin = new System.Windows.Forms.Padding(4);
            this.regionSettingBtn.Name = "regionSettingBtn";
            this.regionSettingBtn.Size = new System.Drawing.Size(141, 32);
            this.regionSettingBtn.TabIndex = 114;
            this.regionSettingBtn.ThisControlSelected = false;
            this.regionSettingBtn.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.regionSettingBtn_ControlSelected);
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.btn_excludeIp);
            this.xtraTabPage2.Margin = new System.Windows.Forms.Padding(4);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(325, 46);
            this.xtraTabPage2.Text = "xtraTabPage2";
            // 
            // btn_excludeIp
            // 
            this.btn_excludeIp.BackColor = System.Drawing.Color.Transparent;
            this.btn_excludeIp.BodyImage = ((System.Drawing.Image)(resources.GetObject("btn_excludeIp.BodyImage")));
            this.btn_excludeIp.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btn_excludeIp.BodyImage_Move")));
            this.btn_excludeIp.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btn_excludeIp.BodyImage_Selected")));
            this.btn_excludeIp.ControlSize = new System.Drawing.Size(141, 32);
            this.btn_excludeIp.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btn_excludeIp.LeftImage = null;
            this.btn_excludeIp.LeftImage_Move = null;
            this.btn_excludeIp.LeftImage_Selected = null;
            this.btn_excludeIp.Location = new System.Drawing.Point(20, 8);
            this.btn_excludeIp.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_excludeIp.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btn_excludeIp.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btn_excludeIp.MainText = "IP排除";
            this.btn_excludeIp.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_excludeIp.MainTextPaddingLeft = 0;
            this.btn_excludeIp.Margin = new System.Windows.Forms.Padding(4);
            this.btn_excludeIp.Name = "btn_excludeIp";
            this.btn_excludeIp.Size = new System.Drawing.Size(141, 32);
            this.btn_excludeIp.TabIndex = 114;
            this.btn_excludeIp.ThisControlSelected = false;
            this.btn_excludeIp.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btn_excludeIp_ControlSelected);
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.imgButton2);
            this.xtraTabPage3.Controls.Add(this.imgButton1);
            this.xtraTabPage3.Margin = new System.Windows.Forms.Padding(4);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new System.Drawing.Size(325, 46);
            this.xtraTabPage3.Text = "xtraTabPage3";
            // 
            // imgButton2
            // 
            this.imgButton2.BackColor = System.Drawing.Color.Transparent;
            this.imgButton2.BodyImage = ((System.Drawing.Image)(resources.GetObject("imgButton2.BodyImage")));
            this.imgButton2.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("imgButton2.BodyImage_Move")));
            this.imgButton2.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("imgButton2.BodyImage_Selected")));
            this.imgButton2.ControlSize = new System.Drawing.Size(141, 32);
            this.imgButton2.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.imgButton2.LeftImage = null;
            this.imgButton2.LeftImage_Move = null;
            this.imgButton2.LeftImage_Selected = null;
            this.imgButton2.Location = new System.Drawing.Point(165, 8);
            this.imgButton2.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.imgButton2.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.imgButton2.MainForeColor_Selected = System.Drawing.Color.Black;
            this.imgButton2.MainText = "地域设置";
            this.imgButton2.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.imgButton2.MainTextPaddingLeft = 0;
            this.imgButton2.Margin = new System.Windows.Forms.Padding(4);
            this.imgButton2.Name = "imgButton2";
            this.imgButton2.Size = new System.Drawing.Size(141, 32);
            this.imgButton2.TabIndex = 116;
            this.imgButton2.ThisControlSelected = false;
            this.imgButton2.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.regionSettingBtn_ControlSelected);
            // 
            // imgButton1
            // 
            this.imgButton1.BackColor = System.Drawing.Color.Transparent;
            this.imgButton1.BodyImage = ((System.Drawing.Image)(resources.GetObject("imgButton1.BodyImage")));
            this.imgButton1.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("imgButton1.BodyImage_Move")));
            this.imgButton1.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("imgButton1.BodyImage_Selected")));
            this.imgButton1.ControlSize = new System.Drawing.Size(141, 32);
            this.imgButton1.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.imgButton1.LeftImage = null;
            this.imgButton1.LeftImage_Move = null;
            this.imgButton1.LeftImage_Selected = null;
            this.imgButton1.Location = new System.Drawing.Point(16, 8);
            this.imgButton1.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.imgButton1.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.imgButton1.MainForeColor_Selected = System.Drawing.Color.Black;
            this.imgButton1.MainText = "IP排除";
            this.imgButton1.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.imgButton1.MainTextPaddingLeft = 0;
            this.imgButton1.Margin = new System.Windows.Forms.Padding(4);
            this.imgButton1.Name = "imgButton1";
            this.imgButton1.Size = new System.Drawing.Size(141, 32);
            this.imgButton1.TabIndex = 115;
            this.imgButton1.ThisControlSelected = false;
            this.imgButton1.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btn_excludeIp_ControlSelected);
            // 
            // linkHelp
            // 
            this.linkHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkHelp.AutoSize = true;
            this.linkHelp.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.linkHelp.Location = new System.Drawing.Point(1187, 16);
            this.linkHelp.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.linkHelp.Name = "linkHelp";
            this.linkHelp.Size = new System.Drawing.Size(44, 23);
            this.linkHelp.TabIndex = 172;
            this.linkHelp.TabStop = true;
            this.linkHelp.Text = "帮助";
            this.linkHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkHelp_LinkClicked);
            // 
            // FrmAccSettingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1261, 594);
            this.Controls.Add(this.linkHelp);
            this.Controls.Add(this.tipLabel);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.cmbMedium);
            this.Controls.Add(this.executeBtn);
            this.Controls.Add(this.historyBtn);
            this.Controls.Add(this.clearBtn);
            this.Controls.Add(this.inputExampleLink);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FrmAccSettingControl";
            this.Text = "FrmAccSettingControl";
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbMedium.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            this.xtraTabPage3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
