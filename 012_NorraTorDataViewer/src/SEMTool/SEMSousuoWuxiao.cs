/*
 * A control for listing keywords, optionally with an account column, in a spreadsheet grid,
 * storing bid-step, price-cap and device-target settings, and passing the grid to an execution
 * dialog. The settings go from the edit boxes into the current user's SEMSettings in
 * btnSaveConfig_Click, and ruleSet reads them back into the boxes. The grid's header layout is
 * kept in formatPrice and formatPriceWidth. getPriceFomat rebuilds that layout when the
 * multi-account box changes or rows are imported. formatPrice stays null until initPriceFormat or
 * getPriceFomat sets it, and btnExcute_Click and btnGetFile_ControlSelected read its Length.
 */
using NorraTor.Common;
using NorraTor.Controls;
using NorraTor.DataController;
using NorraTor.DataController.SEMTool;
using NorraTor.DataViewer.DataViewer;
using NorraTor.Entity;
using NorraTor.Function;
using NorraTor.Interface;
using DevExpress.XtraEditors;
using SpreadsheetGear;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
namespace NorraTor.DataViewer.SEMTool
{
    public partial class SEMSousuoWuxiao : BaseOperationControl
    {
        public SEMSousuoWuxiao()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Invoke runs each step on the UI thread and waits for it to finish. The order is: rename
        /// the first sheet, apply headers under that same sheet name, then load the saved settings
        /// into the controls.
        /// </summary>
        public void Init()
        {
            //初始化workbook
            this.Invoke(new Action(this.initPriceSheet));
            this.Invoke(new Action(this.initPriceFormat));
            this.Invoke(new Action(this.ruleSet));
        }

        public void ReInitAccount()
        {
        }

        /// <summary>
        /// When reset is true, the controls are reloaded from the saved settings and any unsaved
        /// edits are dropped. When it is false, the current edits are saved, and the null sender
        /// suppresses the success message.
        /// </summary>
        public void ResetCompeSites(bool reset)
        {
            if (reset)
            {
                this.ruleSet();
            }
            else
            {
                this.btnSaveConfig_Click(null);
            }
        }

        #region 竞价词添加、删除事件
        public event DeleteCompeSiteEventHandler DeleteCompeSite;

        public event AddCompeSiteEventHandler AddCompeSite;

        public void DOAddCompeSiteEvent(int index)
        {
        }

        public void DoDeleteCompeSiteEvent(int index)
        {
        }
        #endregion

        #region 竞价词菜单
        /// <summary>
        /// Only the item whose text equals the ascending label passes true; any other clicked item
        /// passes false.
        /// </summary>
        private void contextMenuSort_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            this.brineVik1.SortData(e.ClickedItem.Text == "升序排列");
        }
        #endregion

        #region 竞价词删除、添加按钮
        private void pnlDelCompeSite_Click(object sender, EventArgs e)
        {
            // The panel's Tag must hold integer text, or int.Parse throws.
            int index = int.Parse((sender as Panel).Tag.ToString());
            if (this.DeleteCompeSite != null)
            {
                this.DeleteCompeSite(index);
            }
        }
        #endregion

        #region 应用默认规则
        /// <summary>
        /// A numeric field overwrites its stored value only when it parses. For example, a bid step
        /// of "abc" keeps the old BidStep, and ruleSet then writes that old value back into the
        /// box.
        /// </summary>
        private void btnSaveConfig_Click(object sender)
        {
            double bidStep = 0.0;
            if (double.TryParse(this.textBox_bidstep2.Text, out bidStep))
            {
                UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.BidStep = bidStep;
            }
            double maxBid = 0.0;
            if (double.TryParse(this.textBox_maxbid2.Text, out maxBid))
            {
                UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.MaxBid = maxBid;
            }

            int statusTarget = 0;
            // The combo values are the shorts 2, 0 and 1, set up in the designer. If parsing
            // fails, TryParse leaves statusTarget at 0, which is stored as the PC-only target.
            int.TryParse(this.deviceCmb.EditValue.ToString(),out statusTarget);
            UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.StatusTarget = statusTarget;

            UserInfoHelper.GetInstance().Custom.UserConfig.SaveConfig();
            this.ruleSet();
            // Internal callers pass null, so the confirmation appears only for a real button
            // press.
            if (sender != null)
            {
                InfoBox.Show("应用成功！");
            }
        }
        #endregion

