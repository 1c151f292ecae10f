/*
 * Downloads search-term reports for each account of a download task through the Qihoo report
 * service. It writes them to one tab-separated file with a .csv extension under the user's data
 * path. DownLoadReport recreates the file with a header row, then hands off to DownLoadReport8 for
 * the whole date range at once or to DownLoadReport5 for one pass per day. Both read a page count,
 * fetch every page, append the rows through WriteReports and push progress into the bound task
 * list.
 */
using NorraTor.RENTETIX;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.Function;
using AGZip;
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using NorraTor.Interface;
using SEAPICommons.common;
using SEAPICommons.API.qihoo;

namespace NorraTor.DataController.Report
{
    class BaseQihooSearchReport: IAGReport
    {
        /// <summary>
        /// Ends in a backslash so file names can be appended directly; it is read from the
        /// UserInfoHelper singleton once, when the instance is created.
        /// </summary>
        string path = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\BaiduReport\\";

        private void MkDir()
        {
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
        }

        private void RemoveFiles(string filename)
        {
            if (File.Exists(path + filename + ".csv"))
            {
                File.Delete(path + filename + ".csv");
            }
        }

        /// <summary>
        /// Writes the twelve-column header in UTF-8, which StreamWriter starts with a byte-order
        /// mark; File.Create overwrites any existing file.
        /// </summary>
        private void CreateFile(string filename)
        {
            using (FileStream fs = File.Create(path + filename+".csv"))
            using (StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.UTF8))
            {
                string tl = "日期\t账户\t推广计划ID\t推广计划\t推广单元ID\t推广单元\t创意ID\t创意标题\t关键词\t搜索词\t展现量\t点击量";
                sw.WriteLine(tl);
            }
        }

