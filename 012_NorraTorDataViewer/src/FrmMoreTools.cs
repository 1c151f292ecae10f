/*
 * Launcher page for companion tools, whose children are hidden while the page is inactive, as in
 * the other host forms. pnlAnGSmb is hidden again every time the controls are reshown. Two buttons
 * write the signed-in account's user ID, password, customer CID and user name to a hidden GB2312
 * file in the startup folder, then start or restore a separate executable. They use
 * RunningInstance and HandleRunningInstance for this. The third button passes pnlAnGSmb, a local
 * install path and configured URLs to MoreToolAnGSmb and runs it. refreshURLBtn_ControlSelected
 * shows a splash and then opens a tool window on a background thread.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using NorraTor.Common;
using NorraTor.Function;
using NorraTor.Login;

namespace NorraTor.DataViewer {
    public class FrmMoreTools : Form {
        /// <summary>
        /// Value 1 asks ShowWindow to activate the window and restore it to its normal size and
        /// position, even if it is minimized or maximized.
        /// </summary>
        private const int WS_SHOWNORMAL = 1;
        private System.Windows.Forms.PictureBox pictureBox;
        private Controls.ImgButton bidHelper;
        private Controls.ImgButton wordGroup;
        private Controls.ImgButton stockDocking;
        private DevExpress.XtraEditors.PanelControl pnlAnGSmb;
        private Label label1;

        /// <summary>
        /// ShowWindowAsync posts the request to the target window's thread and returns without
        /// waiting for that process to respond.
        /// </summary>
        [DllImport("User32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);

        [DllImport("User32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        private System.ComponentModel.IContainer components = null;

        public FrmMoreTools() {
            InitializeComponent();
        }

        private void FrmMoreTools_Activated(object sender, EventArgs e) {
            foreach (Control con in this.Controls) {
                con.Visible = true;
            }
            // Hides the download panel again right after the loop, so regaining focus never brings
            // it back on its own.
            pnlAnGSmb.Visible = false;
        }

        private void FrmMoreTools_Deactivate(object sender, EventArgs e) {
            foreach (Control con in this.Controls) {
                con.Visible = false;
            }
        }

        private void FrmMoreTools_Load(object sender, EventArgs e) {
            foreach (Control con in this.Controls) {
                con.Visible = false;
            }
            this.Deactivate += new EventHandler(FrmMoreTools_Deactivate);
        }

        private void FrmMoreTools_Shown(object sender, EventArgs e) {
            foreach (Control con in this.Controls) {
                con.Visible = true;
            }
            pnlAnGSmb.Visible = false;
            this.Activated += new EventHandler(FrmMoreTools_Activated);
        }

        private void wordGroup_ControlSelected(object sender) {
            // Builds four lines joined by CRLF, in this order: UserID, PassWord, CustomerCID,
            // UserName. There is no trailing newline.
            string _keyword = UserInfoHelper.GetInstance().Account.AuthHeader.UserID + "\r\n" +
                UserInfoHelper.GetInstance().Account.AuthHeader.PassWord + "\r\n" +
                UserInfoHelper.GetInstance().Account.CustomerCID + "\r\n" +
                UserInfoHelper.GetInstance().Account.UserName;

            string path = Application.StartupPath + "\\wordgroup.ld";
            // File.Delete does not throw if the file is missing. The writer below opens in append
            // mode, so this delete is what makes the file hold only the current login.
            File.Delete(path);
            TextWriter tw = new StreamWriter(path, true, Encoding.GetEncoding("GB2312"));
            tw.Write(_keyword);
            // Close flushes the text and releases the handle before the attributes are read and
            // changed.
            tw.Close();

            FileAttributes file = File.GetAttributes(path);
            // Hidden is OR-ed into the existing attributes, so any flags already set stay in
            // place.
            File.SetAttributes(path, file | FileAttributes.Hidden);

            Process instance = RunningInstance("wordgroup");
            // A new WordGroup.exe is started by file name, relative to the current working
            // directory. An instance that is already running is only brought to the front.
            if (instance == null) {
                Process.Start(new ProcessStartInfo() { FileName = "WordGroup.exe" });
            } else {
                HandleRunningInstance(instance);
            }
        }

        private void stockDocking_ControlSelected(object sender) {
            string _keyword = UserInfoHelper.GetInstance().Account.AuthHeader.UserID + "\r\n" +
                UserInfoHelper.GetInstance().Account.AuthHeader.PassWord + "\r\n" +
                UserInfoHelper.GetInstance().Account.CustomerCID + "\r\n" +
                UserInfoHelper.GetInstance().Account.UserName;

            string path = Application.StartupPath + "\\stockdocking.ld";
            File.Delete(path);
            TextWriter tw = new StreamWriter(path, true, Encoding.GetEncoding("GB2312"));
            tw.Write(_keyword);
            tw.Close();

            FileAttributes file = File.GetAttributes(path);
            File.SetAttributes(path, file | FileAttributes.Hidden);

            // Unlike wordGroup, this path also passes a newly started process to
            // HandleRunningInstance.
            Process instance = RunningInstance("agstockdocking");
            if (instance == null) {
                instance = new Process();
                instance.StartInfo.FileName = "AGStockDocking.exe";
                instance.Start();
            }

            HandleRunningInstance(instance);
        }
        /// <summary>
        /// Scans every process and returns the first one whose lower-cased ProcessName equals
        /// appName exactly. appName must therefore be lower case and have no ".exe". For example,
        /// "agstockdocking" matches a process named AGStockDocking. Returns null when no process
        /// matches.
        /// </summary>
        private Process RunningInstance(string appName) {
            Process current = Process.GetCurrentProcess();
            Process[] processes = Process.GetProcesses();
            foreach (Process process in processes) {
                if (process.ProcessName.ToLower() == appName) {
                    return process;
                }
            }
            return null;
        }
        /// <summary>
        /// First restores the window, then tries to bring it to the foreground. Only the two
        /// missing-entry exceptions are caught; any other exception reaches the button handler.
        /// </summary>
        private void HandleRunningInstance(Process instance) {
            try {
                ShowWindowAsync(instance.MainWindowHandle, WS_SHOWNORMAL);
                SetForegroundWindow(instance.MainWindowHandle);
            } catch (Exception ex) when (ex is EntryPointNotFoundException || ex is DllNotFoundException) {
                // No User32 under Mono on Linux: the program's window comes up by itself. Left to
                // escape, the exception made the page's next click, on either button, land on this
                // button again.
                CLLog.Info("HandleRunningInstance: " + ex.Message);
            }
        }

        private void bidHelper_ControlSelected(object sender) {
            // The ?? fallbacks apply only when the appSettings key is absent, because a missing
            // key returns null. An empty value is passed through unchanged. AppInstallPath is null
            // whenever the local config gives no install path.
            new NorraTor.DataViewer.DataViewer.SEMTool.MoreToolAnGSmb(pnlAnGSmb) { AppName = "AnGSmb.exe", AppInstallPath = this.GetAppConfigURLFromLocalfile(), AppDownLoadUrl = System.Configuration.ConfigurationManager.AppSettings["AnGSmbVersionUrl"] ?? "http://127.0.0.1:18000/EnterpriseVersion.aspx", Host = System.Configuration.ConfigurationManager.AppSettings["AnGSmbHost"] ?? "http://127.0.0.1:19001" }.Run();
        }


        /// <summary>
        /// Reads AGConfig\NorraTorEnterprise.config under the user's Personal (Documents) folder.
        /// Returns the inner text of the first direct child of the root whose name matches
        /// InstallPath, ignoring case. Nested elements are not searched. Returns null if the file
        /// is missing, no child matches, or loading fails; a failure is logged.
        /// </summary>
        string GetAppConfigURLFromLocalfile() {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string address = null;
            try {
                if (!File.Exists(path + @"\AGConfig\NorraTorEnterprise.config")) return null;
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                // With no resolver, Load does not fetch external DTDs or entities that the file
                // refers to.
                doc.XmlResolver = null;
                doc.Load(path + @"\AGConfig\NorraTorEnterprise.config");
                System.Xml.XmlElement rootnode = doc.DocumentElement;
                if (rootnode != null) {
                    System.Xml.XmlNodeList nodelist = rootnode.ChildNodes;
                    if (nodelist != null) {
                        for (int i = 0; i < nodelist.Count; i++) {
                            System.Xml.XmlNode node = nodelist.Item(i);
                            // Comparison is case-insensitive, so "installpath" and "INSTALLPATH"
                            // both match.
                            if (node.Name.ToUpper() == "InstallPath".ToUpper()) {
                                address = node.InnerText;
                                return address;
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                CLLog.Error(ex.Message, ex);
            }
            return null;
        }

        private void refreshURLBtn_ControlSelected(object sender) {
            // Runs the splash on its own background thread, so the splash has its own message
            // loop. The three strings are passed as its parameter.
            System.Threading.Thread _splashThread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(NorraTor.Login.SplashScreen.ShowSplashScreen));
            _splashThread.IsBackground = true;
            _splashThread.Start(new string[] { "百度网盟追踪工具", "正在启动", "RefreshURLTool" });

            // The UI thread waits two seconds before it closes the splash.
            System.Threading.Thread.Sleep(2000);
            NorraTor.Login.SplashScreen.CloseSplashScreen();

            // ShowDialog below gives this background thread its own message loop. Being a
            // background thread, it does not keep the process alive once the main thread ends.
            System.Threading.Thread _formThread = new System.Threading.Thread(new System.Threading.ThreadStart(this.StartRefreshToolWin));
            _formThread.IsBackground = true;
            _formThread.Start();
        }

        public void StartRefreshToolWin() {
            var fm = new NorraTor.DataViewer.DataViewer.SEMTool.RefreshURLTool();
            fm.ShowDialog();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// pnlAnGSmb is added to Controls first, which puts it at the top of the z-order, above the
        /// tool buttons it overlaps.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMoreTools));
            this.pnlAnGSmb = new DevExpress.XtraEditors.PanelControl();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.bidHelper = new Controls.ImgButton();
            this.wordGroup = new Controls.ImgButton();
            this.stockDocking = new Controls.ImgButton();
            ((System.ComponentModel.ISupportInitialize)(this.pnlAnGSmb)).BeginInit();
            this.pnlAnGSmb.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlAnGSmb
            // 
            this.pnlAnGSmb.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlAnGSmb.Appearance.BackColor = System.Drawing.Color.White;
            this.pnlAnGSmb.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(177)))), ((int)(((byte)(177)))));
            this.pnlAnGSmb.Appearance.Options.UseBackColor = true;
            this.pnlAnGSmb.Appearance.Options.UseBorderColor = true;
            this.pnlAnGSmb.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.pnlAnGSmb.Controls.Add(this.label1);
            this.pnlAnGSmb.Controls.Add(this.pictureBox);
            this.pnlAnGSmb.Location = new System.Drawing.Point(214, 202);
            this.pnlAnGSmb.LookAndFeel.UseDefaultLookAndFeel = false;
            this.pnlAnGSmb.LookAndFeel.UseWindowsXPTheme = true;
            this.pnlAnGSmb.Name = "pnlAnGSmb";
            this.pnlAnGSmb.Size = new System.Drawing.Size(234, 130);
            this.pnlAnGSmb.TabIndex = 5;
            this.pnlAnGSmb.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(57, 92);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(126, 19);
            this.label1.TabIndex = 1;
            this.label1.Text = "正在下载中，请稍候";
            // 
            // pictureBox
            // 
            this.pictureBox.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox.Image")));
            this.pictureBox.Location = new System.Drawing.Point(82, 28);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(70, 50);
            this.pictureBox.TabIndex = 0;
            this.pictureBox.TabStop = false;
            // 
            // bidHelper
            // 
            this.bidHelper.BackColor = System.Drawing.Color.Transparent;
            this.bidHelper.BodyImage = ((System.Drawing.Image)(resources.GetObject("bidHelper.BodyImage")));
            this.bidHelper.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("bidHelper.BodyImage_Move")));
            this.bidHelper.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("bidHelper.BodyImage_Selected")));
            this.bidHelper.ControlSize = new System.Drawing.Size(113, 97);
            this.bidHelper.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.bidHelper.LeftImage = null;
            this.bidHelper.LeftImage_Move = null;
            this.bidHelper.LeftImage_Selected = null;
            this.bidHelper.Location = new System.Drawing.Point(40, 36);
            this.bidHelper.MainFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bidHelper.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.bidHelper.MainForeColor_Selected = System.Drawing.Color.Black;
            this.bidHelper.MainText = "";
            this.bidHelper.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.bidHelper.MainTextPaddingLeft = 10;
            this.bidHelper.Name = "bidHelper";
            this.bidHelper.Size = new System.Drawing.Size(113, 97);
            this.bidHelper.TabIndex = 4;
            this.bidHelper.ThisControlSelected = false;
            this.bidHelper.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.bidHelper_ControlSelected);
            // 
            // wordGroup: 关键词分组 (WordGroup.exe, signed in through wordgroup.ld)
            // 
            this.wordGroup.BackColor = System.Drawing.Color.Transparent;
            this.wordGroup.ControlSize = new System.Drawing.Size(113, 97);
            this.wordGroup.Location = new System.Drawing.Point(170, 36);
            this.wordGroup.MainText = "关键词分组";
            this.wordGroup.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.wordGroup.Name = "wordGroup";
            this.wordGroup.Size = new System.Drawing.Size(113, 97);
            this.wordGroup.TabIndex = 6;
            this.wordGroup.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.wordGroup_ControlSelected);
            // 
            // stockDocking: 库存对接 (AGStockDocking.exe, signed in through stockdocking.ld)
            // 
            this.stockDocking.BackColor = System.Drawing.Color.Transparent;
            this.stockDocking.ControlSize = new System.Drawing.Size(113, 97);
            this.stockDocking.Location = new System.Drawing.Point(300, 36);
            this.stockDocking.MainText = "库存对接";
            this.stockDocking.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.stockDocking.Name = "stockDocking";
            this.stockDocking.Size = new System.Drawing.Size(113, 97);
            this.stockDocking.TabIndex = 7;
            this.stockDocking.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.stockDocking_ControlSelected);
            // 
            // FrmMoreTools
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(662, 541);
            this.Controls.Add(this.pnlAnGSmb);
            this.Controls.Add(this.bidHelper);
            this.Controls.Add(this.wordGroup);
            this.Controls.Add(this.stockDocking);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMoreTools";
            this.Tag = "";
            this.Text = "更多工具 >>";
            this.Load += new System.EventHandler(this.FrmMoreTools_Load);
            this.Shown += new System.EventHandler(this.FrmMoreTools_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pnlAnGSmb)).EndInit();
            this.pnlAnGSmb.ResumeLayout(false);
            this.pnlAnGSmb.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