        private void linkutf_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // This is the same LogFile folder that outputFile writes to, and linkutf.Text holds
            // the file name outputFile produced.
            CLFunction.OpenFile(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\LogFile\\", this.linkutf.Text);
        }

        #region 执行
        private void btnExcute_Click(object sender)
        {
            // Saves first, without a message, so the run uses the values currently in the boxes.
            this.btnSaveConfig_Click(null);
            if (this.brineVik1.IsEmptyWorkbookView()) {
                InfoBox.Show("请输入关键词信息！", "提示");
                return;
            }
            bool isMultiAccount = this.chk_MultiAccount.Checked; 
            BaseSEMTool.IsMultiAccount = isMultiAccount;
            // An account must be picked only in single-account mode. In multi-account mode each
            // row carries its own account column.
            if (!isMultiAccount && this.curAccInfo == null)
            {
                InfoBox.Show("请选择账户！", "提示");
                return;
            }
            // These static fields are shared with the execution side. outputFile also uses
            // taskName to build the log name.
            BaseSEMTool.taskName = "sousuowuxiao";
            BaseSEMTool.AccName = base.curAccname;
            // The column count comes from the current header layout, so it is 4 with the account
            // column and 3 without.
            FrmSEMExcute fo = new FrmSEMExcute(isMultiAccount, this.formatPrice.Length);
            fo.AgCell = this.brineVik1;
            fo.AgentName = "本地";
            fo.SeTypeList = new List<int>();
            // Media type 1 matches the only media offered by the account picker in
            // link_selectAccount_OpenLink.
            fo.SeTypeList.Add(1);
            fo.ShowDialog();
            // The log is written after the modal dialog closes, from the messages each tool in
            // baseVELVAFENToolList gathered.
            this.outputFile();
        }

        #endregion
        #region 导出
        private void btnExport_price_Click(object sender)
        {
            // Nothing is exported until an account has been picked. The name joins the login user,
            // the task label, the account name and an eight-digit date with underscores.
            if (this.curAccInfo != null)
            {
                string fileName = string.Format("{0}_{1}_{2}_{3}", new object[]
    {
        UserInfoHelper.GetInstance().Account.UserName,
        "搜索无效",
        this.curAccInfo.Accname,
        DateTime.Now.ToString("yyyyMMdd")
    });
                this.brineVik1.SaveAsExcel(fileName);
            }
        }
        #endregion

        #region Excel格式化
        private void initPriceFormat()
        {
            // getPriceFomat fills formatPriceWidth through ref, so the headers and widths are
            // always set together.
            this.formatPrice = this.getPriceFomat(ref this.formatPriceWidth);
            this.brineVik1.InitWorkbookFormat("搜索无效->有效", this.formatPrice, this.formatPriceWidth);
        }

        /// <summary>
        /// Besides returning the headers, this also stores both arrays on the grid. With accounts
        /// there are 4 columns, and the account column is 20 wide. Without them there are 3
        /// columns, each 12 wide.
        /// </summary>
        private string[] getPriceFomat(ref double[] width)
        {
            string[] res = null;
            if (this.chk_MultiAccount.Checked)
            {
                res = new string[]
                {
                    "账户",
                    "计划",
                    "单元",
                    "关键词"
                };
                width = new double[]
                {
                    20.0,
                    12.0,
                    12.0,
                    12.0
                };
            }
            else
            {
                res = new string[]
                {
                    "计划",
                    "单元",
                    "关键词"
                };
                width = new double[]
                {
                    12.0,
                    12.0,
                    12.0
                };
            }
            this.brineVik1.AGCellFormat = res;
            this.brineVik1.AGCellFormatWidth = width;
            return res;
        }

