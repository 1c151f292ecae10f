/*
 * Lets the user choose which accounts to download and which of the two sources to use. On load it
 * fills the checkable account list with a filtered set of the current user's accounts and checks
 * them all. Confirming stores the checked accounts in Accountinfo, deletes each chosen account's
 * model file under the data path's GroupModel folder, and sets DialogResult to OK. Callers read
 * Accountinfo, AG and Media after the dialog returns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NorraTor.Entity;
using NorraTor.Common;



namespace NorraTor.DataViewer.AccountTree
{
    public partial class FrmInfo : FrmBase
    {
        /// <summary>
        /// Stays null until OK succeeds; it then holds the list returned by the control's
        /// CheckedItems.
        /// </summary>
        private List<TalneVan> accountInfo = null;

        public FrmInfo()
        {
            InitializeComponent();
        }

        public bool AG
        {
            get { return radioAG.Checked; }
        }

        /// <summary>
        /// The designer checks this radio button by default, so Media is true unless the user picks
        /// AG.
        /// </summary>
        public bool Media
        {
            get { return radiomedia.Checked; }
        }

        public List<TalneVan> Accountinfo
        {
            get
            {
                return accountInfo;
            }
            set
            {
                accountInfo = value;
            }
        }
        private void FrmInfo_Load(object sender, EventArgs e)
        {   
            // getAccInfo builds a fresh list on each load, so reopening the form reflects the
            // current account state.
            checkAccountList.DataSource = getAccInfo();
            checkAccountList.CheckAll();
        }

        private void btnOK_ControlSelected(object sender)
        {
            List<TalneVan> lstAccountInfo= checkAccountList.CheckedItems;
            // A null or empty selection keeps the dialog open, deletes no files and leaves
            // Accountinfo unchanged.
            if (lstAccountInfo == null || lstAccountInfo.Count <= 0)
            {
                InfoBox.Show("至少选择一个账户！");
                return;
            }
            Accountinfo = lstAccountInfo;
            // Files are only deleted when the GroupModel folder exists; for account "abc" the path
            // is DataPath\GroupModel\abc_model.txt.
            if (System.IO.Directory.Exists(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\GroupModel"))
            {
                for (int m = 0; m < lstAccountInfo.Count; m++)
                {
                    string allpath = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\GroupModel\\" + lstAccountInfo[m].Accname + "_model.txt";

                    if (System.IO.File.Exists(allpath))
                    {
                        System.IO.File.Delete(allpath);
                    }
                }
            }

            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_ControlSelected(object sender)
        {
            // Closes without setting DialogResult, so a modal caller does not see OK.
            this.Close();
        }
        /// <summary>
        /// 获取用户具有权限的账户
        /// </summary>
        private List<TalneVan> getAccInfo()
        {
            List<TalneVan> lstAccountInfo = new List<TalneVan>();
            foreach (TalneVan info in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
            {
                // Filters run in order: paused accounts first, then accounts whose SE is not one
                // of the four listed media, then specific MediaId and ChannelId pairs; for
                // example, a Sogou account with ChannelId 19 is left out.
                if (info.IsPaused)
                {
                    continue;
                }
                if (!(info.SE == (int)MediaType.Baidu || info.SE == (int)MediaType.Google || info.SE == (int)MediaType.Sogou || info.SE == (int)MediaType.Qihoo))
                {
                    continue;
                }
                if (info.MediaId == (int)MediaType.Baidu && info.ChannelId == 47)
                {
                    continue;
                }
                if (info.MediaId == (int)MediaType.Sogou && info.ChannelId == 19)
                {
                    continue;
                }
                if (info.MediaId == (int)MediaType.Shenma && info.ChannelId == 80)
                {
                    continue;
                }
                lstAccountInfo.Add(info);             
            }
            return lstAccountInfo;
        }
    }
}
