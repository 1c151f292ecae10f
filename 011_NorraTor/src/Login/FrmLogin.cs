/*
 * Collects a user name and password, signs in through the static Function steps on the UI thread,
 * and stores what it needs to refill the window next time. Load first closes the splash screen,
 * then reads the saved file. A click on 登录 checks the input and calls ValidUser, then InitAppInfo,
 * InitDirectory, InitDBConfig, UpdateUserInfo and InitData in that order. It then saves the login
 * and closes with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using NorraTor.Common;
using NorraTor.Function;

namespace NorraTor.Login
{
    /// <summary>
    /// The sign-in window: user name, password and "记住密码". OK signs in (Function.ValidUser,
    /// then the Init* steps) and closes with DialogResult.OK; a refusal stays open with its
    /// message. A remembered password is kept in login.dat beside the program, protected for the
    /// current OS user.
    /// </summary>
    public class FrmLogin : Form
    {
        /// <summary>
        /// Joined to AppInfo.DataPath by LoginFilePath; read at Load and rewritten after every
        /// successful sign-in.
        /// </summary>
        private const string LoginFile = "login.dat";

        private TextBox txtUserName;
        private TextBox txtPassword;
        private CheckBox chkSavePassword;
        private Button btnLogin;
        private Button btnCancel;
        private Label lblMessage;
        private Label lblVersion;

        public FrmLogin()
        {
            InitializeComponent();
            // Computed once, here; with a version of 1.21 the label reads 版本：1.2.1 (traced under
            // GetVersion).
            Mainversion = "版本：" + GetVersion(Const.CurrentVersion);
            lblVersion.Text = Mainversion;
        }

        /// <summary>The client version shown in the main window.</summary>
        public string Mainversion { get; private set; }

        /// <summary>The user name that signed in.</summary>
        public string Username { get; private set; }

        /// <summary>
        /// Builds the controls in code. Enter presses 登录 through AcceptButton; Esc or 取消 closes the
        /// dialog with DialogResult.Cancel through that button's own DialogResult.
        /// </summary>
        private void InitializeComponent()
        {
            Text = "登录";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(360, 230);

            Label lblUser = new Label { Text = "用户名：", Location = new Point(30, 32), AutoSize = true };
            txtUserName = new TextBox { Name = "txtUserName", Location = new Point(110, 28), Width = 200 };
            Label lblPwd = new Label { Text = "密  码：", Location = new Point(30, 72), AutoSize = true };
            txtPassword = new TextBox { Name = "txtPassword", Location = new Point(110, 68), Width = 200, UseSystemPasswordChar = true };
            chkSavePassword = new CheckBox { Name = "chkSavePassword", Text = "记住密码", Location = new Point(110, 100), AutoSize = true };
            lblMessage = new Label { Name = "lblMessage", Location = new Point(30, 130), Size = new Size(300, 34), ForeColor = Color.Red };
            btnLogin = new Button { Name = "btnLogin", Text = "登录", Location = new Point(110, 170), Width = 90 };
            btnCancel = new Button { Name = "btnCancel", Text = "取消", Location = new Point(220, 170), Width = 90, DialogResult = DialogResult.Cancel };
            lblVersion = new Label { Name = "lblVersion", Location = new Point(30, 205), AutoSize = true, ForeColor = Color.Gray };

            btnLogin.Click += btnLogin_Click;
            AcceptButton = btnLogin;
            CancelButton = btnCancel;
            Load += FrmLogin_Load;
            Controls.AddRange(new Control[] { lblUser, txtUserName, lblPwd, txtPassword, chkSavePassword, lblMessage, btnLogin, btnCancel, lblVersion });
        }

        /// <summary>
        /// CloseSplashScreen waits up to ten seconds for the splash thread to end, so the saved
        /// fields are filled only after the splash window is gone.
        /// </summary>
        private void FrmLogin_Load(object sender, EventArgs e)
        {
            SplashScreen.CloseSplashScreen();
            ReadSavedLogin();
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // Only the user name is trimmed; the password is passed exactly as typed, spaces
            // included.
            string user = txtUserName.Text.Trim();
            string pwd = txtPassword.Text;
            if (user.Length == 0)
            {
                ShowMessage("请输入用户名！");
                txtUserName.Focus();
                return;
            }
            if (pwd.Length == 0)
            {
                ShowMessage("请输入密码！");
                txtPassword.Focus();
                return;
            }

            // ShowMessage refreshes the label at once because the sign-in below runs on the UI
            // thread and blocks painting until it returns.
            ShowMessage("正在登录……");
            Cursor = Cursors.WaitCursor;
            try
            {
                // A refusal returns inside the try block: the finally restores the cursor,
                // DialogResult stays unset, and the window stays open showing ErrMsg.
                if (!Function.ValidUser(user, pwd))
                {
                    ShowMessage("登录失败：" + Function.ErrMsg);
                    return;
                }
                // The order matters: ValidUser has already filled AuthHeader, and InitAppInfo must
                // run before InitDirectory and SaveLogin, which both build paths from
                // AppInfo.DataPath. An exception from any step skips the rest and leaves the
                // window open.
                UserInfoHelper.GetInstance().Account.AuthHeader.IsSavedPassword = chkSavePassword.Checked;
                Function.InitAppInfo();
                Function.InitDirectory();
                Function.InitDBConfig();
                Function.UpdateUserInfo(user);
                Function.InitData();
                // When the box is unticked, an empty password line is saved, which forgets any
                // password remembered earlier.
                SaveLogin(user, chkSavePassword.Checked ? pwd : null);
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            Username = user;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void ShowMessage(string msg)
        {
            lblMessage.Text = msg;
            lblMessage.Refresh();
        }

        private static string GetVersion(float version)
        {
            // F3 with the invariant culture gives three decimals, and a '.' is inserted after the
            // third character; one trailing zero is then dropped. Example: 1.205 gives "1.205",
            // then "1.2.05"; 1.21 gives "1.210", then "1.2.10", then "1.2.1".
            string result = version.ToString("F3", CultureInfo.InvariantCulture).Insert(3, ".");
            return result.EndsWith("0") ? result.Substring(0, result.Length - 1) : result;
        }

        private static string LoginFilePath()
        {
            return Path.Combine(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath, LoginFile);
        }

        // Line 1: the last user name; line 2: the remembered password, protected, or empty.
        private void ReadSavedLogin()
        {
            // Any failure here, such as an unreadable file, bad Base64, or a password protected
            // under another OS account, is logged. The fields keep whatever was filled before the
            // failure.
            try
            {
                string file = LoginFilePath();
                if (!File.Exists(file)) return;
                string[] lines = File.ReadAllLines(file, Encoding.UTF8);
                if (lines.Length > 0) txtUserName.Text = lines[0];
                if (lines.Length > 1 && lines[1].Length > 0)
                {
                    // Unprotect with the CurrentUser scope fails for a different Windows account.
                    // A non-empty second line also ticks 记住密码, so saving again keeps the password.
                    byte[] pwd = ProtectedData.Unprotect(Convert.FromBase64String(lines[1]), null, DataProtectionScope.CurrentUser);
                    txtPassword.Text = Encoding.UTF8.GetString(pwd);
                    chkSavePassword.Checked = true;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("FrmLogin.ReadSavedLogin", ex);
            }
        }

        private static void SaveLogin(string user, string pwd)
        {
            try
            {
                // The protected bytes are Base64-encoded so they fit on one text line;
                // WriteAllLines replaces the whole file each time.
                string saved = pwd == null ? string.Empty : Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(pwd), null, DataProtectionScope.CurrentUser));
                File.WriteAllLines(LoginFilePath(), new[] { user, saved }, Encoding.UTF8);
            }
            catch (Exception ex)
            {
                CLLog.Error("FrmLogin.SaveLogin", ex);
            }
        }
    }
}