        private void initPriceSheet()
        {
            // Workbook edits are made between GetLock and ReleaseLock. This sheet name must match
            // the one passed to InitWorkbookFormat.
            this.brineVik1.Workbook.GetLock();
            this.brineVik1.Workbook.ActiveWorkbook.Worksheets[0].Name = "搜索无效->有效";
            this.brineVik1.Workbook.ReleaseLock();
        }
        #endregion

        /// <summary>
        /// Maps the stored StatusTarget to a combo index: 2 becomes 0, 0 becomes 1 and 1 becomes 2,
        /// which follows the item order in the designer. Any other value leaves the selection as it
        /// is.
        /// </summary>
        private void ruleSet()
        {
            this.textBox_bidstep2.Text = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.BidStep.ToString();
            this.textBox_maxbid2.Text = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.MaxBid.ToString();

            if (UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.StatusTarget == 2)
            {
                this.deviceCmb.SelectedIndex = 0;
            }
            else if (UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.StatusTarget == 0)
            {
                this.deviceCmb.SelectedIndex = 1;
            }
            else if (UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.StatusTarget == 1)
            {
                this.deviceCmb.SelectedIndex = 2;
            }
        }

        private void outputFile()
        {
            // The name is the task name, the date, a two-digit hour, a two-digit minute and a
            // three-digit millisecond. For example, 9:05 and 42 ms give "0905042" after the date.
            // Any '>' characters are removed.
            this.linkutf.Text = string.Format(BaseSEMTool.taskName + "日志_{0}{1:d2}{2:d2}{3:d3}.tsv",
                new object[] {
                    DateTime.Now.ToString("yyyyMMdd"), 
                    DateTime.Now.Hour, 
                    DateTime.Now.Minute, 
                    DateTime.Now.Millisecond 
                }).Replace(">", "");

            this.lblutf.Visible = (this.linkutf.Visible = false);
            // The file is opened in append mode with GB2312 encoding, and the LogFile folder must
            // already exist.
            TextWriter textWriter = new StreamWriter(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\LogFile\\" + this.linkutf.Text, true, Encoding.GetEncoding("GB2312"));
            foreach (AGSEMTool velvaFenTool in BaseSEMTool.baseAGSEMToolList)
            {
                // The messages are written one after another with no separator added.
                textWriter.Write(velvaFenTool.OutputMsg);
            }
            textWriter.Close();
        }

        private void btnEmpty_ControlSelected(object sender)
        {
            if (InfoBox.Show("输入内容将全部清空，是否继续？", "提示", "是", "否") == System.Windows.Forms.DialogResult.OK)
            {
                // Only the active tab is cleared.
                this.brineVik1.EmptyWorkbookView(brineVik1.Workbook.ActiveTabIndex);
            }
        }

        private void btnGetFile_ControlSelected(object sender)
        {
            // Loads a file into sheet 0, limited to the width of the current header layout.
            this.brineVik1.OpenFile(0, this.formatPrice.Length);
        }

        private string[] formatPrice = null;

        private double[] formatPriceWidth = null;


        /// <summary>
        /// Column A of sheet 0 is inserted or deleted, so the existing rows shift right or left by
        /// one. Unchecking deletes column A whatever it holds. The layout is rebuilt after the lock
        /// is released, so formatPrice matches the new column count.
        /// </summary>
        private void chk_MultiAccount_CheckedChanged(object sender, EventArgs e)
        {
            brineVik1.Workbook.GetLock();
            if (this.chk_MultiAccount.Checked)
            {
                brineVik1.Workbook.ActiveWorkbook.Worksheets[0].Cells.AutoFilter();
                brineVik1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].EntireColumn.Insert();
                brineVik1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].Value = "账户";
                brineVik1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].EntireColumn.ColumnWidth = 20;
                brineVik1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].Interior.Color = System.Drawing.Color.FromArgb(225, 225, 225);
                brineVik1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].Borders.LineStyle = LineStyle.Continuous;
                brineVik1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].Borders.Color = System.Drawing.Color.FromArgb(150, 150, 150);
                brineVik1.Workbook.ActiveWorkbook.Worksheets[0].Cells.AutoFilter();
            }
            else
            {
                brineVik1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].EntireColumn.Delete();
            }

            brineVik1.Workbook.ReleaseLock();
            this.formatPrice = this.getPriceFomat(ref this.formatPriceWidth);
        }

        private void llbl_Click(object sender, EventArgs e)
        {
            // Saves first because the query below reads the stored StatusTarget.
            btnSaveConfig_Click(null);
            AccTreeData.AccountTreeData = AccTreeData.AccountTreeData;

            // The method stops with the download prompt when IsNotNullValue is true.
            if (AccTreeData.IsNotNullValue)
            {
                InfoBox.Show("账户树没有数据，请到管理->账户下载数据！");
                return;
            }

            FrmAccountInfo f = new FrmAccountInfo();
            BaseSEMSousuoWuxiao baseSEMSousuoWuxiao = new BaseSEMSousuoWuxiao();
            f.TreeDataSource = baseSEMSousuoWuxiao.GetTreeDataTable();
            if (DialogResult.OK == f.ShowDialog())
            {
                // Sheet 0 is cleared before the query, so old rows are gone even when the query
                // then returns nothing.
                brineVik1.EmptyWorkbookView(0);
                DataTable dt = baseSEMSousuoWuxiao.GetSEMSousuoWuxiaoData(f.SelectedDataSource, UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.StatusTarget.ToString());
                // A null table and an empty table lead to different messages. Only a non-empty
                // table fills the grid.
                if (dt != null)
                {
                    int rowCount = dt.Rows.Count;
                    if (rowCount == 0)
                    {
                        InfoBox.Show("当前所选账户，没有状态为搜索无效的关键词！");
                        return;
                    }

                    // Checking the box raises CheckedChanged, which inserts the account column if
                    // it was missing. That happens before the lock below, so rows are written into
                    // the 4-column layout.
                    this.chk_MultiAccount.Checked = true;
                    brineVik1.Workbook.GetLock();
                    for (int i = 0; i < rowCount; i++)
                    {
                        DataRow dr = dt.Rows[i];
                        // Writing starts at row 1 because row 0 holds the headers. The accName,
                        // des1, des2 and des3 fields go into columns 0 to 3.
                        brineVik1.Workbook.ActiveWorkbook.Worksheets[0].Cells[i + 1, 0].Value = dr["accName"];
                        brineVik1.Workbook.ActiveWorkbook.Worksheets[0].Cells[i + 1, 1].Value = dr["des1"];
                        brineVik1.Workbook.ActiveWorkbook.Worksheets[0].Cells[i + 1, 2].Value = dr["des2"];
                        brineVik1.Workbook.ActiveWorkbook.Worksheets[0].Cells[i + 1, 3].Value = dr["des3"];
                    }
                    this.formatPrice = this.getPriceFomat(ref this.formatPriceWidth);
                    brineVik1.Workbook.ReleaseLock();
                    dt.Clear();
                }
                else
                {
                    InfoBox.Show("当前所选账户，无账户数据！");
                }
            }
        }

        /// <summary>
        /// Only one account can be picked, and only from media 1. The first selected entry sets
        /// both the name used by btnExcute_Click and curAccInfo, which the single-account check and
        /// the export name need.
        /// </summary>
        private void link_selectAccount_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            FrmSelectAccount selectAccountForm = new FrmSelectAccount();
            selectAccountForm.ShowCheckBoxs = false;
            selectAccountForm.MediaList = new List<int>() { 1 };
            if (selectAccountForm.ShowDialog() == DialogResult.OK)
            {
                base.curAccname = selectAccountForm.SelectedList[0].Accname;
                this.curAccInfo = selectAccountForm.SelectedList[0];
                link_selectAccount.Text = base.curAccname;
            }
        }
    }
}
