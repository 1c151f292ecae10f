/*
 * Starts the keyword grouping application: sets up logging, certificate checking and exception
 * handlers, makes sure only one copy runs, then signs the user in and opens FormMain with the
 * user's usable accounts. Sign-in takes one of two paths. If the hand-off file wordgroup.ld is
 * missing, the login form is shown. Otherwise the credentials and customer ID are read from that
 * file and checked with Function.ValidUser. Both paths build the account name list and account
 * list for FormMain with the same filter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using NorraTor.Login;
using System.IO;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.Function;
using System.Threading;
// NorraTor.Common has a Function class too; the sign-in calls are NorraTor.Login's.
using Function = NorraTor.Login.Function;

namespace WordGroup
{
    internal static class Program
    {
        [STAThread]
        static void Main()
        {
            log4net.Config.XmlConfigurator.Configure();
            CLLog.InitLog();
            // Every HTTPS call in the process goes through CheckValidationResult, which accepts a
            // server certificate only when it has no policy errors.
            ServicePointManager.ServerCertificateValidationCallback = CheckValidationResult;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Both handlers only log, so exceptions reaching them are recorded through CLLog.
            Application.ThreadException += Application_ThreadException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            Cursor.Current = Cursors.WaitCursor;

            // A second copy finds the named mutex already held by the first, shows a warning and
            // lets Main end.
            if (!OneInstance.IsFirst("WordGroup.exe"))
            {
                MessageBox.Show("警告:程序正在运行中! 请不要重复打开!", "关键词自动分组",MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
            else
            {
                NorraTor.Function.CLLog.InitLog();

                // The splash runs on a background thread, so it cannot keep the process alive
                // after Main returns.
                Thread splashThread = new Thread(new ParameterizedThreadStart(NorraTor.Login.SplashScreen.ShowSplashScreen));
                splashThread.IsBackground = true;

                object obj = new string[] { "关键词自动分组程序", "正在启动" };
                splashThread.Start(obj);

                NorraTor.Common.Const.REGNAME = "AGWordGroup";

                string handOffFile = "wordgroup.ld";

                // Without the hand-off file the splash is stopped before the login dialog; closing
                // the dialog with anything but OK ends Main without opening FormMain.
                if (!File.Exists(handOffFile))
                {
                    splashThread.Abort();

                    var form = new FrmLogin();

                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        List<string> AccNames = new List<string>();
                        List<TalneVan> accountInfos = new List<TalneVan>();

                        // The first entry is the name CGetAccountData.DoWork treats as all
                        // accounts.
                        AccNames.Add("所有账户");

                        for (int i = 0; i < UserInfoHelper.GetInstance().Account.CurUserAccountInfo.Count; i++)
                        {
                            // Accounts with Status 1, paused accounts and accounts whose
                            // IsSEAccount is false are left out of both lists.
                            if (UserInfoHelper.GetInstance().Account.CurUserAccountInfo[i].Status == 1 || UserInfoHelper.GetInstance().Account.CurUserAccountInfo[i].IsPaused || !UserInfoHelper.GetInstance().Account.CurUserAccountInfo[i].IsSEAccount)
                            {
                                continue;
                            }

                            AccNames.Add(UserInfoHelper.GetInstance().Account.CurUserAccountInfo[i].Accname.ToString());
                            accountInfos.Add(UserInfoHelper.GetInstance().Account.CurUserAccountInfo[i]);
                        }

                        CLLog.Info("accountInfos=" + accountInfos.Count);
                        // If no account passed the filter, only the first entry remains and
                        // FormMain gets null instead of a one-item list.
                        if (AccNames.Count == 1)
                        {
                            AccNames = null;
                        }

                        Application.Run(new FormMain { Accounts = accountInfos, AccNames = AccNames, userName = form.Username, customName = UserInfoHelper.GetInstance().Account.UserName});
                    }
                }
                else
                {
                    // 012's more-tools page writes the file in GB2312.
                    StreamReader sr = new StreamReader(handOffFile, System.Text.Encoding.GetEncoding("GB2312"));

                    string strUsername;
                    string strpassword = "";
                    string strCID;
                    string strCUserName = "";


                    // The file holds one value per line: user name, password, customer ID, then
                    // the customer's user name.
                    strUsername = sr.ReadLine();
                    strpassword = sr.ReadLine();
                    strCID = sr.ReadLine();
                    int cId = -1;
                    // A missing, non-numeric or -1 customer ID ends Main without opening any form;
                    // the file is not deleted on this path.
                    if (!int.TryParse(strCID,out cId) || -1 == cId)
                    {
                        splashThread.Abort();
                    }
                    else
                    {
                        strCUserName = sr.ReadLine();
                        sr.Close();

                        // The file is removed once read and before the credentials are checked, so
                        // it serves a single start.
                        File.Delete(handOffFile);

                        // On success the customer ID and name are set first, then the Init calls
                        // run in this order for app info, folders, database settings, user info
                        // and data.
                        if (Function.ValidUser(strUsername, strpassword))
                        {
                            UserInfoHelper.GetInstance().Account.UserCID = cId;
                            UserInfoHelper.GetInstance().Account.UserName = strCUserName;
                            Function.InitAppInfo();
                            Function.InitDirectory();
                            Function.InitDBConfig();
                            Function.UpdateUserInfo(strUsername);
                            Function.InitData();
                        }
                        else
                        {
                            // Failed validation returns right after the message, so no form opens.
                            MessageBox.Show("登录失败！");
                            return;
                        }

                        List<string> AccNames = new List<string>();
                        List<TalneVan> accountInfos = new List<TalneVan>();

                        AccNames.Add("所有账户");

                        // Same filter and null rule as the login-form path.
                        for (int i = 0; i < UserInfoHelper.GetInstance().Account.CurUserAccountInfo.Count; i++)
                        {
                            if (UserInfoHelper.GetInstance().Account.CurUserAccountInfo[i].Status == 1 || UserInfoHelper.GetInstance().Account.CurUserAccountInfo[i].IsPaused || !UserInfoHelper.GetInstance().Account.CurUserAccountInfo[i].IsSEAccount)
                            {
                                continue;
                            }

                            AccNames.Add(UserInfoHelper.GetInstance().Account.CurUserAccountInfo[i].Accname.ToString());
                            accountInfos.Add(UserInfoHelper.GetInstance().Account.CurUserAccountInfo[i]);
                        }

                        if (AccNames.Count == 1)
                        {
                            AccNames = null;
                        }

                        Application.Run(new FormMain { userName = strUsername, customName = strCUserName, Accounts = accountInfos, AccNames = AccNames});
                    }
                }
            }
        }

        /// <summary>
        /// Returning false for any error makes the HTTPS request fail instead of going ahead with
        /// that certificate.
        /// </summary>
        private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None;
        }

        /// <summary>
        /// Logs the thrown object only when it is an Exception; other objects are ignored, and the
        /// catch logs any error raised while handling.
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                Exception exception = e.ExceptionObject as Exception;
                if (exception != null)
                {
                    CLLog.Error(exception.Message, exception);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Logs exceptions from the Windows Forms UI thread; with this handler set, they are logged
        /// instead of showing the default error dialog.
        /// </summary>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            try
            {
                Exception exception = e.Exception;
                if (exception != null)
                {
                    CLLog.Error(exception.Message, exception);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
    }
}
