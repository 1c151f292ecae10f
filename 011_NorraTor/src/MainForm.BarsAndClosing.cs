/*
 * Handles the main window's navigation bars, log-off and quit, the shutdown cleanup, the progress
 * bar, the portal links and the build time. Each bar's selection handler marks the clicked
 * ImgButton as the only selected button in its panel and then opens a page chosen by the button's
 * Tag. Quitting and logging off both go through Close, so MainForm_FormClosing asks for
 * confirmation, runs endFormBeforeClose, uploads the business log and ends the process. It also
 * starts a new client when restartOnClose is set, which only the log-off path does. dicAllForms
 * holds the open child forms and is shared by ActivateForm, the Rank tool and the cleanup.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Drawing;
using NorraTor.Controls;
using NorraTor.Login;

using NorraTor.DataController.BackGroundPro;
using NorraTor.Common;
using NorraTor.Function;
using NorraTor.DataViewer;
using AnGBusinessLogHelper;
namespace NorraTor
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Shows the form stored under fn and hides every other visible form in dicAllForms, so
        /// only one child page is on screen at a time; fn must be a key of dicAllForms.
        /// </summary>
        private void ActivateForm(string fn)
        {
            foreach (var fname in dicAllForms.Keys)
            {
                if (fname != fn)
                {
                    if (dicAllForms[fname].Visible)
                    {
                        dicAllForms[fname].Visible = false;
                    }
                }
            }
            // Visible is set before Activate because a hidden form would not come to the front.
            if (!dicAllForms[fn].Visible) dicAllForms[fn].Visible = true;
            dicAllForms[fn].Activate();
        }
        private void pnlReport_ControlSelected(object sender)
        {
            // sender must be an ImgButton with a Tag; the Tag is lower-cased, so "NewAGReport" and
            // "newagreport" pick the same page.
            ImgButton imgbtn = sender as ImgButton;
            // Clears every button in the bar first so that only the clicked one is left
            // highlighted, like a radio group.
            foreach (Control item in pnlReportBar.Controls)
            {
                if (item is ImgButton) (item as ImgButton).ThisControlSelected = false;
            }
            imgbtn.ThisControlSelected = true;
            if (imgbtn.Tag.ToString().ToLower() == "newagreport")
            {
                initAnGReportGridReportPage();
            }
            else if (imgbtn.Tag.ToString().ToLower() == "trackingevent")
            {
                initTrackingEventReportPage();
            } else if (imgbtn.Tag.ToString().ToLower() == "searchword") {
                initSearchWordReportPage();
            } else if (imgbtn.Tag.ToString().ToLower() == "acctreemap")
            {
                // A Tag that matches no branch only moves the highlight and opens nothing.
                initAccTreemapPage();
            }
        }
        private void pnlOptSettings_ControlSelected(object sender)
        {
            ImgButton imgbtn = sender as ImgButton;
            foreach (Control item in pnlOptBar.Controls)
            {
                if (item is ImgButton) (item as ImgButton).ThisControlSelected = false;
            }
            imgbtn.ThisControlSelected = true;
            if (imgbtn.Tag.ToString().ToLower() == "optsettings")
            {
                initOptSettingsPage();
            }
            else if (imgbtn.Tag.ToString().ToLower() == "ruleopt")
            {
                initRuleOptPage();
            }
        }
        private void pnlAnalyse_ControlSelected(object sender)
        {
            ImgButton imgbtn = sender as ImgButton;
            foreach (Control item in pnlAnalyse.Controls)
            {
                if (item is ImgButton) (item as ImgButton).ThisControlSelected = false;
            }
            imgbtn.ThisControlSelected = true;
            if (imgbtn.Tag.ToString().ToLower() == "analysetime")
            {
                initAnalyseTimePage();
            }
            else if (imgbtn.Tag.ToString().ToLower() == "trackpathanalyse")
            {
                initAnalyseTrackPathPage();
            }
        }
        private void pnlTools_ControlSelected(object sender)
        {
            ImgButton imgbtn = sender as ImgButton;
            foreach (Control item in pnlSEMOpr.Controls)
            {
                if (item is ImgButton) (item as ImgButton).ThisControlSelected = false;
            }
            imgbtn.ThisControlSelected = true;
            if (imgbtn.Tag.ToString().ToLower() == "rank")
            {
                // The cast on the next line needs initRankToolsPage to have stored an FrmSEMRank
                // under the key "rank".
                initRankToolsPage();
                (dicAllForms["rank"] as FrmSEMRank).ResetCompeSites(true);
            }
            else if (imgbtn.Tag.ToString().ToLower() == "sousuowuxiao")
            {
                initSouSuoWuXiaoToolsPage();
            } else if (imgbtn.Tag.ToString().ToLower() == "semkr")
            {
                initKRToolsPage();
            } else if (imgbtn.Tag.ToString().ToLower() == "expandkwlist")
            {
                initExpandKWListToolsPage();
            }
            else if (imgbtn.Tag.ToString().ToLower() == "mntbrandsteal")
            {
                initMntBrandStealPage();
            }
            else if (imgbtn.Tag.ToString().ToLower() == "moretools")
            {
                initMoreToolsPage();
            }
        }
        private void pnlSettings_ControlSelected(object sender)
        {
            ImgButton imgbtn = sender as ImgButton;
            foreach (Control item in pnlSettings.Controls)
            {
                if (item is ImgButton) (item as ImgButton).ThisControlSelected = false;
            }
            imgbtn.ThisControlSelected = true;
            if (imgbtn.Tag.ToString().ToLower() == "angacc")
            {
                initAnGAccSettingsPage();
            }
            else if (imgbtn.Tag.ToString().ToLower() == "advertiseracc")
            {
                initAdvertiseAccSettingsPage();
            }
        }

        private void linkLogOff_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // A Tag of "quit" exits; any other Tag logs off and restarts the client.
            LinkLabel label = sender as LinkLabel;
            if (label.Tag.ToString().ToLower() == "quit")
            {
                if (InfoBox.Show("您确定要退出当前系统吗？", "提示", "确定", "取消") == DialogResult.OK)
                {
                    // FormClosing shows its own prompt, so the user confirms twice before the
                    // window goes.
                    this.Close();
                }
            }
            else
            {
                if (InfoBox.Show("您确定要注销当前系统吗？", "提示", "确定", "取消") == DialogResult.OK)
                {
                    // FormClosing ends the process with Environment.Exit, so it starts the new
                    // client itself when restartOnClose is set.
                    restartOnClose = true;
                    this.Close();
                    // This line runs only when the user cancels FormClosing's prompt; otherwise
                    // the process has already ended. Resetting the flag keeps a later plain quit
                    // from restarting the client.
                    restartOnClose = false;
                }
            }
        }

        /// <summary>
        /// Read only by MainForm_FormClosing; set true only for the span of the log-off Close call.
        /// </summary>
        private bool restartOnClose = false;

        #region init functions
        private void endFormBeforeClose()
        {
            // Child forms are closed before the dictionary is cleared, so each still gets its own
            // close handling.
            foreach (Form form in dicAllForms.Values)
            {
                form.Close();
            }
            dicAllForms.Clear();
            // Waiting background tasks are dropped before the controller thread is aborted, so
            // nothing queued is picked up during shutdown.
            BackGroundProManager.GetInstance().ClearWaitingTaskList();
            if (threadBackGroundProController != null)
            {
                threadBackGroundProController.Abort();
            }
            System.Diagnostics.Process[] ps = System.Diagnostics.Process.GetProcesses();
            foreach (System.Diagnostics.Process p in ps)
            {
                // A process that has ended since the list was taken has no name left to read (Mono
                // reads it then), which would stop the close half-way.
                try
                {
                    // Process names are compared lower-cased, so any casing of these two helper
                    // process names is killed.
                    if (p.ProcessName.ToLower() == "wordgroup")
                    {
                        p.Kill();
                    }
                    else if (p.ProcessName.ToLower() == "agstockdocking")
                    {
                        p.Kill();
                    }
                }
                catch (InvalidOperationException) { }
            }
            Clipboard.Clear();
        }
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every close of the main window, including the one from log-off, passes through this
            // confirmation.
            if (InfoBox.Show("您确定要退出当前系统吗？", "提示", "确定", "取消") == DialogResult.OK)
            {
                try
                {
                    this.endFormBeforeClose();
                    // The restart comes after the cleanup, so if endFormBeforeClose throws, the
                    // new client is not started and the error is only logged.
                    if (restartOnClose) Process.Start(new ProcessStartInfo(Path.Combine(Application.StartupPath, "NorraTor.exe")));
                }
                catch (Exception ex)
                {
                    CLLog.Error("MainForm_FormClosing", ex);
                }
                finally
                {
                    BusinessLog.Upload();
                }
                // Environment.Exit ends the process straight away, so it comes after the business
                // log's upload.
                Environment.Exit(Environment.ExitCode);
            }
            else
            {
                // Cancelling keeps the window open; Close returns to its caller without ending the
                // process.
                e.Cancel = true;
            }
        }

        private void initAGProgressBar(string progressBarName, string msg, int progressBarValue)
        {
            progressBar.Init(progressBarName, msg, 0, 0, 100);
            // Centres the bar inside the form; a 1000×700 form and a 400×100 bar give (300, 300).
            progressBar.Location = new Point((this.Size.Width - progressBar.Size.Width) / 2, (this.Size.Height - progressBar.Size.Height) / 2);
            progressBar.Visible = true;
            progressBar.SetProgressBarValue(progressBarValue);
        }
        #endregion

        private void menuStrip1_Click(object sender, EventArgs e)
        {
            // Tiles the MDI child windows horizontally, then shows a message box holding the
            // layout name.
            this.LayoutMdi(MdiLayout.TileHorizontal);
            InfoBox.Show("TileHorizontal");
        }


        #region lblInfo_LinkClicked
        private void lblInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // If PortalUrl is missing from the configuration, AppSettings gives null and the
            // address starts with "?", because concatenating null adds nothing.
            string format = System.Configuration.ConfigurationManager.AppSettings["PortalUrl"] + "?userName={0}&password={1}&cid={2}&masterResourceId=12&subResourceId=118&key={3}";
            // The user ID, password and key are encrypted; the CID is passed in clear. The key is
            // the CID, an underscore and the current local date as eight digits, so it changes
            // each day.
            string strURL = string.Format(
                format,
                AGSecurity.Encrypt(UserInfoHelper.GetInstance().Account.AuthHeader.UserID),
                AGSecurity.Encrypt(UserInfoHelper.GetInstance().Account.AuthHeader.PassWord),
                UserInfoHelper.GetInstance().Account.UserCID,
                AGSecurity.Encrypt(UserInfoHelper.GetInstance().Account.UserCID + "_" + DateTime.Now.ToString("yyyyMMdd")));
            Process pro = new Process();
            pro.StartInfo.FileName = "iexplore.exe";
            pro.StartInfo.Arguments = strURL;
            try { pro.Start(); }
            // iexplore.exe exists only on Windows; elsewhere the system's default handler opens the address.
            catch (System.ComponentModel.Win32Exception) { Process.Start(strURL); }
        }


        private void lblInfo_MouseLeave(object sender, EventArgs e)
        {
            // Mouse-leave restores the normal link colour that MouseEnter replaced.
            lblInfo.LinkColor = Color.FromArgb(72, 137, 239);

        }

        private void lblInfo_MouseEnter(object sender, EventArgs e)
        {
            // Hover colour; MouseLeave sets it back.
            lblInfo.LinkColor = Color.FromArgb(242, 123, 4);
        }

        private void llblset_MouseEnter(object sender, EventArgs e)
        {
            llblset.LinkColor = Color.FromArgb(242, 123, 4);
        }

        private void llblset_MouseLeave(object sender, EventArgs e)
        {
            llblset.LinkColor = Color.FromArgb(72, 137, 239);
        }

        private void llblset_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Builds the same portal address as lblInfo_LinkClicked, with a different
            // subResourceId so another portal page opens.
            string format = System.Configuration.ConfigurationManager.AppSettings["PortalUrl"] + "?userName={0}&password={1}&cid={2}&masterResourceId=12&subResourceId=61&key={3}";
            string strURL = string.Format(
                format,
                AGSecurity.Encrypt(UserInfoHelper.GetInstance().Account.AuthHeader.UserID),
                AGSecurity.Encrypt(UserInfoHelper.GetInstance().Account.AuthHeader.PassWord),
                UserInfoHelper.GetInstance().Account.UserCID,
                AGSecurity.Encrypt(UserInfoHelper.GetInstance().Account.UserCID + "_" + DateTime.Now.ToString("yyyyMMdd")));
            Process pro = new Process();
            pro.StartInfo.FileName = "iexplore.exe";
            pro.StartInfo.Arguments = strURL;
            try { pro.Start(); }
            // iexplore.exe exists only on Windows; elsewhere the system's default handler opens the address.
            catch (System.ComponentModel.Win32Exception) { Process.Start(strURL); }
        }
        #endregion

        #region 控件设置

        /// <summary>
        /// Reads the linker timestamp from this assembly's own file, using the PE layout: the DOS
        /// header stores the PE header's offset at byte 60, and the timestamp lies 8 bytes into
        /// that header.
        /// </summary>
        private DateTime GetBuildTime()
        {
            string filePath = System.Reflection.Assembly.GetCallingAssembly().Location;
            const int c_PeHeaderOffset = 60;
            const int c_LinkerTimestampOffset = 8;
            // Only the first 2048 bytes are read, so the PE header has to start within them; an
            // offset past that makes BitConverter throw.
            byte[] buffer = new byte[2048];
            System.IO.Stream stream = null;

            try
            {
                stream = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                stream.Read(buffer, 0, 2048);
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }

            int peHeaderStart = System.BitConverter.ToInt32(buffer, c_PeHeaderOffset);
            int secondsSince1970 = System.BitConverter.ToInt32(buffer, peHeaderStart + c_LinkerTimestampOffset);
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // The timestamp counts seconds since the Unix epoch in UTC; a value of 86,400 gives
            // midnight one day after the epoch, which is then turned into local time.
            dt = dt.AddSeconds(secondsSince1970);
            dt = dt.ToLocalTime();
            return dt;
        }

        #endregion
        /// <summary>
        /// Designer-pattern dispose: components are released only on an explicit Dispose, not when
        /// called from a finaliser.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