        /// <summary>
        /// Appends one line per row in header order, repeating date and account name on each line;
        /// a null or empty list writes nothing. Append mode keeps the header first and each block
        /// after the previous one.
        /// </summary>
        private void WriteReports(string filename, string accname, string date, List<ReportData> list)
        {
            try
            {
                if (list != null && list.Count > 0)
                {
                    using (FileStream fs = new FileStream(path + filename + ".csv", FileMode.Append))
                    using (StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.UTF8))
                    {
                        foreach (var it in list)
                        {
                            string text = string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\t{9}\t{10}\t{11}",
                                date, accname,
                                it.CampaignId, it.CampaignName, it.GroupId, it.GroupName,
                                it.CreativeId, it.CreativeName, it.Keyword, it.Queryword,
                                it.Views, it.Clicks);
                            sw.WriteLine(text);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A write failure is logged and passed on, so the download stops and reports
                // failure.
                CLLog.Error(ex.Message, ex);
                throw;
            }
        }

        /// <summary>
        /// Returns false with msg untouched when the account list is null or empty or StatementType
        /// is neither "8" nor "5", even though the header-only file already exists by then.
        /// </summary>
        public bool DownLoadReport(AGReportDownloadTask agTask, System.ComponentModel.BindingList<AGReportDownloadTask> dataSourceList, ref string msg)
        {
            bool res = false;
            AGAPICache.ClearAPIsCache();
            //判断是否存在，并移除并新建文件============
            // A missing task fails before its ReportName is read.
            if (agTask == null) return false;
            MkDir();
            RemoveFiles(agTask.ReportName);
            CreateFile(agTask.ReportName);
            if (agTask != null && agTask.AccountList != null && agTask.AccountList.Count > 0)
            {
                if (agTask.StatementType == "8")//搜索词
                {
                    res = DownLoadReport8(agTask, dataSourceList, ref msg);
                }
                else if (agTask.StatementType == "5")//搜索词，按日
                {
                    res = DownLoadReport5(agTask, dataSourceList, ref msg);
                }
            }
            else
            {
                res = false;
            }
            return res;
        }

        /// <summary>
        /// Writes one block per account covering the whole range, labelled start至end. Progress
        /// rises by 5 per page across all accounts and is capped at 90, so two accounts with 10
        /// pages each reach 90 on the 18th page. A null result sets msg and returns at once:
        /// earlier accounts stay in the file, and the current account's rows are not written.
        /// </summary>
        public bool DownLoadReport8(AGReportDownloadTask agTask, System.ComponentModel.BindingList<AGReportDownloadTask> dataSourceList, ref string msg)
        {
            bool res = true;
            try
            {
                int count = agTask.AccountList.Count;
                int progress = 1;
                for (int i = 0; i < count; i++)
                {
                    List<ReportData> reports = new List<ReportData>();
                    var acc = agTask.AccountList[i];
                    CLLog.Info(string.Format("开始下载{0}的搜索词报告", acc.Accname));
                    var api = AGAPICache.GetAPIPro(acc.MediaId, acc.Accname);

                    QihooReportService rs = (QihooReportService)api.clService.ReportService;
                    OperResult resCount = rs.GetQuerywordCount(agTask.StartDate, agTask.EndDate);
                    // The count result must be an int array holding total pages, then total rows;
                    // any other type counts as an API failure.
                    int[] resPage = resCount.Obj as int[];
                    if (resPage == null)
                    {
                        msg = "调用API失败";
                        return false;
                    }
                    int totalPage = resPage[0];
                    int totalNumber = resPage[1];
                    CLLog.Info(string.Format("totalPage={0}\ttotalNumber={1}", totalPage, totalNumber));
                    // A totalPage of 0 fetches nothing, and the account gets no lines.
                    for (int j = 1; j <= totalPage; j++)
                    {
                        OperResult resOpr = rs.GetQueryword(j,agTask.StartDate, agTask.EndDate);
                        var resultList = resOpr.Obj as List<ReportData>;
                        if (resultList == null)
                        {
                            msg = "调用API失败";
                            return false;
                        }
                        if (resultList.Count > 0)
                        {
                            reports.AddRange(resultList);
                        }
                        setDownloadProgress(agTask, dataSourceList, 5 * progress);
                        progress++;
                    }
                    string date = agTask.StartDate.ToString("yyyy-MM-dd") + "至" + agTask.EndDate.ToString("yyyy-MM-dd");
                    WriteReports(agTask.ReportName,acc.Accname,date,reports);
                    
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a write failure rethrown by WriteReports, becomes a
                // false result with its message in msg.
                CLLog.Error(ex.Message, ex);
                res = false;
                msg = ex.Message;
            }
            return res;
        }

        public bool DownLoadReport5(AGReportDownloadTask agTask, System.ComponentModel.BindingList<AGReportDownloadTask> dataSourceList, ref string msg)
        {
            bool res = true;
            try
            {
                int accountNum = agTask.AccountList.Count;
                // Counts both end dates and ignores times of day: a range from the 1st to the 3rd
                // gives 3.
                int perOperation = agTask.EndDate.Date.Subtract(agTask.StartDate.Date).Days + 1;
                int totalCount = accountNum * perOperation;
                // Integer step per account-day. For example, 2 accounts over 3 days give 6 and a
                // step of 16, so progress reads 16, 32, 48, 64, 80, then 90 after the cap. With
                // more than 100 account-days the step is 0.
                int perprogress = 100 / totalCount;
                int count = agTask.AccountList.Count;
                int progress = 1;
                for (int i = 0; i < count; i++)
                {
                    var acc = agTask.AccountList[i];
                    CLLog.Info(string.Format("开始下载{0}的搜索词报告", acc.Accname));
                    var api = AGAPICache.GetAPIPro(acc.MediaId, acc.Accname);

                    QihooReportService rs = (QihooReportService)api.clService.ReportService;
                    for (DateTime d = agTask.StartDate.Date; d <= agTask.EndDate.Date; d = d.AddDays(1))
                    {
                        List<ReportData> reports = new List<ReportData>();
                        OperResult resCount = rs.GetQuerywordCount(d,d);
                        int[] resPage = resCount.Obj as int[];
                        if (resPage == null)
                        {
                            msg = "调用API失败";
                            return false;
                        }
                        int totalPage = resPage[0];
                        int totalNumber = resPage[1];
                        CLLog.Info(string.Format("totalPage={0}\ttotalNumber={1}", totalPage, totalNumber));
                        for (int j = 1; j <= totalPage; j++)
                        {
                            OperResult resOpr = rs.GetQueryword(j, d, d);
                            var resultList = resOpr.Obj as List<ReportData>;
                            if (resultList == null)
                            {
                                msg = "调用API失败";
                                return false;
                            }
                            if (resultList.Count > 0)
                            {
                                reports.AddRange(resultList);
                            }
                        }
                        string date = d.ToString("yyyy-MM-dd");
                        WriteReports(agTask.ReportName, acc.Accname, date, reports);
                        // Updated once per finished day, not per page as in DownLoadReport8.
                        setDownloadProgress(agTask, dataSourceList, perprogress * progress);
                        progress++;
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                res = false;
                msg = ex.Message;
            }
            return res;
        }

        /// <summary>
        /// Caps the value at 90, stores it as a string on the task and resets the list's bindings
        /// so bound controls redraw.
        /// </summary>
        private void setDownloadProgress(AGReportDownloadTask agTask, BindingList<AGReportDownloadTask> dataSourceList, int progress)
        {
            if (progress > 90)
            {
                progress = 90;
            }
            agTask.DownloadProgress = progress.ToString();
            dataSourceList.ResetBindings();
        }
    }
}
