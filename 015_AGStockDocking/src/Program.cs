using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using NorraTor.Common;
using NorraTor.DataController;
using NorraTor.DataController.AccData;
using NorraTor.Entity;
using NorraTor.Function;
using NorraTor.Interface;
using NorraTor.Login;
// NorraTor.Common has a Function class too; the sign-in calls are NorraTor.Login's.
using Function = NorraTor.Login.Function;

namespace AGStockDocking
{
    /// <summary>
    /// Starts AGStockDocking.exe. The client's 更多工具 page writes stockdocking.ld beside the
    /// programs (GB2312: user, password, customer id, customer name) and starts this program,
    /// which signs in from it as WordGroup does from wordgroup.ld; without the file it signs in
    /// through FrmLogin. The signed-in user's accounts go into the account tree, and FrmMain
    /// shows them.
    /// </summary>
    public static class Program
    {
        public const string HandOffFile = "stockdocking.ld";

        [STAThread]
        static void Main()
        {
            log4net.Config.XmlConfigurator.Configure();
            CLLog.InitLog();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (!SignIn(Path.Combine(Application.StartupPath, HandOffFile)))
            {
                return;
            }

            LoadAccounts();
            Application.Run(new FrmMain());
        }

        /// <summary>
        /// Signs in from the hand-off file, which is deleted once read, or through FrmLogin when
        /// there is none. A missing, non-numeric or -1 customer id ends the start with no message
        /// and leaves the file; a refused sign-in shows "登录失败！".
        /// </summary>
        public static bool SignIn(string handOffPath)
        {
            if (!File.Exists(handOffPath))
            {
                using (FrmLogin form = new FrmLogin())
                {
                    return form.ShowDialog() == DialogResult.OK;
                }
            }

            string strUsername, strpassword, strCID, strCUserName;
            using (StreamReader sr = new StreamReader(handOffPath, Encoding.GetEncoding("GB2312")))
            {
                strUsername = sr.ReadLine();
                strpassword = sr.ReadLine();
                strCID = sr.ReadLine();
                strCUserName = sr.ReadLine();
            }

            int cId;
            if (!int.TryParse(strCID, out cId) || -1 == cId)
            {
                return false;
            }

            File.Delete(handOffPath);

            if (!Function.ValidUser(strUsername, strpassword))
            {
                MessageBox.Show("登录失败！");
                return false;
            }

            UserInfoHelper.GetInstance().Account.UserCID = cId;
            UserInfoHelper.GetInstance().Account.UserName = strCUserName;
            Function.InitAppInfo();
            Function.InitDirectory();
            Function.InitDBConfig();
            Function.UpdateUserInfo(strUsername);
            Function.InitData();
            return true;
        }

        /// <summary>
        /// Puts the signed-in user's accounts of the stock docking's media (EnumIswse.wse) into
        /// AccTreeData, as the client's account tree holds them; AccountTree then shows those whose
        /// structure is in the local cache.
        /// </summary>
        public static void LoadAccounts()
        {
            int mediaId = (int)EnumIswse.wse;
            List<TalneVan> accounts = UserInfoHelper.GetInstance().Account.CurUserAccountInfo ?? new List<TalneVan>();
            if (!AccTreeData.AccountTreeData.ContainsKey(mediaId))
            {
                AccTreeData.AccountTreeData.Add(mediaId, new Dictionary<string, IAccountTreeData>());
            }

            foreach (TalneVan account in accounts)
            {
                if (account.MediaId != mediaId)
                {
                    continue;
                }

                IAccountTreeData accData = AccDataFactory.GetInstance().CreateAccountTreeData(mediaId, false);
                accData.AccName = account.Accname;
                accData.SE = mediaId;
                AccTreeData.AddAccNameToDic(mediaId, account.Accname);
                AccTreeData.AddAccTreeToDic(mediaId, account.Accname, accData);
            }
        }
    }
}
