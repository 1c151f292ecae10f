/*
 * Collects the settings for a new report download task, checks them, and hands the finished task
 * to the shared report object, which queues it and starts downloading. Load fills every combo
 * while the cascading handlers are detached. After that, a report type change refills the grain
 * and time lists and calls the time-grain handler, which resets the time span list and calls the
 * report-grain handler, which rebuilds _reportSettings and the data-item lists. Picking a saved
 * template copies that task's values back into the controls, and the context menu renames or
 * demotes templates in place. The task list in _baseAgReport is shared state: it supplies the
 * templates, the names to avoid, and receives each new task.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using NorraTor.Common;
using NorraTor.Function;
using NorraTor.Entity;
using DevExpress.XtraEditors.Controls;
using NorraTor.Common.Config;
using NorraTor.DataController.Report;
using DevExpress.XtraEditors;

namespace NorraTor.DataViewer.Report.BaiduReport
{
    public partial class FrmNewReporTask : FrmBase
    {
        /// <summary>
        /// Task collection owner, set through AgReport. Its DataSourceList supplies the template
        /// list and the names already taken, and new tasks are added to it. While it is null, no
        /// templates appear, only files on disk count as name conflicts, and RunCurRptTask returns
        /// without doing anything.
        /// </summary>
        private BaseAGReport _baseAgReport;
        /// <summary>
        /// Column configuration for the current report grain and time grain. The report-grain
        /// handler replaces it on every change. InitDataItemsControl builds the two data-item lists
        /// from it, and RunNowBtn_Click marks its unchosen visible columns hidden before the task
        /// is built.
        /// </summary>
        private ReportSettings _reportSettings;

        /// <summary>
        /// The media check handlers are attached only after InitializeComponent. The designer's
        /// EditValue = true assignments on the media boxes therefore run before any handler exists
        /// and do not start an account filter.
        /// </summary>
        public FrmNewReporTask()
        {
            InitializeComponent();
            AddCheckEventHandlers();
        }

        /// <summary>
        /// Sets only the all-media box. When the value changes, its CheckedChanged handler
        /// (MediaCheck_CheckedChanged with Tag "0") copies the state to every media box and filters
        /// the account list again.
        /// </summary>
        private void CheckAccount(bool check)
        {
            allCheck.Checked = check;
        }

        #region 公共属性/方法

        /// <summary>
        /// Write-only. Set it before the form loads, because Load calls AddExistTemplate and
        /// ModifyDefReportName, and both read the task list through this field.
        /// </summary>
        public BaseAGReport AgReport
        {
            set { _baseAgReport = value; }
        }
        #endregion

        #region 私有属性/方法

        #region 初始化报表范围

        /// <summary>
        /// Item values are the report-type keys that every other method compares against, such as
        /// "costReport". The first four types are always offered. Transfer detail is offered only
        /// when the user has Eid columns, the union report only when ContainsUnionAccount finds
        /// such an account, and the optimize-group report only when the custom flag is set.
        /// </summary>
        private void GetReportType()
        {
            reportTypeCmb.Properties.Items.Clear();
            reportTypeCmb.Properties.Items.Add(new ImageComboBoxItem("SEM基本报表", "costReport", -1));
            reportTypeCmb.Properties.Items.Add(new ImageComboBoxItem("硬广报表", "adReport", -1));
            reportTypeCmb.Properties.Items.Add(new ImageComboBoxItem("百度搜索词报表", "baiduSearchReport", -1));
            reportTypeCmb.Properties.Items.Add(new ImageComboBoxItem("360搜索词报表", "qihooSearchReport", -1));
            if (UserInfoHelper.GetInstance().Custom.EidCols != null && UserInfoHelper.GetInstance().Custom.EidCols.Count > 0)
            {
                reportTypeCmb.Properties.Items.Add(new ImageComboBoxItem("转化明细报表", "transDetailReport", -1));
            }
            if (ContainsUnionAccount())
            {
                reportTypeCmb.Properties.Items.Add(new ImageComboBoxItem("网盟报表", "nmsReport", -1));
            }
            if (UserInfoHelper.GetInstance().Custom.IsContainOptGroup)
            {
                reportTypeCmb.Properties.Items.Add(new ImageComboBoxItem("优化组报表", "optimizeGroupReport", -1));
            }
            // Index 0 is "costReport", so a new task starts as an SEM base report.
            reportTypeCmb.SelectedIndex = 0;
        }

        /// <summary>
        /// Values are report-grain codes that ReportGrainCmb_SelectedValueChanged turns into
        /// settings names, e.g. "10" becomes "Plan". Code "14" (keyword) also drives the no-cache
        /// option, the Eid revenue columns and the 31-day limit in
        /// CheckKeywordDailyRptTimeSpanValidity.
        /// </summary>
        private void GetReportGrain4CostRpt()
        {
            reportGrainCmb.Properties.Items.Clear();
            reportGrainCmb.Properties.Items.Add(new ImageComboBoxItem("账户", "2"));
            reportGrainCmb.Properties.Items.Add(new ImageComboBoxItem("计划", "10"));
            reportGrainCmb.Properties.Items.Add(new ImageComboBoxItem("单元", "11"));
            reportGrainCmb.Properties.Items.Add(new ImageComboBoxItem("关键词", "14"));
            reportGrainCmb.Properties.Items.Add(new ImageComboBoxItem("创意", "12"));
            reportGrainCmb.SelectedIndex = 0;
        }

        /// <summary>
        /// "5" maps to "UidIdea" and "4" to "UidKeyword" in the grain handler. These are
        /// report-grain codes and are separate from the time-grain codes "5" and "4" in
        /// timeGrainCmb.
        /// </summary>
        private void GetReportGrain4OptiRpt()
        {
            reportGrainCmb.Properties.Items.Clear();
            reportGrainCmb.Properties.Items.Add(new ImageComboBoxItem("创意", "5"));
            reportGrainCmb.Properties.Items.Add(new ImageComboBoxItem("关键词", "4"));
            reportGrainCmb.SelectedIndex = 0;
        }

        /// <summary>
        /// The only grain, "99" ("AD"). ReDrawDataItemsUi disables the grain combo for adReport, so
        /// this value stays fixed.
        /// </summary>
        private void GetReportGrain4AdRpt()
        {
            reportGrainCmb.Properties.Items.Clear();
            reportGrainCmb.Properties.Items.Add(new ImageComboBoxItem("广告", "99"));
            reportGrainCmb.SelectedIndex = 0;
        }

        /// <summary>
        /// "999" maps to "CreativeKeywordSearch" and "7" to "CreativeSearch" when settings are
        /// looked up.
        /// </summary>
        private void GetReportGrain4BaiduSearchRpt()
        {
            reportGrainCmb.Properties.Items.Clear();
            reportGrainCmb.Properties.Items.Add(new ImageComboBoxItem("创意+关键词+搜索词", "999"));
            reportGrainCmb.Properties.Items.Add(new ImageComboBoxItem("创意+搜索词", "7"));
            reportGrainCmb.SelectedIndex = 0;
        }

        /// <summary>
        /// A single grain, "9991", which maps to "QihooCreativeKeywordSearch".
        /// </summary>
        private void GetReportGrain4QihooSearchRpt()
        {
            reportGrainCmb.Properties.Items.Clear();
            reportGrainCmb.Properties.Items.Add(new ImageComboBoxItem("创意+关键词+搜索词", "9991"));
            reportGrainCmb.SelectedIndex = 0;
        }

        /// <summary>
        /// Leaves the grain list empty. The transfer-detail branch of the report type handler never
        /// calls the grain handler, and both CheckCurRptTaskValidity and NewReportDownLoadTask skip
        /// the grain for this type.
        /// </summary>
        private void GetReportGrain4TransDetailRpt()
        {
            reportGrainCmb.Properties.Items.Clear();
        }

        /// <summary>
        /// Union report grains. Codes 15 to 19 are only valid here, and the grain handler maps them
        /// to the "...Website" and "CreativeUnion" settings names.
        /// </summary>
        private void GetReportGrain4UnionRpt()
        {
            reportGrainCmb.Properties.Items.Clear();
            reportGrainCmb.Properties.Items.Add(new ImageComboBoxItem("账户", "2"));
            reportGrainCmb.Properties.Items.Add(new ImageComboBoxItem("计划", "10"));
            reportGrainCmb.Properties.Items.Add(new ImageComboBoxItem("单元", "11"));
            reportGrainCmb.Properties.Items.Add(new ImageComboBoxItem("创意", "18"));
            reportGrainCmb.Properties.Items.Add(new ImageComboBoxItem("账户+网站", "15"));
            reportGrainCmb.Properties.Items.Add(new ImageComboBoxItem("计划+网站", "16"));
            reportGrainCmb.Properties.Items.Add(new ImageComboBoxItem("单元+网站", "17"));
            reportGrainCmb.Properties.Items.Add(new ImageComboBoxItem("创意+网站", "19"));
            reportGrainCmb.SelectedIndex = 0;
        }

        /// <summary>
        /// Time-grain codes: "5" daily, "4" weekly, "3" monthly, "8" summary.
        /// TimeGrainCmb_SelectedValueChanged picks the matching time span list from these codes,
        /// and the same string is stored as the task's StatementType.
        /// </summary>
        private void GetTimeGrain()
        {
            timeGrainCmb.Properties.Items.Clear();
            timeGrainCmb.Properties.Items.Add(new ImageComboBoxItem("日报", "5", -1));
            timeGrainCmb.Properties.Items.Add(new ImageComboBoxItem("周报", "4", -1));
            timeGrainCmb.Properties.Items.Add(new ImageComboBoxItem("月报", "3", -1));
            timeGrainCmb.Properties.Items.Add(new ImageComboBoxItem("汇总", "8", -1));
            timeGrainCmb.SelectedIndex = 0;
        }

        /// <summary>
        /// Search and optimize-group reports only allow daily and summary, so the week and month
        /// span lists cannot be reached for them.
        /// </summary>
        private void GetTimeGrain4SearchRpt()
        {
            timeGrainCmb.Properties.Items.Clear();
            timeGrainCmb.Properties.Items.Add(new ImageComboBoxItem("日报", "5", -1));
            timeGrainCmb.Properties.Items.Add(new ImageComboBoxItem("汇总", "8", -1));
            timeGrainCmb.SelectedIndex = 0;
        }

        /// <summary>
        /// Transfer detail reports are daily only.
        /// </summary>
        private void GetTimeGrain4TransDetailRpt()
        {
            timeGrainCmb.Properties.Items.Clear();
            timeGrainCmb.Properties.Items.Add(new ImageComboBoxItem("日报", "5", -1));
            timeGrainCmb.SelectedIndex = 0;
        }

        /// <summary>
        /// Position matters: NewReportDownLoadTask turns index 0, 1 and 2 into "SevenDays",
        /// "FourteenDays" and "Month", and ReDrawRptTaskUi turns those strings back into indexes.
        /// </summary>
        private void GetTransDuration()
        {
            transDurationCmb.Properties.Items.Clear();
            transDurationCmb.Properties.Items.Add(new ImageComboBoxItem("7天"));
            transDurationCmb.Properties.Items.Add(new ImageComboBoxItem("14天"));
            transDurationCmb.Properties.Items.Add(new ImageComboBoxItem("1个月"));
            transDurationCmb.SelectedIndex = 0;
        }

        /// <summary>
        /// Item order is part of the contract. TimeSpanCmb_SelectedIndexChanged,
        /// NewReportDownLoadTask and ReDrawRptTaskUi all switch on SelectedIndex, here 0 yesterday,
        /// 1 last 3 days, 2 last 7 days, 3 custom. Reordering means changing all three.
        /// </summary>
        private void SetTimeSpan4Day()
        {
            timeSpanCmb.Properties.Items.Clear();
            timeSpanCmb.Properties.Items.Add(new ImageComboBoxItem("昨天"));
            timeSpanCmb.Properties.Items.Add(new ImageComboBoxItem("前3天"));
            timeSpanCmb.Properties.Items.Add(new ImageComboBoxItem("前7天"));
            timeSpanCmb.Properties.Items.Add(new ImageComboBoxItem("自定义"));
            timeSpanCmb.SelectedIndex = 0;
        }

        /// <summary>
        /// Weekly indexes: 0 this week, 1 last week, 2 custom. They are used the same way by the
        /// span handler, the task builder and template restore.
        /// </summary>
        private void SetTimeSpan4Week()
        {
            timeSpanCmb.Properties.Items.Clear();
            timeSpanCmb.Properties.Items.Add(new ImageComboBoxItem("本周"));
            timeSpanCmb.Properties.Items.Add(new ImageComboBoxItem("上周"));
            timeSpanCmb.Properties.Items.Add(new ImageComboBoxItem("自定义"));
            timeSpanCmb.SelectedIndex = 0;
        }

        /// <summary>
        /// Monthly indexes: 0 this month, 1 last month, 2 custom.
        /// </summary>
        private void SetTimeSpan4Month()
        {
            timeSpanCmb.Properties.Items.Clear();
            timeSpanCmb.Properties.Items.Add(new ImageComboBoxItem("本月"));
            timeSpanCmb.Properties.Items.Add(new ImageComboBoxItem("上月"));
            timeSpanCmb.Properties.Items.Add(new ImageComboBoxItem("自定义"));
            timeSpanCmb.SelectedIndex = 0;
        }

        /// <summary>
        /// Summary indexes: 0 last 3 days, 1 last 7, 2 last 14, 3 custom. These differ from the
        /// daily list, where index 0 is yesterday.
        /// </summary>
        private void SetTimeSpan4Sum()
        {
            timeSpanCmb.Properties.Items.Clear();
            timeSpanCmb.Properties.Items.Add(new ImageComboBoxItem("前3天"));
            timeSpanCmb.Properties.Items.Add(new ImageComboBoxItem("前7天"));
            timeSpanCmb.Properties.Items.Add(new ImageComboBoxItem("前14天"));
            timeSpanCmb.Properties.Items.Add(new ImageComboBoxItem("自定义"));
            timeSpanCmb.SelectedIndex = 0;
        }
        #endregion

        /// <summary>
        /// The grain, time-grain, date and time span handlers are detached while the combos are
        /// filled and the defaults are set. This keeps each intermediate selection from rebuilding
        /// settings or regenerating the name. Everything is initialised once by hand in a fixed
        /// order, and the handlers are attached again at the end.
        /// </summary>
        private void FrmNewReporTask_Load(object sender, EventArgs e)
        {
            reportGrainCmb.SelectedValueChanged -= ReportGrainCmb_SelectedValueChanged;
            timeGrainCmb.SelectedValueChanged -= TimeGrainCmb_SelectedValueChanged;
            startTimeCmb.EditValueChanged -= TimeSpanChanged;
            endTimeCmb.EditValueChanged -= TimeSpanChanged;
            timeSpanCmb.SelectedIndexChanged -= TimeSpanCmb_SelectedIndexChanged;
            // The grain and time-grain combos are filled before anything calls
            // EditValue.ToString() on them. InitDataItemsControl and ModifyDefReportName both do,
            // and a null EditValue would throw.
            GetReportGrain4CostRpt();
            GetTimeGrain();
            GetReportType();
            SetTimeSpan4Day();
            // Dates are set before ModifyDefReportName, because the generated name ends with the
            // start and end dates.
            SetCmbTime();
            // isCheckBoxBtn true with no excluded account: every usable account that fits the
            // initial cost report type is listed.
            CurRptTypeAvailableAccount(true, null);
            // "Account" and "5" match the first items just selected, grain "2" and daily time
            // grain "5". The first settings therefore agree with what the combos show.
            _reportSettings = InitReportSettings("AG", "Account", "5");
            InitDataItemsControl();
            AddExistTemplate();
            ModifyDefReportName();
            // The default span is "yesterday" and not custom, so the date editors start hidden.
            startTimeCmb.Visible = false;
            endTimeCmb.Visible = false;
            reportGrainCmb.SelectedValueChanged += ReportGrainCmb_SelectedValueChanged;
            timeGrainCmb.SelectedValueChanged += TimeGrainCmb_SelectedValueChanged;
            startTimeCmb.EditValueChanged += TimeSpanChanged;
            endTimeCmb.EditValueChanged += TimeSpanChanged;
            timeSpanCmb.SelectedIndexChanged += TimeSpanCmb_SelectedIndexChanged;
        }

        /// <summary>
        /// True when any usable account is a Baidu or Google SEM account flagged as union. Local
        /// accounts count only when UseLocalAccount is set. An empty account list gives false.
        /// </summary>
        private static bool ContainsUnionAccount()
        {
            var accInfoList = UserInfoHelper.GetInstance().Account.CurUserAccountInfo;
            return accInfoList.Where(accInfo => UserInfoHelper.GetInstance().Account.UseLocalAccount || !accInfo.IsLocalAccount)
                .Any(accInfo => (accInfo.MediaId == (int)MediaChannelType.BaiduSEM || accInfo.MediaId == (int)MediaChannelType.GoogleSEM) && accInfo.IsUnionAccount);
        }

        /// <summary>
        /// 初始化数据项控件
        /// </summary>
        private void InitDataItemsControl()
        {
            // Splits the configured columns into the spend list (non-revenue, filtered by device)
            // and the revenue list, then adds the indirect-transfer Eid columns for some grains.
            // It reads the current type, grain, time grain and device selections, so callers run
            // it after those combos hold their final values.
            ColumnCollection columnCollection = new ColumnCollection();
            ColumnCollection revColumnCollection = new ColumnCollection();
            agReportDataItemsControl.LabelDataItemText = "消费数据项";
            agReportRevenueDataItemsControl.LabelDataItemText = "收益数据项";
            var reportType = reportTypeCmb.EditValue.ToString();
            var reportGrain = reportGrainCmb.EditValue.ToString();
            var timeGrain = timeGrainCmb.EditValue.ToString();
            // With no settings or no columns, both lists only show the "nothing to choose" prompt.
            if (_reportSettings == null || _reportSettings.Columns == null || _reportSettings.Columns.Count == 0)
            {
                agReportDataItemsControl.LblPromptMsgText = "没有可选项！";
                agReportDataItemsControl.PromptMsgVisible = true;
                agReportRevenueDataItemsControl.LblPromptMsgText = "没有可选项！";
                agReportRevenueDataItemsControl.PromptMsgVisible = true;
            }
            else
            {
                // For ad and search reports the lists are shown but disabled, so their column
                // choice cannot be changed.
                if (reportType == "baiduSearchReport" || reportType == "adReport" || reportType == "qihooSearchReport")
                {
                    agReportDataItemsControl.Enabled = false;
                    agReportRevenueDataItemsControl.Enabled = false;
                }
                else
                {
                    agReportDataItemsControl.Enabled = true;
                    agReportRevenueDataItemsControl.Enabled = true;
                }
                agReportDataItemsControl.PromptMsgVisible = false;
                agReportRevenueDataItemsControl.PromptMsgVisible = false;
                columnCollection.Clear();
                revColumnCollection.Clear();
                int deviceSelected;
                // A value that does not parse leaves deviceSelected at 0.
                Int32.TryParse(deviceCmb.EditValue.ToString(), out deviceSelected);
                for (int i = 0; i < _reportSettings.Columns.Count; i++)
                {
                    Column col = _reportSettings.Columns[i];
                    // Revenue columns are never filtered by device.
                    if (col.RevenueCol)
                    {
                        revColumnCollection.Add(col);
                    }
                    else
                    {
                        // For PC-only or mobile-only, a column is kept when its Device matches or
                        // is -1 (used by all devices). Any other device choice, such as all or
                        // separate, keeps every spend column.
                        if (deviceSelected == (int)DeviceType.Pc || deviceSelected == (int)DeviceType.MobileOnly)
                        {
                            if (col.Device == deviceSelected || col.Device == -1)
                            {
                                columnCollection.Add(col);
                            }
                        }
                        else
                        {
                            columnCollection.Add(col);
                        }
                    }
                }
                //间接转化报表共同属性
                if ((reportGrain == "14" || reportGrain == "99" || reportGrain == "4" || reportGrain == "5") &&
                    timeGrain == StatementType.Daily)
                {
                    // Adds the Eid columns from InitRevColumns to the revenue list. This happens
                    // only for keyword, ad or optimize-group grains ("14", "99", "4", "5") in
                    // daily reports, and only for non-IsKudu accounts.
                    if (_reportSettings.EidColumns != null && _reportSettings.EidColumns.Count > 0 && !UserInfoHelper.GetInstance().Account.IsKudu)
                    {
                        foreach (Column col in _reportSettings.EidColumns)
                        {
                            revColumnCollection.Add(col);
                        }
                    }
                }
                // The two lists are assigned again on every call, so each type, grain, time grain
                // or device change replaces the columns the user sees.
                agReportDataItemsControl.ColsDataItems = columnCollection;
                agReportRevenueDataItemsControl.ColsDataItems = revColumnCollection;
            }
        }

        //默认昨日时间都正确展现
        private void SetCmbTime()
        {
            // Both dates default to yesterday. MaxValue is also yesterday so that today cannot be
            // chosen, and MinValue is a fixed earliest date.
            startTimeCmb.DateTime = DateTime.Now.Date.AddDays(-1);
            endTimeCmb.DateTime = DateTime.Now.Date.AddDays(-1);
            startTimeCmb.Properties.MinValue = DateTime.Parse("2010-04-01");
            endTimeCmb.Properties.MinValue = DateTime.Parse("2010-04-01");
            startTimeCmb.Properties.MaxValue = DateTime.Now.Date.AddDays(-1);
            endTimeCmb.Properties.MaxValue = DateTime.Now.Date.AddDays(-1);
        }

        /// <summary>
        /// Fills the template list with the names of tasks whose IsTemplate is not "false"
        /// (case-insensitive). A null IsTemplate counts as a template. The list is cleared only
        /// when tasks exist. "无" is added as a placeholder only when the list ends up empty.
        /// </summary>
        private void AddExistTemplate()
        {
            if (_baseAgReport != null && _baseAgReport.DataSourceList != null && _baseAgReport.DataSourceList.Count > 0)
            {
                listBoxTemplate.Items.Clear();
                var tasks = _baseAgReport.DataSourceList;
                for (int i = 0; i < tasks.Count; i++)
                {
                    if (string.Equals(tasks[i].IsTemplate, "false", StringComparison.CurrentCultureIgnoreCase))
                    {
                        continue;
                    }
                    listBoxTemplate.Items.Add(tasks[i].ReportName);
                }
            }
            if (listBoxTemplate.Items.Count == 0)
            {
                listBoxTemplate.Items.Add("无");
            }
        }

        /// <summary>
        /// Same filter as AddExistTemplate, but it also changes the ReportName of every template
        /// called originalName. The change is made on the task objects in
        /// _baseAgReport.DataSourceList, so it is not limited to the list box.
        /// </summary>
        private void AddExistTemplate(string originalName, string newName)
        {
            if (_baseAgReport != null && _baseAgReport.DataSourceList != null && _baseAgReport.DataSourceList.Count > 0)
            {
                listBoxTemplate.Items.Clear();
                var tasks = _baseAgReport.DataSourceList;
                for (int i = 0; i < tasks.Count; i++)
                {
                    if (tasks[i].IsTemplate.ToUpper() == "false".ToUpper())
                    {
                        continue;
                    }

                    if (tasks[i].ReportName == originalName)
                    {
                        tasks[i].ReportName = newName;
                    }
                    listBoxTemplate.Items.Add(tasks[i].ReportName);
                }
            }
            if (listBoxTemplate.Items.Count == 0)
            {
                listBoxTemplate.Items.Add("无");
            }
        }

        /// <summary>
        /// Demotes only the first template with this name by setting IsTemplate to "false". The
        /// task stays in DataSourceList, still counts for name conflicts, and simply no longer
        /// shows as a template.
        /// </summary>
        private void RemoveExistTemplate(string templateName)
        {
            if (_baseAgReport != null && _baseAgReport.DataSourceList != null && _baseAgReport.DataSourceList.Count > 0)
            {
                var tasks = _baseAgReport.DataSourceList;
                for (int i = 0; i < tasks.Count; i++)
                {
                    if (string.Equals(tasks[i].IsTemplate, "false", StringComparison.CurrentCultureIgnoreCase))
                    {
                        continue;
                    }

                    if (tasks[i].ReportName == templateName)
                    {
                        tasks[i].IsTemplate = "false";
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the names of all template tasks for FrmReName. The list is created lazily, so
        /// the result is null both when there are no tasks and when no task is a template, never an
        /// empty list.
        /// </summary>
        private List<string> ExistTemplateNames()
        {
            if (_baseAgReport != null && _baseAgReport.DataSourceList != null && _baseAgReport.DataSourceList.Count > 0)
            {
                var templateNames = _baseAgReport.DataSourceList.Where(task => !string.Equals(task.IsTemplate, "false", StringComparison.CurrentCultureIgnoreCase));
                List<string> existTemplateNames = null;
                foreach (var templateName in templateNames)
                {
                    if (existTemplateNames == null)
                        existTemplateNames = new List<string>();
                    existTemplateNames.Add(templateName.ReportName);
                }
                return existTemplateNames;
            }
            return null;
        }

        /// <summary>
        /// Builds a default report name from the user name, the type text and further parts that
        /// depend on the type, then adds the date range and a "(n)" suffix if needed. Cost and
        /// optimize-group names include grain and device, ad names have neither, and transfer names
        /// add the duration. For example, a cost report becomes
        /// user_type_grain_device_timegrain_start_end.
        /// </summary>
        private void ModifyDefReportName()
        {
            var statementType = reportTypeCmb.EditValue.ToString();
            var timeGrain = timeGrainCmb.EditValue.ToString();
            string defaultReportName = statementType == "adReport"
                ? UserInfoHelper.GetInstance().Account.UserName + "_" + reportTypeCmb.Text + "_" + timeGrainCmb.Text
                : statementType == "transDetailReport"
                    ? UserInfoHelper.GetInstance().Account.UserName + "_" + reportTypeCmb.Text + "_" + transDurationCmb.Text + "_" + timeGrainCmb.Text
                    : statementType == "costReport" || statementType == "optimizeGroupReport"
                        ? UserInfoHelper.GetInstance().Account.UserName + "_" + reportTypeCmb.Text + "_" + reportGrainCmb.Text + "_" + deviceCmb.Text + "_" + timeGrainCmb.Text
                        : UserInfoHelper.GetInstance().Account.UserName + "_" + reportTypeCmb.Text + "_" + reportGrainCmb.Text + "_" + timeGrainCmb.Text;
            // Monthly spans ("3") use yyyyMM for both ends, every other time grain uses yyyyMMdd.
            if (timeGrain == "3")
            {
                defaultReportName = defaultReportName + "_" + startTimeCmb.DateTime.ToString("yyyyMM") + "_" +
                                endTimeCmb.DateTime.ToString("yyyyMM");
            }
            else
            {
                defaultReportName = defaultReportName + "_" + startTimeCmb.DateTime.ToString("yyyyMMdd") + "_" +
                                endTimeCmb.DateTime.ToString("yyyyMMdd");
            }

            // Candidates to avoid: every file already in DataPath\BaiduReport, plus the CSV path
            // each existing task would write. Directory.GetFiles throws if the folder is missing,
            // and nothing here catches it.
            var directoryPath = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\BaiduReport\\";
            var files = Directory.GetFiles(directoryPath);
            var tempMatchReportName = defaultReportName;
            var tempMatchCsvName = directoryPath + tempMatchReportName + ".csv";
            int index = 1;
            List<string> localFilesAndRptTasks = files.ToList();
            if (_baseAgReport != null && _baseAgReport.DataSourceList != null && _baseAgReport.DataSourceList.Count > 0)
            {
                var tasks = _baseAgReport.DataSourceList;
                localFilesAndRptTasks.AddRange(tasks.Select(t => directoryPath + t.ReportName + ".csv"));
            }
            // On a match the name becomes base(1), base(2) and so on, and i is set to -1 so the
            // scan starts again from the top. A new candidate may match an entry that was already
            // passed. Example: if X.csv and X(1).csv both exist, X turns into X(1), the rescan
            // hits X(1) and it becomes X(2), and the last scan finds no match. Comparison is exact
            // and case-sensitive on full paths.
            for (int i = 0; i < localFilesAndRptTasks.Count; i++)
            {
                if (tempMatchCsvName == localFilesAndRptTasks[i])
                {
                    tempMatchReportName = defaultReportName + "(" + index + ")";
                    tempMatchCsvName = directoryPath + tempMatchReportName + ".csv";
                    i = -1;
                    index++;
                }
            }
            txtReportName.Text = tempMatchReportName;
        }

        /// <summary>
        /// Returns true when the name is free: no file in the folder has exactly that CSV path, and
        /// no task of any kind has that ReportName. Returns false on the first conflict it finds.
        /// </summary>
        private bool CheckConflictFileName(string checkNameNeeded)
        {
            var directoryPath = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\BaiduReport\\";
            var files = Directory.GetFiles(directoryPath);
            var tempMatchCsvName = directoryPath + checkNameNeeded + ".csv";
            if (files.Any(t => tempMatchCsvName == t))
            {
                return false;
            }
            if (_baseAgReport != null && _baseAgReport.DataSourceList != null && _baseAgReport.DataSourceList.Count > 0)
            {
                var tasks = _baseAgReport.DataSourceList;
                return tasks.All(t => t.ReportName != checkNameNeeded);
            }
            return true;
        }

        /// <summary>
        /// Lists the accounts that fit the current report type in checkAccountList. Local accounts
        /// count only with UseLocalAccount. When isCheckBoxBtn is false, only accounts whose SE is
        /// Baidu SEM pass. Accounts matching filterAccount on both MediaId and ChannelId are
        /// skipped.
        /// </summary>
        private void CurRptTypeAvailableAccount(bool isCheckBoxBtn, TalneVan filterAccount)
        {
            var accInfoList = UserInfoHelper.GetInstance().Account.CurUserAccountInfo;
            List<TalneVan> filteredAccInfoList = new List<TalneVan>();
            var reportType = reportTypeCmb.EditValue.ToString();

            foreach (TalneVan accInfo in accInfoList.Where(accInfo => UserInfoHelper.GetInstance().Account.UseLocalAccount || !accInfo.IsLocalAccount).Where(accInfo => isCheckBoxBtn || accInfo.SE == (int)MediaChannelType.BaiduSEM))
            {
                if (filterAccount != null)
                {
                    if (accInfo.MediaId == filterAccount.MediaId && accInfo.ChannelId == filterAccount.ChannelId)
                    {
                        continue;
                    }
                }
                // The double negation works out to: an SE account whose MediaId is Baidu, Google,
                // Sogou, 360 or ShenMa. This applies to both cost and optimize-group reports.
                if ((reportType == "costReport" || reportType == "optimizeGroupReport")
                     && accInfo.IsSEAccount && !(accInfo.MediaId != (int)MediaChannelType.BaiduSEM && accInfo.MediaId != (int)MediaChannelType.GoogleSEM
                     && accInfo.MediaId != (int)MediaChannelType.SouGouSEM && accInfo.MediaId != (int)MediaChannelType.Qihoo360SEM && !(accInfo.MediaId == (int)MediaChannelType.ShenMa)))
                {
                    filteredAccInfoList.Add(accInfo);
                }
                else if (reportType == "adReport" && !accInfo.IsSEAccount && !accInfo.IsUnionAccount)
                {
                    // Ad reports take accounts that are neither SE nor union.
                    filteredAccInfoList.Add(accInfo);
                }
                else if (reportType == "baiduSearchReport")
                {
                    // Baidu search reports take every account that passed both Where filters. The
                    // report type handler passes isCheckBoxBtn false, so only Baidu SE accounts
                    // are left, minus the excluded one.
                    filteredAccInfoList.Add(accInfo);
                }
                else if (reportType == "qihooSearchReport" && accInfo.MediaId == (int)MediaChannelType.Qihoo360SEM && accInfo.IsSEAccount)
                {
                    // 360 search reports take only 360 SE accounts.
                    filteredAccInfoList.Add(accInfo);
                }
                else if (reportType == "transDetailReport")
                {
                    // Break leaves the list empty for transfer detail reports.
                    // ReDrawDataItemsUi(false) disables the account list for that type, and
                    // validation does not require an account.
                    break;
                }
                else if (reportType == "nmsReport" &&
                         ((accInfo.MediaId == (int)MediaChannelType.BaiduSEM &&
                           accInfo.ChannelId != 22) ||
                           accInfo.MediaId == (int)MediaChannelType.GoogleSEM)
                         && accInfo.IsUnionAccount)
                {
                    // Union reports take union accounts that are either Baidu outside channel 22
                    // or Google.
                    filteredAccInfoList.Add(accInfo);
                }
            }

            // The filtered list replaces the data source, with paused accounts shown and
            // multi-select kept on.
            checkAccountList.ShowPausedAccount = true;
            checkAccountList.IsCheckOrRadio = true;
            checkAccountList.DataSource = filteredAccInfoList;
        }

        /// <summary>
        /// Hides the date editors, then sets the start and end dates from the time grain and the
        /// span index. Only the custom entries show the editors again. Only the weekly branch
        /// refreshes the name directly. The other branches rely on the editors' EditValueChanged
        /// handler, TimeSpanChanged, which runs when a date changes.
        /// </summary>
        private void TimeSpanCmb_SelectedIndexChanged(object sender, EventArgs e)
        {
            startTimeCmb.Visible = false;
            endTimeCmb.Visible = false;
            var curReportType = reportTypeCmb.EditValue.ToString();
            var timeGrain = timeGrainCmb.EditValue.ToString();
            switch (timeGrain)
            {
                case "5"://日报
                    switch (timeSpanCmb.SelectedIndex)
                    {
                        case 0://昨天
                            startTimeCmb.DateTime = DateTime.Now.Date.AddDays(-1);//昨天
                            endTimeCmb.DateTime = DateTime.Now.Date.AddDays(-1);
                            break;
                        case 1://前3天
                            // Last 3 days means today-3 through today-1, which is three full days.
                            // Last 7 works the same way.
                            startTimeCmb.DateTime = DateTime.Now.Date.AddDays(-3);
                            endTimeCmb.DateTime = DateTime.Now.Date.AddDays(-1);
                            break;
                        case 2://最近7天
                            startTimeCmb.DateTime = DateTime.Now.Date.AddDays(-7);
                            endTimeCmb.DateTime = DateTime.Now.Date.AddDays(-1);
                            break;
                        case 3://自定义
                            startTimeCmb.DateTime = DateTime.Now.Date.AddDays(-1);//昨天
                            endTimeCmb.DateTime = DateTime.Now.Date.AddDays(-1);
                            startTimeCmb.Visible = true;
                            endTimeCmb.Visible = true;
                            break;
                    }

                    break;
                case "4"://周报
                    switch (timeSpanCmb.SelectedIndex)
                    {
                        case 0://本周
                            // DayOfWeek counts Monday as 1 and Sunday as 7. On a Tuesday (2) the
                            // start is today + (1 - 2), which is Monday, and the end is today
                            // 00:00 minus one second, which is the last second of yesterday. On a
                            // Monday no full day of the week has passed yet, so both dates are set
                            // to MinValue.
                            int dayOfWeek = DayOfWeek(DateTime.Now);
                            if (dayOfWeek > 1)
                            {
                                endTimeCmb.DateTime = DateTime.Now.Date.AddSeconds(-1);
                                startTimeCmb.DateTime = DateTime.Now.Date.AddDays(1 - DayOfWeek(DateTime.Now));//本周周一
                            }
                            else
                            {
                                endTimeCmb.DateTime = startTimeCmb.DateTime = DateTime.MinValue;//本周周一不显示
                            }
                            break;
                        case 1://上周
                            // On a Tuesday (2) the start is today - 8, the previous Monday. The
                            // end is today - 1 (this Monday) minus one second, the end of last
                            // Sunday. On a Sunday (7) the start is today - 13 and the end is today
                            // - 6 minus one second, which is the same week.
                            startTimeCmb.DateTime = DateTime.Now.Date.AddDays(-6 - DayOfWeek(DateTime.Now));
                            endTimeCmb.DateTime = DateTime.Now.Date.AddDays(1 - DayOfWeek(DateTime.Now)).AddSeconds(-1);
                            break;
                        case 2://自定义
                            startTimeCmb.DateTime = DateTime.Now.Date.AddDays(-1);
                            endTimeCmb.DateTime = DateTime.Now.Date.AddDays(-1);
                            startTimeCmb.Visible = true;
                            endTimeCmb.Visible = true;
                            break;
                    }
                    ModifyDefReportName();
                    break;
                case "3"://月报
                    switch (timeSpanCmb.SelectedIndex)
                    {
                        case 0://本月
                            // On the first day of the month there is no finished day yet, so both
                            // dates are MinValue. Otherwise the range runs from the 1st to the
                            // last second of yesterday.
                            if (DateTime.Now.Day == 1)
                                startTimeCmb.DateTime = endTimeCmb.DateTime = DateTime.MinValue;//本月第一天不显示
                            else
                            {
                                startTimeCmb.DateTime = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-01"));//本月最近的一天
                                endTimeCmb.DateTime = DateTime.Now.Date.AddSeconds(-1);//本月最近的一天
                            }
                            break;
                        case 1://上月
                            // From the 1st of the previous month to one second before the 1st of
                            // this month.
                            startTimeCmb.DateTime = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-01")).AddMonths(-1);
                            endTimeCmb.DateTime = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-01")).AddSeconds(-1);
                            break;
                        case 2://自定义
                            startTimeCmb.DateTime = DateTime.Now.Date;
                            endTimeCmb.DateTime = DateTime.Now.Date;
                            startTimeCmb.Visible = true;
                            endTimeCmb.Visible = true;
                            break;
                    }
                    break;
                default:
                    if (curReportType != "baiduSearchReport" && timeGrain == "8")
                    {
                        switch (timeSpanCmb.SelectedIndex)
                        {
                            // Summary spans all end yesterday: 3, 7 or 14 days back.
                            case 0://前3天
                                startTimeCmb.DateTime = DateTime.Now.Date.AddDays(-3);
                                endTimeCmb.DateTime = DateTime.Now.Date.AddDays(-1);
                                break;
                            case 1://前7天
                                startTimeCmb.DateTime = DateTime.Now.Date.AddDays(-7);
                                endTimeCmb.DateTime = DateTime.Now.Date.AddDays(-1);
                                break;
                            case 2://前14天
                                startTimeCmb.DateTime = DateTime.Now.Date.AddDays(-14);
                                endTimeCmb.DateTime = DateTime.Now.Date.AddDays(-1);
                                break;
                            case 3://自定义
                                startTimeCmb.DateTime = DateTime.Now.Date.AddDays(-1);//昨天
                                endTimeCmb.DateTime = DateTime.Now.Date.AddDays(-1);
                                startTimeCmb.Visible = true;
                                endTimeCmb.Visible = true;
                                break;
                        }
                    }
                    else if (curReportType == "baiduSearchReport" && timeGrain == "8")
                    {
                        switch (timeSpanCmb.SelectedIndex)
                        {
                            case 0://前3天
                                startTimeCmb.DateTime = DateTime.Now.Date.AddDays(-3);
                                endTimeCmb.DateTime = DateTime.Now.Date.AddDays(-1);
                                break;
                            case 1://前7天
                                startTimeCmb.DateTime = DateTime.Now.Date.AddDays(-7);
                                endTimeCmb.DateTime = DateTime.Now.Date.AddDays(-1);
                                break;
                            case 2://前14天
                                startTimeCmb.DateTime = DateTime.Now.Date.AddDays(-14);
                                endTimeCmb.DateTime = DateTime.Now.Date.AddDays(-1);
                                break;
                            case 3://自定义
                                startTimeCmb.DateTime = DateTime.Now.Date.AddDays(-1);//昨天
                                endTimeCmb.DateTime = DateTime.Now.Date.AddDays(-1);
                                startTimeCmb.Visible = true;
                                endTimeCmb.Visible = true;
                                break;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns Monday = 1 through Sunday = 7 from the enum name. The week calculations above
        /// depend on Sunday being 7, not the enum's 0. A name outside the seven would give 0.
        /// </summary>
        private static int DayOfWeek(DateTime dt)
        {
            switch (dt.DayOfWeek.ToString())
            {
                case "Monday":
                    return 1;

                case "Tuesday":
                    return 2;

                case "Wednesday":
                    return 3;

                case "Thursday":
                    return 4;

                case "Friday":
                    return 5;

                case "Saturday":
                    return 6;

                case "Sunday":
                    return 7;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Attached to both date editors, so any date change, by hand or from the span handler,
        /// renames the default report.
        /// </summary>
        private void TimeSpanChanged(object sender, EventArgs e)
        {
            ModifyDefReportName();
        }

        /// <summary>
        /// Maps a value type name to a numeric format, ignoring case and surrounding spaces: "int"
        /// gives "0", "double" or "float" give "0.00", and any other name gives an empty string. A
        /// null type throws.
        /// </summary>
        private static string GetFormatByType(string type)
        {
            type = type.ToLower().Trim();
            string format = string.Empty;
            switch (type)
            {
                case "int":
                    format = "0";
                    break;
                case "double":
                case "float":
                    format = "0.00";
                    break;
            }
            return format;
        }

        /// <returns>ReportDownloadTask in NorraTor.Entity</returns>
        private AGReportDownloadTask NewReportDownLoadTask()
        {
            // Builds the task from the current controls. Normal reports take device, accounts,
            // grain and data items. Transfer detail takes fixed headers, conversion items and a
            // duration. All types then share the time range, mail and status fields. It expects
            // CheckCurRptTaskValidity to have passed first.
            var reportType = reportTypeCmb.EditValue.ToString();
            AGReportDownloadTask reportTask = new AGReportDownloadTask
            {
                ReportName = txtReportName.Text.Trim(),
                ReportType = reportType
            };
            if (reportType != "transDetailReport")
            {
                // Only cost reports take the device combo's value. A value that does not parse
                // gives 0.
                if (reportType == "costReport")
                {
                    int device;
                    Int32.TryParse(deviceCmb.EditValue.ToString(), out device);
                    reportTask.Device = device;
                }
                else
                {
                    // 其他都是返回所有设备的数据
                    reportTask.Device = (int)DeviceType.All;
                }
                reportTask.AccountList = new List<TalneVan>();
                reportTask.ReportScope = new List<string>();
                // Every checked account is copied. ReportScope gets a "Media-Channel" label per
                // account only for cost reports.
                for (int i = 0; i < checkAccountList.CheckedItems.Count; i++)
                {
                    reportTask.AccountList.Add(checkAccountList.CheckedItems[i]);
                    if (reportType == "costReport")
                    {
                        reportTask.ReportScope.Add(checkAccountList.CheckedItems[i].MediaName + "-" + checkAccountList.CheckedItems[i].ChannelName);//报表范围用于显示
                    }
                }
                reportTask.ReportGrain = reportGrainCmb.EditValue.ToString();
                reportTask.SelectedDataItems = new List<NameValuePair>();
                // The spend selection becomes SelectedDataItems, and the revenue selection is
                // appended to that same list.
                reportTask.SelectedDataItems = agReportDataItemsControl.SelectedDataItems;
                reportTask.SelectedDataItems.AddRange(agReportRevenueDataItemsControl.SelectedDataItems);
            }
            else
            {
                //转化报表默认两端
                reportTask.Device = (int)DeviceType.All;
                // Header order: date, conversion item, then up to four value columns for each
                // selected Eid, then five groups of seven click-trace columns. Example: one Eid
                // with two non-empty Evtp values gives 2 + 2 + 35 = 39 headers.
                reportTask.TransHeaderList.Add("日期", "yyyy/MM/dd HH:mm:ss");
                reportTask.TransHeaderList.Add("转化项目", "");
                //选中转化项目转化成Eid
                reportTask.SelectedTransItems = ConvertTransItemsToNameValuePair(agTransItemsControl.GetSelectedTransItems());
                //取对应转化项目的列名和格式加入到TransHeaderList
                if (reportTask.SelectedTransItems != null)
                foreach (NameValuePair nvp in reportTask.SelectedTransItems)
                {
                    // Value must parse as an int, or int.Parse throws. Only the first EidCols
                    // entry with that Eid is used, because of the break.
                    int eid = int.Parse(nvp.Value.ToString());
                    for (int i = 0; i < UserInfoHelper.GetInstance().Custom.EidCols.Count; i++)
                    {
                        if (UserInfoHelper.GetInstance().Custom.EidCols[i].Eid == eid)
                        {
                            //依次添加多个值Evtp1/Evtp2/Evtp3/Evtp4 如果值为空不添加
                            if (!string.IsNullOrEmpty(UserInfoHelper.GetInstance().Custom.EidCols[i].Evtp1))
                            {
                                reportTask.TransHeaderList.Add(UserInfoHelper.GetInstance().Custom.EidCols[i].Ename + ":" + UserInfoHelper.GetInstance().Custom.EidCols[i].Evtp1,
                                    GetFormatByType(UserInfoHelper.GetInstance().Custom.EidCols[i].ValType1));
                            }
                            if (!string.IsNullOrEmpty(UserInfoHelper.GetInstance().Custom.EidCols[i].Evtp2))
                            {
                                reportTask.TransHeaderList.Add(UserInfoHelper.GetInstance().Custom.EidCols[i].Ename + ":" + UserInfoHelper.GetInstance().Custom.EidCols[i].Evtp2,
                                    GetFormatByType(UserInfoHelper.GetInstance().Custom.EidCols[i].ValType2));
                            }
                            if (!string.IsNullOrEmpty(UserInfoHelper.GetInstance().Custom.EidCols[i].Evtp3))
                            {
                                reportTask.TransHeaderList.Add(UserInfoHelper.GetInstance().Custom.EidCols[i].Ename + ":" + UserInfoHelper.GetInstance().Custom.EidCols[i].Evtp3,
                                    GetFormatByType(UserInfoHelper.GetInstance().Custom.EidCols[i].ValType3));
                            }
                            if (!string.IsNullOrEmpty(UserInfoHelper.GetInstance().Custom.EidCols[i].Evtp4))
                            {
                                reportTask.TransHeaderList.Add(UserInfoHelper.GetInstance().Custom.EidCols[i].Ename + ":" + UserInfoHelper.GetInstance().Custom.EidCols[i].Evtp4,
                                    GetFormatByType(UserInfoHelper.GetInstance().Custom.EidCols[i].ValType4));
                            }
                            break;

                        }
                    }
                }
                //添加5组广告推广数据
                for (int i = 1; i <= 5; i++)
                {
                    reportTask.TransHeaderList.Add("点击时间" + i, "yyyy/MM/dd HH:mm:ss");
                    reportTask.TransHeaderList.Add("账户" + i, "");
                    reportTask.TransHeaderList.Add("媒体" + i, "");
                    reportTask.TransHeaderList.Add("计划" + i, "");
                    reportTask.TransHeaderList.Add("单元" + i, "");
                    reportTask.TransHeaderList.Add("关键词" + i, "");
                    reportTask.TransHeaderList.Add("优化组" + i, "");
                }
                // Index 0 to 2 match the three items GetTransDuration adds.
                switch (transDurationCmb.SelectedIndex)
                {
                    case 0:
                        reportTask.TransDuration = "SevenDays";
                        break;
                    case 1:
                        reportTask.TransDuration = "FourteenDays";
                        break;
                    case 2:
                        reportTask.TransDuration = "Month";
                        break;
                    case 3:
                        reportTask.TransDuration = "TwoMonths";
                        break;
                    case 4:
                        reportTask.TransDuration = "HalfaYear";
                        break;
                    case 5:
                        reportTask.TransDuration = "Year";
                        break;
                }
            }
            // The time-grain code is stored as StatementType. DateRangeType is chosen by span
            // index, using the same position tables as the span lists. An index with no case
            // leaves the task's default value in place.
            var timeGrain = timeGrainCmb.EditValue.ToString();
            reportTask.StatementType = timeGrain;
            switch (timeGrain)
            {
                case "5": //日报
                    switch (timeSpanCmb.SelectedIndex)
                    {
                        case 0:
                            reportTask.DateRangeType = DateRangeType.Yesterday;
                            break;
                        case 1:
                            reportTask.DateRangeType = DateRangeType.LastThreeDays;
                            break;
                        case 2:
                            reportTask.DateRangeType = DateRangeType.LastSevenDays;
                            break;
                        case 3:
                            reportTask.DateRangeType = DateRangeType.Custom;
                            break;
                    }
                    break;
                case "4":
                    switch (timeSpanCmb.SelectedIndex)
                    {
                        case 0:
                            reportTask.DateRangeType = DateRangeType.ThisWeek;
                            break;
                        case 1:
                            reportTask.DateRangeType = DateRangeType.LastWeek;
                            break;
                        case 2:
                            reportTask.DateRangeType = DateRangeType.Custom;
                            break;
                        default:
                            break;
                    }
                    break;
                case "3":
                    switch (timeSpanCmb.SelectedIndex)
                    {
                        case 0:
                            reportTask.DateRangeType = DateRangeType.ThisMonth;
                            break;
                        case 1:
                            reportTask.DateRangeType = DateRangeType.LastMonth;
                            break;
                        case 2:
                            reportTask.DateRangeType = DateRangeType.Custom;
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    if (reportType != "baiduSearchReport" && timeGrain == "8")
                    {
                        switch (timeSpanCmb.SelectedIndex)
                        {
                            case 0:
                                reportTask.DateRangeType = DateRangeType.LastThreeDays;
                                break;
                            case 1:
                                reportTask.DateRangeType = DateRangeType.LastSevenDays;
                                break;
                            case 2:
                                reportTask.DateRangeType = DateRangeType.LastFourteenDays;
                                break;
                            case 3:
                                reportTask.DateRangeType = DateRangeType.Custom;
                                break;
                        }
                    }
                    else if (reportType == "baiduSearchReport" && timeGrain == "8")
                    {
                        switch (timeSpanCmb.SelectedIndex)
                        {
                            case 0:
                                reportTask.DateRangeType = DateRangeType.LastThreeDays;
                                break;
                            case 1:
                                reportTask.DateRangeType = DateRangeType.LastSevenDays;
                                break;
                            case 2:
                                reportTask.DateRangeType = DateRangeType.LastFourteenDays;
                                break;
                            case 3:
                                reportTask.DateRangeType = DateRangeType.Custom;
                                break;
                        }
                    }
                    break;
            }
            DateTime tempDateTime;
            // For monthly reports the start is cut back to the 1st by printing and parsing only
            // year and month. The end goes through ConvertEndDate. If parsing fails, tempDateTime
            // is DateTime.MinValue.
            if (timeGrain == StatementType.Monthly)
            {
                DateTime.TryParse(startTimeCmb.DateTime.ToString("yyyy/MM"), out tempDateTime);
                reportTask.StartDate = tempDateTime;
                DateTime.TryParse(endTimeCmb.DateTime.ToString("yyyy/MM"), out tempDateTime);
                reportTask.EndDate = ConvertEndDate(tempDateTime);
            }
            else
            {
                reportTask.StartDate = startTimeCmb.DateTime;
                reportTask.EndDate = endTimeCmb.DateTime;
            }
            // New tasks always start as "wait" with "00:00:00" elapsed. IsTemplate is stored in
            // lower case ("true" or "false"), which is the text the template filters compare with.
            reportTask.MailBoxName = txtSendMailBox.Text.Trim();
            reportTask.NewBuiltDate = DateTime.Now;
            reportTask.DownloadStatus = "wait";
            reportTask.DownloadTimeConsum = "00:00:00";
            reportTask.IsTemplate = checkBoxSaveTemplate.Checked.ToString().ToLower();
            reportTask.HaveRouteData = agReportRevenueDataItemsControl.HaveRouteData;
            // 只有账户关键词粒度日报和转化报表才有强制从webservice重新生成选项
            if ((reportType == "costReport" && "14" == reportGrainCmb.EditValue.ToString() && timeGrain == "5") || reportType == "transDetailReport")
            {
                // NoCache is copied only for cost keyword daily reports and transfer detail
                // reports. Any other task keeps the default value.
                reportTask.NoCache = nocacheCheckBox.Checked;
            }
            return reportTask;
        }

        /// <summary>
        /// If the month is the current one, the end is now minus one day, keeping the current time
        /// of day. Otherwise the end is the last day of that month at midnight, found as the 1st
        /// plus one month minus one day. Example: a 30-day month gives day 30.
        /// </summary>
        private DateTime ConvertEndDate(DateTime dt)
        {
            DateTime endtime;
            if (System.DateTime.Now.ToString("yyyy/MM") == dt.ToString("yyyy/MM"))
            {
                endtime = System.DateTime.Now.AddDays(-1);
            }
            else
            {
                DateTime first = new DateTime(dt.Year, dt.Month, 1);
                endtime = first.AddMonths(1).AddDays(-1);
            }
            return endtime;
        }

        /// <summary>
        /// Only cost keyword daily reports are limited: whole days between start and end must be
        /// under 31. A range from the 1st to the 31st gives 30 and passes. A range one day longer
        /// gives 31 and fails. Every other task passes.
        /// </summary>
        private static bool CheckKeywordDailyRptTimeSpanValidity(AGReportDownloadTask rptTask)
        {
            var timeSpanValidity = true;
            if (rptTask.ReportType == "costReport" && rptTask.ReportGrain == "14" && rptTask.StatementType == "5")
            {
                timeSpanValidity = (rptTask.EndDate - rptTask.StartDate).Days < 31;
            }
            return timeSpanValidity;
        }

        /// <summary>
        /// Returns null, not an empty list, for null or empty input. Eid is stored in Value, and
        /// ReDrawRptTaskUi reads it back through ConvertNameValuePairToTransItems.
        /// </summary>
        private static List<NameValuePair> ConvertTransItemsToNameValuePair(List<TransItem> transItemList)
        {
            List<NameValuePair> nvpList = null;
            if (transItemList!=null && transItemList.Count>0)
            {
                nvpList = transItemList.Select(transItem => new NameValuePair()
                {
                    Name = transItem.EidName,
                    Value = transItem.Eid
                }).ToList();
            }
            return nvpList;
        }

        /// <summary>
        /// Reverses ConvertTransItemsToNameValuePair. Value must be an integer string, or int.Parse
        /// throws.
        /// </summary>
        private static List<TransItem> ConvertNameValuePairToTransItems(List<NameValuePair> nvpList)
        {
            List<TransItem> transItemList = null;
            if (nvpList != null && nvpList.Count>0)
            {
                transItemList = nvpList.Select(nvp => new TransItem()
                    {
                        EidName = nvp.Name,
                        Eid = int.Parse(nvp.Value.ToString())
                    }).ToList();
            }
            return transItemList;
        }

        /// <summary>
        /// Adds the revenue unselected names to the spend unselected names, then sets Hidden on
        /// every visible column whose name is in that list. It only ever sets Hidden to true. It
        /// returns early with no settings, no unselected items, or no visible columns.
        /// </summary>
        private void ResetReportSettingsVisibleColumnHidden()
        {
            List<string> dataItemUnschosenList = agReportDataItemsControl.UnSelectedDataItems;
            List<string> dataItemRevenueUnschoseList = agReportRevenueDataItemsControl.UnSelectedDataItems;
            dataItemUnschosenList.AddRange(dataItemRevenueUnschoseList);
            if (_reportSettings == null || dataItemUnschosenList.Count == 0) return;
            if (_reportSettings.VisibleColumns == null || _reportSettings.VisibleColumns.Count <= 0) return;
            for (int i = 0; i < _reportSettings.VisibleColumns.Count; i++)
            {
                for (int j = 0; j < dataItemUnschosenList.Count; j++)
                {
                    if (_reportSettings.VisibleColumns[i].ColumnName != dataItemUnschosenList[j]) continue;
                    _reportSettings.VisibleColumns[i].Hidden = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Order matters: validate the inputs, hide unchosen columns in the shared settings, build
        /// the task, then apply the keyword span limit. Setting DialogResult closes the form when
        /// it was opened with ShowDialog.
        /// </summary>
        private void RunNowBtn_Click(object sender)
        {
            if (!CheckCurRptTaskValidity()) return;
            ResetReportSettingsVisibleColumnHidden();//设置不显示未选中的列
            AGReportDownloadTask reportTask = NewReportDownLoadTask();
            if (CheckKeywordDailyRptTimeSpanValidity(reportTask))
            {
                RunCurRptTask(reportTask);
                DialogResult = DialogResult.OK;
            }
            else
            {
                InfoBox.Show("暂不提供超过31天的关键词日报下载功能。");
            }
        }

        /// <summary>
        /// Without an owner nothing runs. The task is added first, then queued under its name, and
        /// then the download thread is started.
        /// </summary>
        private void RunCurRptTask(AGReportDownloadTask reportTask)
        {
            if (_baseAgReport == null) return;
            if (_baseAgReport.DataSourceList == null)
            {
                _baseAgReport.DataSourceList = new BindingList<AGReportDownloadTask>();
            }
            _baseAgReport.AddReportTask(reportTask);
            _baseAgReport.AddWaitDownloadTask(reportTask.ReportName);
            _baseAgReport.DownloadReportThread();
        }

        /// <summary>
        /// Each check shows its own message and stops at the first failure. The order is
        /// selections, dates, accounts, name, name conflict, name characters, mail addresses. The
        /// date check compares date parts only, and transfer detail reports skip the grain and
        /// account checks.
        /// </summary>
        private bool CheckCurRptTaskValidity()
        {
            var reportType = reportTypeCmb.EditValue.ToString();
            if (reportTypeCmb.SelectedIndex == -1)
            {
                InfoBox.Show("请选择报表类型！");
                return false;
            }
            if (reportType != "transDetailReport" && reportGrainCmb.SelectedIndex == -1)
            {
                InfoBox.Show("请选择报表粒度！");
                return false;
            }
            if (timeGrainCmb.SelectedIndex == -1)
            {
                InfoBox.Show("请选择时间粒度！");
                return false;
            }
            if (timeSpanCmb.SelectedIndex == -1)
            {
                InfoBox.Show("请选择日期类型！");
                return false;
            }
            if (endTimeCmb.DateTime.Date < startTimeCmb.DateTime.Date)
            {
                InfoBox.Show("开始时间不能晚于结束时间！");
                return false;
            }
            if (reportType != "transDetailReport" && checkAccountList.CheckedItems.Count == 0)
            {
                InfoBox.Show("请选择账户！");
                return false;
            }
            if (txtReportName.Text.Trim() == String.Empty)
            {
                InfoBox.Show("请输入报表名称！");
                return false;
            }
            if (!CheckConflictFileName(txtReportName.Text.Trim()))
            {
                InfoBox.Show("已存在此报表名称！");
                return false;
            }
            // The report name becomes a CSV file name under DataPath\BaiduReport, so characters
            // Windows forbids in file names are refused.
            char[] forbidSymbol = new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' };
            if (txtReportName.Text.Trim().IndexOfAny(forbidSymbol) != -1)
            {
                InfoBox.Show("报表名称不合法！");
                return false;
            }
            // An empty mail field is allowed and skips the address checks.
            if (txtSendMailBox.Text.Trim() == String.Empty) return true;
            string emailStr = txtSendMailBox.Text.Trim();
            var emailList = emailStr.Split(';').ToList();
            var emailListCount = emailList.Count;
            for (var i = 0; i < emailListCount; i++)
            {
                var emailItem = emailList[i];
                var emailValidity = string.IsNullOrEmpty(emailItem) || CLFunction.IsEmail(emailItem);
                if (!emailValidity)
                {
                    InfoBox.Show("第" + (i + 1) + "个邮箱地址不合法！");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Closes the form without building or queuing a task.
        /// </summary>
        private void CancelBtn_Click(object sender)
        {
            Close();
        }

        private void ReportTypeCmb_SelectedValueChanged(object sender, EventArgs e)
        {
            // Search alerts are hidden first, and only the two search report branches show them
            // again.
            ShowSearchRptAlert(false, "");
            var reportType = reportTypeCmb.EditValue.ToString();
            // Accounts with this media and channel are left out of the account list in every
            // branch except adReport.
            var filterAccount = new TalneVan()
            {
                MediaId = (int)MediaChannelType.BaiduSEM,
                ChannelId = 47
            };
            // Each case detaches the grain and time handlers, refills both combos, reattaches
            // them, and then calls the time-grain handler, which calls the grain handler, once by
            // hand. This refreshes the time span and rebuilds the settings
            // exactly once, for the final pair of values, instead of once per intermediate
            // selection.
            switch (reportType)
            {
                case "costReport":
                    // The device panel is shown only for cost and optimize-group reports.
                    // InitDeviceComboBox(true) adds the separate-device option only for cost
                    // reports.
                    devicePanel.Visible = true;
                    ReDrawDataItemsUi(true);
                    reportGrainCmb.SelectedValueChanged -= ReportGrainCmb_SelectedValueChanged;
                    timeGrainCmb.SelectedValueChanged -= TimeGrainCmb_SelectedValueChanged;
                    GetReportGrain4CostRpt();
                    GetTimeGrain();
                    timeGrainCmb.SelectedValueChanged += TimeGrainCmb_SelectedValueChanged;
                    reportGrainCmb.SelectedValueChanged += ReportGrainCmb_SelectedValueChanged;
                    TimeGrainCmb_SelectedValueChanged(null, null);
                    CurRptTypeAvailableAccount(true, filterAccount);
                    InitDeviceComboBox(true);
                    break;
                case "adReport":
                    devicePanel.Visible = false;
                    ReDrawDataItemsUi(true);
                    reportGrainCmb.SelectedValueChanged -= ReportGrainCmb_SelectedValueChanged;
                    timeGrainCmb.SelectedValueChanged -= TimeGrainCmb_SelectedValueChanged;
                    GetReportGrain4AdRpt();
                    GetTimeGrain();
                    timeGrainCmb.SelectedValueChanged += TimeGrainCmb_SelectedValueChanged;
                    reportGrainCmb.SelectedValueChanged += ReportGrainCmb_SelectedValueChanged;
                    TimeGrainCmb_SelectedValueChanged(null, null);
                    CurRptTypeAvailableAccount(true, null);
                    break;
                case "baiduSearchReport":
                    devicePanel.Visible = false;
                    ReDrawDataItemsUi(true);
                    // The first alert label's text is set per type; the second label keeps its
                    // designer text.
                    ShowSearchRptAlert(true, "提醒：仅提供最近30天的数据");
                    reportGrainCmb.SelectedValueChanged -= ReportGrainCmb_SelectedValueChanged;
                    timeGrainCmb.SelectedValueChanged -= TimeGrainCmb_SelectedValueChanged;
                    GetReportGrain4BaiduSearchRpt();
                    GetTimeGrain4SearchRpt();
                    timeGrainCmb.SelectedValueChanged += TimeGrainCmb_SelectedValueChanged;
                    reportGrainCmb.SelectedValueChanged += ReportGrainCmb_SelectedValueChanged;
                    TimeGrainCmb_SelectedValueChanged(null, null);
                    CurRptTypeAvailableAccount(false, filterAccount);
                    break;
                case "qihooSearchReport":
                    devicePanel.Visible = false;
                    ReDrawDataItemsUi(true);
                    ShowSearchRptAlert(true, "提醒：仅提供最近90天的数据");
                    reportGrainCmb.SelectedValueChanged -= ReportGrainCmb_SelectedValueChanged;
                    timeGrainCmb.SelectedValueChanged -= TimeGrainCmb_SelectedValueChanged;
                    GetReportGrain4QihooSearchRpt();
                    GetTimeGrain4SearchRpt();
                    timeGrainCmb.SelectedValueChanged += TimeGrainCmb_SelectedValueChanged;
                    reportGrainCmb.SelectedValueChanged += ReportGrainCmb_SelectedValueChanged;
                    TimeGrainCmb_SelectedValueChanged(null, null);
                    CurRptTypeAvailableAccount(true, filterAccount);
                    break;
                case "transDetailReport":
                    devicePanel.Visible = false;
                    ReDrawDataItemsUi(false);
                    // Only the time-grain handler is detached here. The grain list is emptied and
                    // hidden, and the grain handler is not called, so _reportSettings and the
                    // data-item lists are not rebuilt for this type.
                    timeGrainCmb.SelectedValueChanged -= TimeGrainCmb_SelectedValueChanged;
                    GetReportGrain4TransDetailRpt();
                    GetTimeGrain4TransDetailRpt();
                    GetTransDuration();
                    timeGrainCmb.SelectedValueChanged += TimeGrainCmb_SelectedValueChanged;
                    SetTimeSpan4Day();
                    // Transfer detail reports are daily only, so short date masks are applied
                    // directly and the time-grain handler is not used.
                    startTimeCmb.Properties.EditMask = endTimeCmb.Properties.EditMask = "d";
                    startTimeCmb.Properties.DisplayFormat.FormatString = endTimeCmb.Properties.DisplayFormat.FormatString = "d";
                    CurRptTypeAvailableAccount(false, filterAccount);
                    break;
                case "nmsReport":
                    devicePanel.Visible = false;
                    ReDrawDataItemsUi(true);
                    reportGrainCmb.SelectedValueChanged -= ReportGrainCmb_SelectedValueChanged;
                    timeGrainCmb.SelectedValueChanged -= TimeGrainCmb_SelectedValueChanged;
                    GetReportGrain4UnionRpt();
                    GetTimeGrain();
                    timeGrainCmb.SelectedValueChanged += TimeGrainCmb_SelectedValueChanged;
                    reportGrainCmb.SelectedValueChanged += ReportGrainCmb_SelectedValueChanged;
                    TimeGrainCmb_SelectedValueChanged(null, null);
                    CurRptTypeAvailableAccount(true, filterAccount);
                    break;
                case "optimizeGroupReport":
                    devicePanel.Visible = true;
                    ReDrawDataItemsUi(true);
                    reportGrainCmb.SelectedValueChanged -= ReportGrainCmb_SelectedValueChanged;
                    timeGrainCmb.SelectedValueChanged -= TimeGrainCmb_SelectedValueChanged;
                    GetReportGrain4OptiRpt();
                    GetTimeGrain4SearchRpt();
                    timeGrainCmb.SelectedValueChanged += TimeGrainCmb_SelectedValueChanged;
                    reportGrainCmb.SelectedValueChanged += ReportGrainCmb_SelectedValueChanged;
                    TimeGrainCmb_SelectedValueChanged(null, null);
                    CurRptTypeAvailableAccount(true, filterAccount);
                    InitDeviceComboBox(false);
                    break;
            }
            // This line runs last, so it overrides the visibility that the grain handler set
            // during the switch. The check box ends up visible only for transfer detail reports.
            nocacheCheckBox.Visible = reportType == "transDetailReport";
        }

        /// <summary>
        /// Rebuilds the device list: all devices, then the separate option when asked, then PC and
        /// mobile. The handler is detached while items change and attached again before index 0 is
        /// selected, so that selection reaches DeviceCmb_SelectedIndexChanged.
        /// </summary>
        private void InitDeviceComboBox(bool separateDevice)
        {
            deviceCmb.SelectedIndexChanged -= DeviceCmb_SelectedIndexChanged;
            deviceCmb.Properties.Items.Clear();
            deviceCmb.Properties.Items.Add(new ImageComboBoxItem("汇总", (int)DeviceType.All, -1));
            if (separateDevice)
            {
                deviceCmb.Properties.Items.Add(new ImageComboBoxItem("分设备", (int)DeviceType.Seperate, -1));
            }
            deviceCmb.Properties.Items.Add(new ImageComboBoxItem("PC端", (int)DeviceType.Pc, -1));
            deviceCmb.Properties.Items.Add(new ImageComboBoxItem("移动端", (int)DeviceType.MobileOnly, -1));
            deviceCmb.SelectedIndexChanged += DeviceCmb_SelectedIndexChanged;
            deviceCmb.SelectedIndex = 0;
        }

        /// <summary>
        /// Shows or hides both alert labels together. Only the first label's text changes.
        /// </summary>
        private void ShowSearchRptAlert(bool show, string oneMsg)
        {
            baiduSearchRptAlertOne.Visible = show;
            baiduSearchRptAlertOne.Text = oneMsg;
            baiduSearchRptAlertTwo.Visible = show;
        }

        /// <summary>
        /// enable is true for normal reports: it shows the grain and data-item controls and turns
        /// the account list on. False (transfer detail) shows the duration combo and conversion
        /// items instead and disables the account list. The grain combo is also disabled for ad and
        /// transfer detail reports.
        /// </summary>
        private void ReDrawDataItemsUi(bool enable)
        {
            string reportType = reportTypeCmb.EditValue.ToString();
            if (reportType == "adReport" || reportType == "transDetailReport")
            {
                reportGrainCmb.Enabled = false;
            }
            else
            {
                reportGrainCmb.Enabled = true;
            }
            transDurationCmb.Visible = !enable;
            transDurationLbl.Visible = !enable;
            lblReportGrain.Visible = enable;
            reportGrainCmb.Visible = enable;
            agReportDataItemsControl.Visible = enable;
            checkAccountList.Enabled = enable;
            agTransItemsControl.Visible = !enable;
            agReportRevenueDataItemsControl.Visible = enable;
            labelDataItemChoice.Text = enable ? "数据项选择:" : "转化项选择:";
        }

        /// <summary>
        /// 初始化报表参数设置
        /// </summary>
        private ReportSettings InitReportSettings(string reportSource, string reportGrainStr, string statementType)
        {
            // The config indexer takes source, statement type, then grain, which is not the order
            // of this method's parameters. If no settings are found, or they have no CustomColumn
            // template, they are returned unchanged. Otherwise the user's custom columns are added
            // as spend columns and as Eid revenue columns.
            ReportConfig reportConfig = new ReportConfig();
            var reportSettings = reportConfig.AllReportSettings[reportSource, statementType, reportGrainStr];
            if (reportSettings == null || reportSettings.CustomColumn == null) return reportSettings;
            //初始化自定义列
            InitCustomColumns(reportSettings);
            //初始化自定义收益列
            InitRevColumns(reportSettings);
            return reportSettings;
        }

        /// <summary>
        /// Makes one copy of the CustomColumn template per user custom column, with the user's
        /// name, index, RevIndex and format, and makes it visible. The result replaces
        /// CustomColumns. Without any user custom columns it returns early.
        /// </summary>
        private static void InitCustomColumns(ReportSettings settings)
        {
            if (UserInfoHelper.GetInstance().Custom.CustomCols == null || UserInfoHelper.GetInstance().Custom.CustomCols.Count <= 0) return;
            if (settings == null) return;

            var customCols = new ColumnCollection();
            // i holds the column count and j is the index, so j runs from 0 to count - 1.
            for (int i = UserInfoHelper.GetInstance().Custom.CustomCols.Count, j = 0; j < i; j++)
            {
                Column customCol = settings.CustomColumn.Clone();
                customCol.IsCustomCol = false;
                customCol.CustomColIndex = j;
                customCol.Hidden = false;
                customCol.ColumnName = UserInfoHelper.GetInstance().Custom.CustomCols[j].Name;
                customCol.RevIndex = UserInfoHelper.GetInstance().Custom.CustomCols[j].RevIndex;
                customCol.Format = GetFormatByType(UserInfoHelper.GetInstance().Custom.CustomCols[j].ValType);
                customCols.Add(customCol);
            }
            settings.CustomColumns = customCols;
        }
        /// <summary>
        /// Same copies as InitCustomColumns, but marked as revenue Eid columns with SpecialIndex
        /// 1000 and the name suffix "间接转化". The result replaces EidColumns, which
        /// InitDataItemsControl adds only for some grains.
        /// </summary>
        private static void InitRevColumns(ReportSettings settings)
        {
            if (UserInfoHelper.GetInstance().Custom.CustomCols == null || UserInfoHelper.GetInstance().Custom.CustomCols.Count <= 0)
                return;
            if (settings == null) 
                return;
            var revCols = new ColumnCollection();
            for (int i = UserInfoHelper.GetInstance().Custom.CustomCols.Count, j = 0; j < i; j++)
            {
                Column revCol = settings.CustomColumn.Clone();
                revCol.IsEidCol = true;
                revCol.SpecialIndex = 1000;
                revCol.CustomColIndex = j;
                revCol.Hidden = false;
                revCol.RevenueCol = true;
                revCol.RevIndex = UserInfoHelper.GetInstance().Custom.CustomCols[j].RevIndex;
                revCol.ColumnName = UserInfoHelper.GetInstance().Custom.CustomCols[j].Name + "间接转化";
                revCol.Format = GetFormatByType(UserInfoHelper.GetInstance().Custom.CustomCols[j].ValType);
                revCols.Add(revCol);
            }
            settings.EidColumns = revCols;
        }

        private void TimeGrainCmb_SelectedValueChanged(object sender, EventArgs e)
        {
            // Refreshes the span list for the new time grain, sets the date masks, then calls the
            // grain handler. Settings are looked up by statement type, so a time grain change has
            // to rebuild them.
            var timeGrain = timeGrainCmb.EditValue.ToString();
            switch (timeGrain)
            {
                case "5":
                    SetTimeSpan4Day();
                    break;
                case "4":
                    SetTimeSpan4Week();
                    break;
                case "3":
                    SetTimeSpan4Month();
                    break;
                case "8":
                    SetTimeSpan4Sum();
                    break;
            }
            // Monthly uses the "y" (year and month) pattern; every other grain uses the short date
            // pattern "d".
            if (timeGrain == "3")
            {
                startTimeCmb.Properties.EditMask = "y";
                endTimeCmb.Properties.EditMask = "y";
                startTimeCmb.Properties.DisplayFormat.FormatString = "y";
                endTimeCmb.Properties.DisplayFormat.FormatString = "y";
            }
            else
            {
                startTimeCmb.Properties.EditMask = "d";
                endTimeCmb.Properties.EditMask = "d";
                startTimeCmb.Properties.DisplayFormat.FormatString = "d";
                endTimeCmb.Properties.DisplayFormat.FormatString = "d";
            }
            ReportGrainCmb_SelectedValueChanged(null, null);
        }

        private void ReportGrainCmb_SelectedValueChanged(object sender, EventArgs e)
        {

            // Regenerates the default name, maps the grain code to its settings name, then reloads
            // the settings for that name and the current time grain. An unknown code leaves the
            // name empty, and that empty name is used for the lookup.
            ModifyDefReportName();

            string reportGrain = reportGrainCmb.EditValue.ToString();
            string timeGrain = timeGrainCmb.EditValue.ToString();
            string reportGrainStr = String.Empty;
            if (reportGrain == "2")
            {
                reportGrainStr = "Account";
            }
            else if (reportGrain == "10")
            {
                reportGrainStr = "Plan";
            }
            else if (reportGrain == "11")
            {
                reportGrainStr = "Unit";
            }
            else if (reportGrain == "14")
            {
                reportGrainStr = "Keyword";
            }
            else if (reportGrain == "12")
            {
                reportGrainStr = "Creative";
            }
            else if (reportGrain == "99")
            {
                reportGrainStr = "AD";//硬广报表
            }
            else if (reportGrain == "999")
            {
                reportGrainStr = "CreativeKeywordSearch";//百度搜索词报表
            }
            else if (reportGrain == "9991")
            {
                reportGrainStr = "QihooCreativeKeywordSearch";//360搜索词报表
            }
            else if (reportGrain == "7")
            {
                reportGrainStr = "CreativeSearch";//创意+搜索词
            }
            else if (reportGrain == "15")
            {
                reportGrainStr = "AccountWebsite";//账户+网站
            }
            else if (reportGrain == "16")
            {
                reportGrainStr = "PlanWebsite";//计划+网站
            }
            else if (reportGrain == "17")
            {
                reportGrainStr = "UnitWebsite";//单元+网站
            }
            else if (reportGrain == "18")
            {
                reportGrainStr = "CreativeUnion";//创意(网盟)
            }
            else if (reportGrain == "19")
            {
                reportGrainStr = "CreativeWebsite";//创意+网站
            }
            else if (reportGrain == "5")
            {
                reportGrainStr = "UidIdea";
            }
            else if (reportGrain == "4")
            {
                reportGrainStr = "UidKeyword";
            }
            _reportSettings = InitReportSettings("AG", reportGrainStr, timeGrain);
            // The no-cache option is shown only for keyword daily reports.
            nocacheCheckBox.Visible = reportGrainStr == "Keyword" && timeGrain == StatementType.Daily;
            InitDataItemsControl();
        }

        private void TemplateList_SelectedValueChanged(object sender, EventArgs e)
        {
            // Loads the first task of any kind whose ReportName equals the selected text. The "无"
            // placeholder matches only if a task has that name.
            if (listBoxTemplate.SelectedItem == null) return;
            var curTemplateSelectedName = listBoxTemplate.SelectedItem.ToString();
            if (_baseAgReport != null && _baseAgReport.DataSourceList != null && _baseAgReport.DataSourceList.Count > 0)
            {
                var tasks = _baseAgReport.DataSourceList;
                for (var i = 0; i < tasks.Count; i++)
                {
                    if (tasks[i].ReportName != curTemplateSelectedName)
                    {
                        continue;
                    }
                    ReDrawRptTaskUi(tasks[i]);
                    return;
                }
            }
        }

        /// <summary>
        /// Copies a saved task back into the controls. The report type is set first because its
        /// handler clears and refills the grain and time-grain lists, and values set earlier would
        /// be lost. The date span is then chosen in two switches. The first covers the 3- and 7-day
        /// spans of daily and summary, and the second covers the rest by DateRangeType.
        /// </summary>
        private void ReDrawRptTaskUi(AGReportDownloadTask currentSelectedTemplate)
        {
            if (currentSelectedTemplate == null) return;
            var timeGrainStr = currentSelectedTemplate.StatementType;
            var dateRange = currentSelectedTemplate.DateRangeType;
            reportTypeCmb.EditValue = currentSelectedTemplate.ReportType;
            if (currentSelectedTemplate.ReportGrain != null)
            reportGrainCmb.EditValue = currentSelectedTemplate.ReportGrain;
            timeGrainCmb.EditValue = timeGrainStr;
            startTimeCmb.Visible = false;
            endTimeCmb.Visible = false;
            switch (timeGrainStr)
            {
                // In daily, last 3 days is index 1 and last 7 days is index 2. In summary ("8")
                // the same ranges are index 0 and 1, matching the two span lists.
                case StatementType.Daily:
                    switch (dateRange)
                    {
                        case DateRangeType.LastThreeDays:
                            timeSpanCmb.SelectedIndex = 1;
                            startTimeCmb.DateTime = DateTime.Now.Date.AddDays(-3);
                            endTimeCmb.DateTime = DateTime.Now.Date.AddDays(-1);
                            break;
                        case DateRangeType.LastSevenDays:
                            timeSpanCmb.SelectedIndex = 2;
                            startTimeCmb.DateTime = DateTime.Now.Date.AddDays(-7);
                            endTimeCmb.DateTime = DateTime.Now.Date.AddDays(-1);
                            break;
                    }
                    break;
                case "8":
                    switch (dateRange)
                    {
                        case DateRangeType.LastThreeDays:
                            timeSpanCmb.SelectedIndex = 0;
                            startTimeCmb.DateTime = DateTime.Now.Date.AddDays(-3);
                            endTimeCmb.DateTime = DateTime.Now.Date.AddDays(-1);
                            break;
                        case DateRangeType.LastSevenDays:
                            timeSpanCmb.SelectedIndex = 1;
                            startTimeCmb.DateTime = DateTime.Now.Date.AddDays(-7);
                            endTimeCmb.DateTime = DateTime.Now.Date.AddDays(-1);
                            break;
                    }
                    break;
            }
            switch (dateRange)
            {
                case DateRangeType.Yesterday:
                    timeSpanCmb.SelectedIndex = 0;
                    startTimeCmb.DateTime = DateTime.Now.Date.AddDays(-1);//昨天
                    endTimeCmb.DateTime = DateTime.Now.Date.AddDays(-1);
                    break;
                // Custom ranges pick the custom index for the time grain, restore the saved dates
                // and show the editors.
                case DateRangeType.Custom:
                    switch (timeGrainStr)
                    {
                        case StatementType.Daily:
                            timeSpanCmb.SelectedIndex = 3;
                            break;
                        case StatementType.Weekly:
                            timeSpanCmb.SelectedIndex = 2;
                            break;
                        case StatementType.Monthly:
                            timeSpanCmb.SelectedIndex = 2;
                            break;
                        case StatementType.Summary:
                            timeSpanCmb.SelectedIndex = 3;
                            break;
                    }
                    startTimeCmb.DateTime = currentSelectedTemplate.StartDate;
                    endTimeCmb.DateTime = currentSelectedTemplate.EndDate;
                    startTimeCmb.Visible = true;
                    endTimeCmb.Visible = true;
                    break;
                case DateRangeType.ThisWeek:
                    // Same this-week calculation as the span handler. On a Monday both dates are
                    // MinValue.
                    timeSpanCmb.SelectedIndex = 0;
                    int dayOfWeek = DayOfWeek(DateTime.Now);
                    if (dayOfWeek > 1)
                    {
                        endTimeCmb.DateTime = DateTime.Now.Date.AddSeconds(-1);
                        startTimeCmb.DateTime = DateTime.Now.Date.AddDays(1 - DayOfWeek(DateTime.Now));//本周周一
                    }
                    else
                    {
                        startTimeCmb.DateTime = endTimeCmb.DateTime = DateTime.MinValue;//本周周一不显示
                    }
                    break;
                case DateRangeType.LastWeek:
                    timeSpanCmb.SelectedIndex = 1;
                    // This branch uses the DayOfWeek helper above, where Sunday is 7.
                    startTimeCmb.DateTime = DateTime.Now.AddDays(Convert.ToInt32(1 - DayOfWeek(DateTime.Now)) - 7);
                    endTimeCmb.DateTime = DateTime.Now.AddDays(Convert.ToInt32(1 - DayOfWeek(DateTime.Now)) - 7).AddDays(6);
                    break;
                case DateRangeType.ThisMonth:
                    timeSpanCmb.SelectedIndex = 0;
                    if (DateTime.Now.Day == 1)
                        startTimeCmb.DateTime = endTimeCmb.DateTime = DateTime.MinValue;//本月第一天不显示
                    else
                    {
                        startTimeCmb.DateTime = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-01"));//本月最近的一天
                        endTimeCmb.DateTime = DateTime.Now.Date.AddSeconds(-1); //本月最近的一天
                    }
                    break;
                case DateRangeType.LastMonth:
                    // From the 1st of the previous month to the 1st of this month minus one day.
                    timeSpanCmb.SelectedIndex = 1;
                    startTimeCmb.DateTime = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-01")).AddMonths(-1);
                    endTimeCmb.DateTime = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-01")).AddDays(-1);
                    break;
                case DateRangeType.LastFourteenDays:
                    timeSpanCmb.SelectedIndex = 2;
                    startTimeCmb.DateTime = DateTime.Now.Date.AddDays(-14);
                    endTimeCmb.DateTime = DateTime.Now.Date.AddDays(-1);
                    break;
            }
            List<TalneVan> accList = currentSelectedTemplate.AccountList;
            if (accList != null)
            {
                // Every saved account is checked in the newly filled account list.
                for (int i = 0; i < accList.Count; i++)
                {
                    checkAccountList.Check(accList[i], true, true);
                }
            }

            txtSendMailBox.Text = currentSelectedTemplate.MailBoxName;
            if (currentSelectedTemplate.SelectedDataItems != null)
            {
                var dataItemsSelected = currentSelectedTemplate.SelectedDataItems;
                // The same saved item list is given to both the spend and the revenue controls.
                agReportDataItemsControl.SelectedDataItems = dataItemsSelected;
                agReportRevenueDataItemsControl.SelectedDataItems = dataItemsSelected;
            }
            if (currentSelectedTemplate.SelectedTransItems != null && currentSelectedTemplate.SelectedTransItems.Count > 0)
            {
                agTransItemsControl.SelectTransItems(ConvertNameValuePairToTransItems(currentSelectedTemplate.SelectedTransItems));
            }
            // The saved duration string is turned back into its transDurationCmb index.
            var transDuration = currentSelectedTemplate.TransDuration;
            if (!String.IsNullOrEmpty(transDuration))
            {
                switch (transDuration)
                {
                    case "SevenDays":
                        transDurationCmb.SelectedIndex = 0;
                        break;
                    case "FourteenDays":
                        transDurationCmb.SelectedIndex = 1;
                        break;
                    case "Month":
                        transDurationCmb.SelectedIndex = 2;
                        break;
                    case "TwoMonths":
                        transDurationCmb.SelectedIndex = 3;
                        break;
                    case "HalfaYear":
                        transDurationCmb.SelectedIndex = 4;
                        break;
                    case "Year":
                        transDurationCmb.SelectedIndex = 5;
                        break;
                }
            }
            // Device and no-cache are restored from the saved task.
            deviceCmb.EditValue = currentSelectedTemplate.Device;
            nocacheCheckBox.Checked = currentSelectedTemplate.NoCache;
            // The template name plus yyyyMMdd start and end dates, always in day format, even for
            // monthly templates.
            var defaultReportName = currentSelectedTemplate.ReportName + "_" + startTimeCmb.DateTime.ToString("yyyyMMdd") + "_" + endTimeCmb.DateTime.ToString("yyyyMMdd");

            var directoryPath = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\BaiduReport\\";
            var files = Directory.GetFiles(directoryPath);
            var tempMatchReportName = defaultReportName;
            var tempMatchCsvName = directoryPath + tempMatchReportName + ".csv";
            int index = 1;
            List<string> localFilesAndRptTasks = files.ToList();
            if (_baseAgReport != null && _baseAgReport.DataSourceList != null && _baseAgReport.DataSourceList.Count > 0)
            {
                var tasks = _baseAgReport.DataSourceList;
                localFilesAndRptTasks.AddRange(tasks.Select(t => directoryPath + t.ReportName + ".csv"));
            }
            // Same restart-on-match loop as ModifyDefReportName: base, base(1), base(2) and so on,
            // until no existing file or task path matches.
            for (var i = 0; i < localFilesAndRptTasks.Count; i++)
            {
                if (tempMatchCsvName != localFilesAndRptTasks[i]) continue;
                tempMatchReportName = defaultReportName + "(" + index + ")";
                tempMatchCsvName = directoryPath + tempMatchReportName + ".csv";
                i = -1;
                index++;
            }

            txtReportName.Text = tempMatchReportName;
        }

        private void transDurationCmb_SelectedValueChanged(object sender, EventArgs e)
        {
            // The duration is part of a transfer report's default name.
            ModifyDefReportName();
        }

        /// <summary>
        /// Device changes both the spend columns and the cost or optimize-group default name.
        /// </summary>
        private void DeviceCmb_SelectedIndexChanged(object sender, EventArgs e)
        {
            InitDataItemsControl();
            ModifyDefReportName();
        }

        private void contextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Menu items are told apart by their display text.
            int index;
            if (e.ClickedItem.Text == "删除")
            {
                // The selection handler is detached so that removing the item does not load
                // another template. The next selection is the previous item, or 0: deleting index
                // 3 selects 2, and deleting index 0 selects the new first item.
                listBoxTemplate.SelectedValueChanged -= TemplateList_SelectedValueChanged;
                index = listBoxTemplate.SelectedIndex;
                index = index == 0 ? 0 : index - 1;
                RemoveExistTemplate(listBoxTemplate.SelectedItem.ToString());
                listBoxTemplate.Items.Remove(listBoxTemplate.SelectedItem);
                listBoxTemplate.SelectedValueChanged += TemplateList_SelectedValueChanged;
                if (listBoxTemplate.Items.Count > 0)
                {
                    listBoxTemplate.SelectedIndex = index;
                }
            }
            else if (e.ClickedItem.Text == "重命名")
            {
                // FrmReName gets the current name and all template names, which may be null.
                var oldFileName = listBoxTemplate.SelectedItem.ToString();
                var existTemplateNames = ExistTemplateNames();
                var frmReName = new NorraTor.DataViewer.DataViewer.Report.BaiduReport.FrmReName(oldFileName, existTemplateNames);
                if (frmReName.ShowDialog() == DialogResult.OK)
                {
                    listBoxTemplate.SelectedValueChanged -= TemplateList_SelectedValueChanged;
                    index = listBoxTemplate.SelectedIndex;
                    var newFileName = frmReName.NewName;
                    AddExistTemplate(oldFileName, newFileName);
                    // The handler is attached again before the index is restored, so restoring the
                    // selection loads the renamed template into the controls.
                    listBoxTemplate.SelectedValueChanged += TemplateList_SelectedValueChanged;
                    listBoxTemplate.SelectedIndex = index;
                }
            }
        }

        /// <summary>
        /// All six media boxes share MediaCheck_CheckedChanged.
        /// </summary>
        private void AddCheckEventHandlers()
        {
            allCheck.CheckedChanged += MediaCheck_CheckedChanged;
            baiduCheck.CheckedChanged += MediaCheck_CheckedChanged;
            googleCheck.CheckedChanged += MediaCheck_CheckedChanged;
            sogouCheck.CheckedChanged += MediaCheck_CheckedChanged;
            qihooCheck.CheckedChanged += MediaCheck_CheckedChanged;
            shenmaCheck.CheckedChanged += MediaCheck_CheckedChanged;
        }

        /// <summary>
        /// Used while MediaCheck_CheckedChanged sets boxes itself, so those changes do not call the
        /// handler again.
        /// </summary>
        private void RemoveCheckEventHandlers()
        {
            allCheck.CheckedChanged -= MediaCheck_CheckedChanged;
            baiduCheck.CheckedChanged -= MediaCheck_CheckedChanged;
            googleCheck.CheckedChanged -= MediaCheck_CheckedChanged;
            sogouCheck.CheckedChanged -= MediaCheck_CheckedChanged;
            qihooCheck.CheckedChanged -= MediaCheck_CheckedChanged;
            shenmaCheck.CheckedChanged -= MediaCheck_CheckedChanged;
        }

        /// <summary>
        /// Tag "0" marks the all-media box. Changing it copies its state to every media box.
        /// Changing any other box leaves the rest alone. All-media is then set to the AND of the
        /// five boxes, including the hidden ShenMa box. Example: unchecking 360 clears all-media,
        /// and checking it again with the others on sets it back. The account list is then filtered
        /// by the search text and the checked media.
        /// </summary>
        private void MediaCheck_CheckedChanged(object sender, EventArgs e)
        {
            var media = sender as CheckEdit;
            if (media == null) return;
            RemoveCheckEventHandlers();
            var mediaId = Convert.ToInt32(media.Tag);
            baiduCheck.Checked = mediaId == 0 ? media.Checked : baiduCheck.Checked;
            googleCheck.Checked = mediaId == 0 ? media.Checked : googleCheck.Checked;
            sogouCheck.Checked = mediaId == 0 ? media.Checked : sogouCheck.Checked;
            qihooCheck.Checked = mediaId == 0 ? media.Checked : qihooCheck.Checked;
            shenmaCheck.Checked = mediaId == 0 ? media.Checked : shenmaCheck.Checked;
            allCheck.Checked = baiduCheck.Checked && qihooCheck.Checked && sogouCheck.Checked &&
                               googleCheck.Checked && shenmaCheck.Checked;

            var searchValue = buttonEdit1.Text;

            var checkedMedia = new List<int>();
            if (baiduCheck.Checked)
                checkedMedia.Add((int)MediaChannelType.BaiduSEM);
            if (googleCheck.Checked)
                checkedMedia.Add((int)MediaChannelType.GoogleSEM);
            if (sogouCheck.Checked)
                checkedMedia.Add((int)MediaChannelType.SouGouSEM);
            if (qihooCheck.Checked)
                checkedMedia.Add((int)MediaChannelType.Qihoo360SEM);
            if (shenmaCheck.Checked)
                checkedMedia.Add((int)MediaChannelType.ShenMa);

            checkAccountList.FilterAccount(searchValue, checkedMedia);
            AddCheckEventHandlers();
        }

        /// <summary>
        /// The new search text is read from e.NewValue, because EditValueChanging runs before the
        /// editor's text changes. The media set is built the same way as in
        /// MediaCheck_CheckedChanged.
        /// </summary>
        private void buttonEdit1_EditValueChanging(object sender, ChangingEventArgs e)
        {
            var newValue = e.NewValue.ToString();

            var checkedMedia = new List<int>();
            if (baiduCheck.Checked) checkedMedia.Add((int)MediaChannelType.BaiduSEM);
            if (qihooCheck.Checked) checkedMedia.Add((int)MediaChannelType.Qihoo360SEM);
            if (sogouCheck.Checked) checkedMedia.Add((int)MediaChannelType.SouGouSEM);
            if (googleCheck.Checked) checkedMedia.Add((int)MediaChannelType.GoogleSEM);
            if (shenmaCheck.Checked) checkedMedia.Add((int)MediaChannelType.ShenMa);

            checkAccountList.FilterAccount(newValue, checkedMedia);
        }

        #endregion
    }
}
