/*
 * Loads keyword and creative data for an account, plan or unit from AccTreeData into the dtkw and
 * dtcreative fields, hands it to setKeywordData or setIdeaData and the bind methods, then reports
 * the row count and watch's elapsed time. The review check box decides whether rows with temp = 0
 * are the only ones loaded. Download helpers build the local archive name for each search engine
 * and extract it: Baidu as GZip, the others as Zip, and Sogou media archives entry by entry into
 * report files. The rest handles the export-closing countdown timer, reloading when the review box
 * changes, and disposal.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using NorraTor.Common;
using NorraTor.Function;
using NorraTor.Interface;
using NorraTor.RENTETIX;
using DevExpress.XtraTreeList.Nodes;
using NorraTor.DataController;
using ICSharpCode.SharpZipLib.GZip;
using AGZip;
using ICSharpCode.SharpZipLib.Zip;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;

namespace NorraTor.DataViewer.AccountTree
{
    public partial class AccountTreeView : UserControl
    {
        private void allCreavDictionaryToDataTableByAccount(int mediaId, string curAccname)
        {
            try
            {
                // An empty condition is passed when reviewed data is included, so the query is
                // unfiltered for the whole account.
                string conditionStr = string.Empty;

                if (!reviewCheck.Checked)
                {
                    conditionStr = "temp = 0 ";
                }
                // The field is cleared first so that, if the query throws, the field is left null
                // rather than holding the previous selection's rows.
                dtcreative = null;

                // The plan and unit lookup tables for the whole account go to setIdeaData, while
                // the plan name, pause and unit arguments stay null because no single plan or unit
                // is selected.
                DataTable dt_0 = AccTreeData.DBToPlanIDAndName(mediaId, curAccname);
                DataTable dt_1 = AccTreeData.DBToUnitIDAndNameByAccount(mediaId, curAccname);

                dtcreative = AccTreeData.DBToCreativeDataByCondition(mediaId, curAccname, conditionStr);

                setIdeaData(curAccname, dtcreative, dt_0, null, null, dt_1, null, null);
                bindCreativeData();

                dt_0 = null;
                dt_1 = null;

                // watch is stopped here but started elsewhere, so the time shown covers everything
                // since it was last started, not just this query.
                watch.Stop();
                string times = watch.Elapsed.ToString();

                int recordCount = 0;
                if (dtcreative != null)
                {
                    recordCount = dtcreative.Rows.Count;
                }
                // Invoke runs setProgressMsg on the thread that owns this control, because the
                // message label is a UI control.
                this.Invoke(new Action<string>(setProgressMsg), string.Format("共获取数据{0}条   用时：{1}s", recordCount, times));
            }
            catch (Exception ex)
            {
                // The exception is only logged; the grid keeps whatever the bind call produced
                // before the failure.
                CLLog.Error("获取创意method(allCreavDictionaryToDataTableByAccount)报错！", ex);
            }
        }

        private void allKWDictionaryToDataTableByPlan(int mediaId, string curAccname, string planID, string planName)
        {
            try
            {
                dtkw = null;

                DataTable dt_2 = AccTreeData.DBToUnitIDAndNameByPlan(mediaId, curAccname, planID);

                // The plan ID is concatenated straight into the filter, so planID "123" with
                // review off gives "src1=123 AND temp = 0".
                string conditionStr = "src1=" + planID;

                if (!reviewCheck.Checked)
                {
                    conditionStr += " AND temp = 0";
                }

                // The count is read first only to decide whether ShowMessage warns about a large
                // result; both branches load the same rows with the same condition.
                int count = AccTreeData.GetKeywordCountByCondition(mediaId, curAccname, conditionStr);
                if (AccTreeData.IsOverRecord(count))
                {
                    dtkw = AccTreeData.DBToKeywordDataByCondition(mediaId, curAccname, conditionStr);
                    ShowMessage();
                }
                else
                {
                    dtkw = AccTreeData.DBToKeywordDataByCondition(mediaId, curAccname, conditionStr);
                }

                // The plan's pause state is passed on so setKeywordData can show it next to the
                // plan name.
                string pausePlan = AccTreeData.GetPlanPause(mediaId, curAccname, planID);

                setKeywordData(mediaId, curAccname, dtkw, null, planName, pausePlan, dt_2);
                bindKeywordData();

                watch.Stop();
                string times = watch.Elapsed.ToString();

                int recordCount = 0;
                if (dtkw != null)
                {
                    recordCount = dtkw.Rows.Count;
                }
                this.Invoke(new Action<string>(setProgressMsg), string.Format("共获取数据{0}条   用时：{1}s", recordCount, times));
            }
            catch (Exception ex)
            {
                CLLog.Error("获取关键词method(allKWDictionaryToDataTableByPlan)报错！", ex);
            }
        }

        private void allCreavDictionaryToDataTableByPlan(int mediaId, string curAccname, string planID, string planName)
        {
            try
            {
                dtcreative = null;

                DataTable dt_2 = AccTreeData.DBToUnitIDAndNameByPlan(mediaId, curAccname, planID);

                string conditionStr = "src1=" + planID;

                if (!reviewCheck.Checked)
                {
                    conditionStr += " AND temp=0";
                }
                dtcreative = AccTreeData.DBToCreativeDataByCondition(mediaId, curAccname, conditionStr);

                string pausePlan = AccTreeData.GetPlanPause(mediaId, curAccname, planID);

                setIdeaData(curAccname, dtcreative, null, planName, pausePlan, dt_2, null, null);
                bindCreativeData();

                watch.Stop();
                string times = watch.Elapsed.ToString();

                int recordCount = 0;
                if (dtcreative != null)
                {
                    recordCount = dtcreative.Rows.Count;
                }
                this.Invoke(new Action<string>(setProgressMsg), string.Format("共获取数据{0}条   用时：{1}s", recordCount, times));
            }
            catch (Exception ex)
            {
                CLLog.Error("获取创意method(allCreavDictionaryToDataTableByPlan)报错！", ex);
            }
        }

        /// <summary>
        /// Unlike the account and plan loaders this has no try/catch, so a database error reaches
        /// the caller.
        /// </summary>
        private void kwDictionaryToDataTable(int mediaId, string curAccname, string planID, string planName, string unitID, string unitName)
        {
            dtkw = null;
            bool review = reviewCheck.Checked;

            DataTable dt_2 = AccTreeData.DBToUnitIDAndNameByPlan(mediaId, curAccname, planID);
            // The review flag goes to DBToKeywordByUnit as a bool instead of being turned into a
            // temp = 0 condition here.
            dtkw = AccTreeData.DBToKeywordByUnit(mediaId, curAccname, planID, unitID, review);

            string pausePlan = AccTreeData.GetPlanPause(mediaId, curAccname, planID);

            setKeywordData(mediaId, curAccname, dtkw, null, planName, pausePlan, dt_2);
            bindKeywordData();

            watch.Stop();
            string times = watch.Elapsed.ToString();

            int recordCount = 0;
            if (dtkw != null)
            {
                recordCount = dtkw.Rows.Count;
            }
            this.Invoke(new Action<string>(setProgressMsg), string.Format("共获取数据{0}条   用时：{1}s", recordCount, times));
        }

        /// <summary>
        /// Also has no try/catch; unitID scopes the creative query, and unitName with its pause
        /// state fills the unit slots of setIdeaData.
        /// </summary>
        private void creavDictionaryToDataTable(int mediaId, string curAccname, string planID, string planName, string unitID, string unitName)
        {
            dtcreative = null;
            dtcreative = AccTreeData.DBToCreativeByUnit(mediaId, curAccname, planID, unitID);

            string pausePlan = AccTreeData.GetPlanPause(mediaId, curAccname, planID);

            string pauseUnit = AccTreeData.GetUnitPause(mediaId, curAccname, planID, unitID);

            setIdeaData(curAccname, dtcreative, null, planName, pausePlan, null, unitName, pauseUnit);
            bindCreativeData();

            watch.Stop();
            string times = watch.Elapsed.ToString();
            int recordCount = 0;
            if (dtcreative != null)
            {
                recordCount = dtcreative.Rows.Count;
            }
            this.Invoke(new Action<string>(setProgressMsg), string.Format("共获取数据{0}条   用时：{1}s", recordCount, times));
        }

        #region 纯数据下载

        /// <summary>
        /// Builds filepath + userID_account_grain_date + extension, with each part trimmed; for
        /// example Sogou, " acc1 ", "plan" and "20240101" give filepath + userID +
        /// "_acc1_plan_20240101.zip".
        /// </summary>
        private string getAGZippedFileName(int se, string accName, string grainName, string downDate)
        {
            string returnValue = string.Empty;

            string grainNameEdit = grainName;

            // Baidu data comes as GZip and the other listed engines as Zip; an engine not listed
            // gets no extension at all.
            switch (se)
            {
                case (int)EnumCommon.SE.Baidu:
                    returnValue = ".gz";
                    break;
                case (int)EnumCommon.SE.Sogou:
                    returnValue = ".zip";
                    break;
                case (int)EnumCommon.SE.Qihoo:
                    returnValue = ".zip";
                    // Qihoo files always use the fixed grain "Qihoo", whatever grain was asked
                    // for.
                    grainNameEdit = "Qihoo";
                    break;
                case (int)EnumCommon.SE.MSN:
                    returnValue = ".zip";
                    break;
                case (int)EnumCommon.SE.Zol:
                    returnValue = ".zip";
                    break;
            }
            return filepath + UserInfoHelper.GetInstance().Account.AuthHeader.UserID.Trim() + "_"
                + accName.Trim() + "_" + grainNameEdit.Trim() + "_" + downDate.Trim() + returnValue;
        }

        /// <summary>
        /// Chooses the format by engine in the same way getAGZippedFileName picks the extension, so
        /// a name built there can be passed here.
        /// </summary>
        private void unZipFile(int se, string pathfilename)
        {
            if (se == (int)EnumCommon.SE.Baidu)
            {
                unZipFile_Baidu(pathfilename);
            }
            else
            {
                unZipFile_AG(se, pathfilename);
            }
        }

        private void unZipFile_AG(int se, string pathAndFileName)
        {
            unZipFile(se, pathAndFileName, "zip");
        }

        private void unZipFile_Baidu(string pathAndFileName)
        {
            uncompressGZip(pathAndFileName);
        }

        /// <summary>Zip做AG专用
        /// </summary>
        /// <param name="se"></param>
        /// <param name="pathAndFileName"></param>
        /// <param name="fileType"></param>
        private void unZipFile(int se, string pathAndFileName, string fileType)
        {
            // The archive path is rebuilt from the directory, the bare file name and fileType, so
            // the extension on the input is ignored.
            string path = Path.GetDirectoryName(pathAndFileName);
            string file = Path.GetFileNameWithoutExtension(pathAndFileName);
            string exFile = ".txt";
            // Qihoo archives are extracted under a .csv name, all others under .txt with the same
            // base name as the archive.
            if (se == (int)EnumCommon.SE.Qihoo)
                exFile = ".csv";

            Zip.UnZipFile(path + "\\" + file + "." + fileType, path, file + exFile);
        }

        /// <summary>Gzip  
        /// 解压Gzip  Gzip不支持压缩文件夹和文件集合，因此只适用于百度数据下载的方式
        /// </summary>
        /// <param name="pathAndFileName"></param>
        private void uncompressGZip(string pathAndFileName)
        {
            GZipInputStream gzipInputStream = null;
            FileStream fileStream = null;
            try
            {
                // Replace changes every ".gz" in the full path, not only the extension; "d\\a.gz"
                // becomes "d\\a.txt".
                string gZippedFileName = pathAndFileName.Replace(".gz", ".txt");

                gzipInputStream = new GZipInputStream(File.OpenRead(pathAndFileName));
                fileStream = File.Create(gZippedFileName);

                // Copies in chunks of bySize bytes until Read returns 0, which marks the end of
                // the decompressed stream.
                int size = bySize;
                byte[] data = new byte[bySize];
                while (true)
                {
                    size = gzipInputStream.Read(data, 0, data.Length);
                    if (size > 0)
                    {
                        fileStream.Write(data, 0, size);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a caller cannot tell a failed extraction
                // apart from a successful one.
                CLLog.Error("uncompressGZip(" + pathAndFileName + ")报错！", ex);
            }
            finally
            {
                // Both streams are closed in finally so the files are released even when
                // decompression fails part way through.
                if (gzipInputStream != null)
                {
                    gzipInputStream.Flush();
                    gzipInputStream.Close();
                    gzipInputStream.Dispose();
                }
                if (fileStream != null)
                {
                    fileStream.Flush();
                    fileStream.Close();
                    fileStream.Dispose();
                }
            }
        }

        /// <summary>
        /// 解压搜狗媒体文件
        /// </summary>
        /// <param name="zipedFileName"></param>
        /// <param name="rptFileNames"></param>
        private void unZipMediaFile_Sogou(string zipedFileName, string[] rptFileNames)
        {
            //打开压缩文件
            ZipInputStream inputStream = null;
            // Entries are written into the archive's own directory, and each one is copied to its
            // report name and then removed.
            ZipEntry zipEntry = null;
            string fileName;
            FileStream outStream = null;
            string path = Path.GetDirectoryName(zipedFileName);
            try
            {
                inputStream = new ZipInputStream(File.OpenRead(zipedFileName));
                while ((zipEntry = inputStream.GetNextEntry()) != null)
                {
                    // Entries with an empty name are skipped.
                    if (zipEntry.Name != string.Empty)
                    {
                        fileName = Path.Combine(path, zipEntry.Name);
                        // An entry whose combined path isInsideFolder rejects is skipped and never
                        // written.
                        if (!isInsideFolder(path, fileName))
                        {
                            continue;
                        }
                        //判断文件路径是否是文件夹
                        if (fileName.EndsWith("/") || fileName.EndsWith("\\"))
                        {
                            Directory.CreateDirectory(fileName);
                            continue;
                        }
                        // File.Create overwrites an earlier file with the same name from a
                        // previous run.
                        outStream = File.Create(fileName);
                        int size = bySize;
                        byte[] data = new byte[bySize];

                        #region 循环读取流

                        while (true)
                        {
                            size = inputStream.Read(data, 0, data.Length);
                            if (size > 0)
                            {
                                outStream.Write(data, 0, size);
                            }
                            else
                            {
                                break;
                            }
                            if (size <= 0)
                            {
                                break;
                            }
                        }
                        // Closed before copying, because copySogouMediaFile copies and deletes
                        // this same file and needs it unlocked.
                        outStream.Close();

                        #endregion

                        copySogouMediaFile(fileName, rptFileNames);
                    }
                }
            }
            finally
            {
                // Only the last entry's stream can still be open here; there is no catch, so
                // exceptions reach the caller once the streams are closed.
                if (outStream != null)
                {
                    outStream.Close();
                    outStream = null;
                }
                if (zipEntry != null)
                {
                    zipEntry = null;
                }
                if (inputStream != null)
                {
                    inputStream.Close();
                    inputStream = null;
                }
                // Collection is forced after the stream is closed, for the buffers each entry
                // allocated.
                GC.Collect();
                GC.Collect(1);
            }
        }

        /// <summary>拷贝搜狗媒体文件
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="rptFileNames"></param>
        private void copySogouMediaFile(string fileName, string[] rptFileNames)
        {
            // Matching is by substring of the extracted name: plan goes to index 1, group to 2,
            // the "_cpc_" file to 3 and idea to 4, so rptFileNames needs at least five entries.
            string cpyFileName = string.Empty;
            if (fileName.Contains("_cpcplan_"))
            {
                cpyFileName = rptFileNames[1];
            }
            else if (fileName.Contains("_cpcgrp_"))
            {
                cpyFileName = rptFileNames[2];
            }
            else if (fileName.Contains("_cpc_"))
            {
                cpyFileName = rptFileNames[3];
            }
            else if (fileName.Contains("_cpcidea_"))
            {
                cpyFileName = rptFileNames[4];
            }
            // A name matching no marker is deleted without a copy.
            if (!string.IsNullOrEmpty(cpyFileName))
            {
                // File.Copy overwrites the target if it already exists, so a report downloaded
                // again replaces the earlier copy.
                File.Copy(fileName, cpyFileName, true);
            }
            // The extracted file is always removed, so only the copy made under the report name
            // remains.
            File.Delete(fileName);
        }
        #endregion


        /// <summary>
        /// Countdown after an export finishes; with waitCount 3 the ticks show 2, 1, 0 and -1, and
        /// the fourth tick hides the bar and stops the timer.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            waitCount--;
            SetProgressBarName(string.Format("导出完成！{0}秒后自动关闭该窗口。", waitCount));
            if (waitCount < 0)
            {
                // Invoke hides the progress bar on the control's own thread.
                this.Invoke(new Action<bool>(setSuperProgressBarVisible), false);
                TimerWork(false);
            }
        }

        #region 页面操作

        /// <summary>
        /// Reloads the focused node's data so the new review setting is applied at once; with no
        /// focused node nothing is reloaded.
        /// </summary>
        private void reviewCheck_CheckedChanged(object sender, EventArgs e)
        {
            TreeListNode node = agAccountTree.TreeView.FocusedNode;
            if (node != null)
            {
                // The parent node's text serves as the account name for the reload.
                string accName = agAccountTree.GetParentNodeText(node);
                getAllDataOfNodeSelected(node, accName);
            }
        }

        /// <summary>选项卡的点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControl1_Click(object sender, EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Disposes the designer's component container before the base control, as the designer
        /// pattern requires.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
