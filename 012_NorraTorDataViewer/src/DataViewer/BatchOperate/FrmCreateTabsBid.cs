/*
 * Lets the user pick accounts and keyword tags, choose a bid change by price or by percentage with
 * an up or down direction and a limit, and then applies that change to each selected account
 * through its API client. The selection is held in the shared Intent.dicSelectTabs dictionary. The
 * form clears it on load, reads it back into the grid after the selection dialog returns OK, and
 * walks it on confirm. For each account the outcome is written to a tab-separated file under a
 * tabsbid folder, which is converted to .xlsx for synchronous success and for failures, and is
 * then recorded as a task through the shared database command. The limit label, which the
 * validation messages reuse, follows the active mode and direction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System.Text.RegularExpressions;
using NorraTor.RENTETIX;
using SEAPICommons.common.Entity.baidu;
using SEAPICommons.common.Entity;
using System.Linq;
using Newtonsoft.Json;
using NorraTor.Function;
using SpreadsheetGear;
using NorraTor.Common;
using NorraTor.DataController.AccData;
using SEAPICommons.common;
namespace NorraTor.DataViewer.DataViewer.BatchOperate
{
    public partial class FrmCreateTabsBid : Form
    {
        /// <summary>
        /// One command object, shared by every instance of the form, used to store one task record
        /// per processed account.
        /// </summary>
        private static AGAccDBCommand dbCommand = new AGAccDBCommand();

        public FrmCreateTabsBid()
        {
            InitializeComponent();
        }
        private void FrmCreateTabsBid_Load(object sender, EventArgs e)
        {
            // Clearing the shared selection on load means confirm refuses to run until tags are
            // picked again in this session.
            Intent.dicSelectTabs.Clear();
        }
        #region 自定义方法
        /// <summary>
        /// Outer keys are account names and inner values are tag names. Each account becomes one
        /// grid row whose tags are joined with commas, e.g. {"accA": {"a_12":"t1","a_15":"t2"}}
        /// gives the row ("accA", "t1,t2"). A null or empty dictionary leaves the grid as it was.
        /// </summary>
        private void SetSelectedTabs(Dictionary<string, Dictionary<string, string>> dicSelectTabs)
        {
            if (dicSelectTabs != null && dicSelectTabs.Count > 0)
            {
                Dictionary<string, string> dicDataSource = new Dictionary<string, string>();
                string strTabs;
                foreach (KeyValuePair<string, Dictionary<string, string>> kv in dicSelectTabs)
                {
                    strTabs = string.Empty;
                    foreach (KeyValuePair<string, string> value in kv.Value)
                    {
                        strTabs += value.Value+",";
                    }
                    // TrimEnd drops only the trailing separator; an account with no tags gets an
                    // empty string.
                    dicDataSource.Add(kv.Key.ToString(),strTabs.TrimEnd(','));
                }
                this.dgViewTabs.DataSource = dicDataSource.Select(v => new KeyValueRow<string, string>(v.Key, v.Value)).ToArray();
                // The widths are set after binding because the columns only exist once DataSource
                // is assigned.
                this.dgViewTabs.Columns[0].Width = 190;
                this.dgViewTabs.Columns[1].Width = 420;
                // Wrapping plus all-cells row sizing lets a long tag list grow its row height
                // instead of being cut off.
                this.dgViewTabs.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
                this.dgViewTabs.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            }
        }
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            // On a form shown with ShowDialog, setting DialogResult also closes it.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void btn_confirm_Click(object sender, EventArgs e)
        {
            // Accepts a non-negative number with no leading zero and at most two decimals: "0",
            // "12", "3.25" pass; "012", "1.", "1.234", "-1" fail.
            string regexMatchRank = "^(([1-9]{1}\\d*)|(0{1}))(\\.\\d{1,2})?$";
            Regex regex = new Regex(regexMatchRank);
            // The checks run in order (empty limit, then format, then tag selection), and only the
            // first failing check is reported.
            if (string.IsNullOrEmpty(txtLimit.Text.Trim()))
            {
                XtraMessageBox.Show(this.lcLimit.Text + "必填", "提示", MessageBoxButtons.OK);
                return;
            }
            else if (!regex.IsMatch(txtLimit.Text.Trim()))
            {
                XtraMessageBox.Show(this.lcLimit.Text + "只能为最多两位小数的数字", "提示", MessageBoxButtons.OK);
                return;
            }
            else if (Intent.dicSelectTabs == null || Intent.dicSelectTabs.Count == 0)
            {
                XtraMessageBox.Show("标签选择不能为空", "提示", MessageBoxButtons.OK);
                return;
            }


            string apiErrMsg = string.Empty;
            bool isUpper = true;
            UpdatePriceType.UpdateType priceType = this.GetPriceType(Convert.ToInt32(this.radioGroup1.EditValue));
            // The value comes back already signed, so a downward change is negative here.
            double value = GetValue(priceType, out isUpper);
            // Only upward values get an explicit "+". Downward ones carry their own minus, e.g.
            // percentage down 10 gives "-10%" and price up 0.1 gives "+0.1".
            string mod = isUpper ? "+" + value.ToString() : value.ToString();
            mod = priceType == UpdatePriceType.UpdateType.Percentage ? mod + "%" : mod;
            double limitValue = 0.0;
            // The regex check above guarantees this parse succeeds.
            double.TryParse(txtLimit.Text.Trim(), out limitValue);

            foreach (var tabs in Intent.dicSelectTabs)
            {
                string accName = tabs.Key.ToString();
                // apiErrMsg is passed by ref to the cache lookup for each account.
                NorraTor.RENTETIX.AGAPI api = AGAPICache.GetAPIPro(1, accName, ref apiErrMsg);
                List<int> planId = new List<int>();
                foreach (KeyValuePair<string, string> item in tabs.Value)
                {
                    // Each inner key must contain '_' followed by an integer; "a_12" yields id 12.
                    // Duplicate ids are collapsed before the call.
                    string[] key = item.Key.ToString().Split('_');
                    int tapsId = int.Parse(key[1]);
                    if (!planId.Contains(tapsId))
                    {
                        planId.Add(tapsId);
                    }
                }
                
                // The user id is read by casting the account info to the Baidu V2 type, so the
                // client must return that type.
                var userId = ((SEAccountInfoBaiduV2)api.GetAccountInfo()).Userid;                
                var operResult = api.UpdateKeywordPriceByTabs(userId, isUpper, mod, limitValue, planId);
                // Every account is recorded separately. The form closes only after all accounts
                // have been sent.
                RecordUploadResult(accName, priceType, isUpper, value, operResult);
            }
            this.Close();
        }

        /// <summary>
        /// Writes a header-only file, fills and converts it depending on the result code, then
        /// stores a task row. Any exception, including from the database call, is logged and not
        /// shown to the user.
        /// </summary>
        private void RecordUploadResult(string accName, UpdatePriceType.UpdateType type, bool isUpper, double value, SEAPICommons.common.OperResult result)
        {
            try
            {
                // The name is the account, a fixed marker and a second-resolution timestamp. It
                // serves both as the file name (no extension yet) and as the task name stored in
                // the database.
                string taskTime = accName + "_关键词调价_" + DateTime.Now.ToString("yyyyMMdd_HHmmss");
                long taskId = 0;
                double upState = 0.0;
                int targetCount = 0;
                int realCount = 0;
                int sucState = 0;
                string taskDesc = "关键词层级操作-修改出价";
                string apiFailedMsg = string.Empty;

                #region 创建文件夹
                string path = System.AppDomain.CurrentDomain.BaseDirectory + "tabsbid\\";
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }
                path += taskTime;
                #endregion
                // The file is overwritten with just the eight tab-separated headers. Rows are
                // appended later only on synchronous success.
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(path, false, System.Text.Encoding.UTF8))
                {
                    string[] arrHead = { "账户", "任务id", "关键词id", "关键词", "修改前出价", "修改后出价", "操作状态", "错误信息" };
                    string headStr = null;
                    foreach (string s in arrHead)
                    {
                        if (headStr == null) headStr = s; else headStr += "\t" + s;
                    }
                    sw.WriteLine(headStr);
                }

                // sucState ends as 2 for an asynchronous task, 1 for synchronous success, and 0
                // for failures and any other code. upState and the counts are set only on
                // synchronous success.
                if (result.Code == AGSTATUS.Success)//全部成功
                {
                    TBidTaskResult[] dataArr = result.Obj as TBidTaskResult[];
                    List<TabsBidTaskResult> dataSource = new List<TabsBidTaskResult>();
                    // Only the first array element is inspected. For an async task just its id is
                    // kept, and the text file is left unconverted.
                    if (dataArr != null && dataArr[0].isAsyncTask)
                    {
                        long.TryParse(dataArr[0].taskId, out taskId);
                        sucState = 2;
                    }
                    else
                    {
                        dataSource = dataArr[0].dataList.ToList();
                        upState = 1;
                        sucState = 1;
                        targetCount = dataSource.Count;
                        realCount = dataSource.Count;
                    }
                    if (sucState == 1)
                    {
                        // Rows are appended to the text file, which is then opened as a workbook,
                        // saved next to it with .xlsx added, and the text original deleted.
                        AppendDataToExcel(taskTime, accName, path, type, isUpper, value, dataSource);
                        IWorkbook workbook = Factory.GetWorkbook(path);
                        string saveAsFilePath = path + ".xlsx";
                        workbook.SaveAs(saveAsFilePath, FileFormat.OpenXMLWorkbook);
                        workbook.Close();
                        FileInfo fi = new FileInfo(path);
                        fi.Delete();
                    }
                }
                else if (result.Code == AGSTATUS.Failure || result.Code == AGSTATUS.PartialFailure)
                {
                    if (result.FailureCollection != null && result.FailureCollection.Count > 0)
                    {
                        // Only the first failure's message is kept. The workbook here holds only
                        // the header row.
                        OperFailure failure = result.FailureCollection[0];
                        apiFailedMsg = GetErrorMessage(failure);
                        sucState = 0;
                    }
                    IWorkbook workbook = Factory.GetWorkbook(path);
                    string saveAsFilePath = path + ".xlsx";
                    workbook.SaveAs(saveAsFilePath, FileFormat.OpenXMLWorkbook);
                    workbook.Close();
                    FileInfo fi = new FileInfo(path);
                    fi.Delete();
                }

                dbCommand.AddTabsBidTask(0, taskTime, accName, upState, targetCount, realCount, taskDesc, sucState, apiFailedMsg, taskId);
            }
            catch (Exception ex)
            {
                NorraTor.Function.CLLog.Error("FrmCreateTabsBid---RecordUploadResult：", ex);
            }
        }

        /// <summary>
        /// Reopens the file in append mode once per item, writing one tab-separated line each.
        /// </summary>
        private void AppendDataToExcel(string filename, string accname, string filePath, UpdatePriceType.UpdateType type, bool isUpper, double value, List<TabsBidTaskResult> list)
        {
            foreach (TabsBidTaskResult item in list)
            {
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(filePath, true, System.Text.Encoding.UTF8))
                {
                    string valueStr = GenderData(accname, type, isUpper, value, item);
                    sw.WriteLine(valueStr);
                }
            }
        }
        /// <summary>
        /// 生成行数据
        /// </summary>
        /// <param name="accname"></param>
        /// <param name="type"></param>
        /// <param name="isUpper"></param>
        /// <param name="value"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        private string GenderData(string accname, UpdatePriceType.UpdateType type, bool isUpper, double value, TabsBidTaskResult item)
        {
            // Builds eight tab-separated fields in header order: account, task id fixed at 0,
            // "id-" plus keyword id, keyword, an empty previous bid, new bid, status, and an empty
            // error.
            string str = string.Empty;
            str += accname;
            str += "\t";
            str += 0;
            str += "\tid-" + item.keywordId;
            #region 关键词
            str += "\t" + item.keyword;
            #endregion
            str += "\t";
            str += "\t" + item.price;//修改后出价
            str += "\t成功";//操作状态
            str += "\t";

            return str;
        }
        /// <summary>
        /// Replaces the API message with local text for three specific failure codes. Any other
        /// code keeps the API's own FailureMessage.
        /// </summary>
        private string GetErrorMessage(SEAPICommons.common.Entity.OperFailure failure)
        {
            string errStr = failure.FailureMessage;
            try
            {
                if (failure.FailureCode.ToString() == "8704")
                {
                    errStr = "账户无权限使用标签调价服务";
                }
                if (failure.FailureCode.ToString() == "9015")
                {
                    errStr = "调价下限无效";
                }
                if (failure.FailureCode.ToString() == "901490000442")
                {
                    errStr = "所选标签未使用";
                }
            }
            catch (Exception ex)
            {
                NorraTor.Function.CLLog.Error("FrmCreateTabsBid---GetErrorMessage报错：", ex);
            }
            return errStr;
        }

        private UpdatePriceType.UpdateType GetPriceType(int value)
        {
            // Radio value 1 maps to Price and 2 to Percentage; any other value falls back to
            // Price.
            UpdatePriceType.UpdateType type = UpdatePriceType.UpdateType.Price;
            switch (value)
            {
                case 1:
                    type = UpdatePriceType.UpdateType.Price;
                    break;
                case 2:
                    type = UpdatePriceType.UpdateType.Percentage;
                    break;
            }
            return type;
        }

        /// <summary>
        /// Reads the combo and spin editor belonging to the chosen mode. Combo value 1 gives a
        /// positive value and isUpper true; any other value gives the negated amount and false.
        /// </summary>
        private double GetValue(UpdatePriceType.UpdateType updateType, out bool isUpper)
        {
            double value = 0.1;
            isUpper = true;
            switch (updateType)
            {
                case UpdatePriceType.UpdateType.Price:
                    int addType1 = Convert.ToInt32(cmb_addType1.EditValue);
                    double fValue1 = Convert.ToDouble(se_value1.EditValue);
                    isUpper = addType1 == 1 ? true : false;
                    value = addType1 == 1 ? fValue1 : -fValue1;
                    break;
                case UpdatePriceType.UpdateType.Percentage:
                    int addType2 = Convert.ToInt32(cmb_addType2.EditValue);
                    double fValue2 = Convert.ToDouble(se_value2.EditValue);
                    isUpper = addType2 == 1 ? true : false;
                    value = addType2 == 1 ? fValue2 : -fValue2;
                    break;
            }
            return value;
        }
        private void cmb_addType1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the combo of the active mode drives the label, so changing the other mode's
            // combo leaves the label alone.
            if (this.radioGroup1.SelectedIndex == 0)
            {
                int type = cmb_addType1.SelectedIndex;
                if (type == 0)
                {
                    lcLimit.Text = "上涨上限";
                }
                else
                {
                    lcLimit.Text = "下降下限";
                }
            }
        }

        private void cmb_addType2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.radioGroup1.SelectedIndex == 1)
            {
                int type = cmb_addType2.SelectedIndex;
                if (type == 0)
                {
                    lcLimit.Text = "上涨上限";
                }
                else
                {
                    lcLimit.Text = "下降下限";
                }
            }
        }


        /// <summary>
        /// Switching mode re-reads the direction combo of the newly active mode so the label
        /// matches it.
        /// </summary>
        private void radioGroup1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.radioGroup1.SelectedIndex == 0)
            {
                int type = cmb_addType1.SelectedIndex;
                if (type == 0)
                {
                    lcLimit.Text = "上涨上限";
                }
                else
                {
                    lcLimit.Text = "下降下限";
                }
            }
            if (this.radioGroup1.SelectedIndex == 1)
            {
                int type = cmb_addType2.SelectedIndex;
                if (type == 0)
                {
                    lcLimit.Text = "上涨上限";
                }
                else
                {
                    lcLimit.Text = "下降下限";
                }
            }
        }


        /// <summary>
        /// 选择账户及标签
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selectAccTabsBtn_Click(object sender, EventArgs e)
        {
            // The dialog is modal and centred on this form. If it is cancelled, the grid keeps
            // showing the previous rows.
            FrmSelectTabs f = new FrmSelectTabs();
            f.StartPosition = FormStartPosition.CenterParent;
            if (f.ShowDialog() == DialogResult.OK)
            {
                this.SetSelectedTabs(Intent.dicSelectTabs);
            }
        }
        #endregion
    }
}
