/*
 * Lets the user choose tags for a search-engine account, either "no tags" or a custom set picked
 * from checkboxes. The account's tags are fetched through AGAPICache and laid out as checkboxes in
 * pnlTabs, each box's Name holding the tag id and its Text the tag name. When opened with "all",
 * the account combo lists eligible accounts, and changing the selection rebuilds the boxes;
 * otherwise the combo is hidden and cname alone is used. On confirm, SelectedTabs is set from the
 * radio choice and the checked boxes, and DialogResult becomes OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NorraTor.DataController;
using NorraTor.Common;
using DevExpress.XtraEditors;

namespace NorraTor.DataViewer.DataViewer.BatchOperate
{
    public partial class FrmTabsSettings : FrmBase
    {
        string _curBaiduItem = "plan";

        private string curAccname = string.Empty;

        /// <summary>
        /// Backing field for SelectedTabs, written by btn_confirm_Click: null in "no tags" mode,
        /// otherwise the checked tags, which may be an empty list.
        /// </summary>
        private List<SEAPICommons.common.SETabs> fc;
        public List<SEAPICommons.common.SETabs> SelectedTabs
        {
            get { return fc; }
            set { fc = value; }
        }

        /// <summary>
        /// cname is an account name, or "all" to let the user pick one from the combo.
        /// </summary>
        public FrmTabsSettings(string cname)
        {
            InitializeComponent();

            curAccname = cname;
            if (cname == "all")
            {
                // Fills the combo with accounts whose SE equals 1 and selects one; selecting
                // raises cmbAccount_SelectedIndexChanged, which also builds the tag boxes.
                setcmbAccountItem(1);

                curAccname = cmbAccount.Text;
            }
            else
            {
                cmbAccount.Text = cname;
                curAccname = cname;
                // With a fixed account the combo and its label are hidden, so tags come only from
                // cname.
                cmbAccount.Visible = false;
                this.lblAccount.Visible = false;
            }

            this.CreateCheckBox(curAccname);

            // The handler is attached before SelectedIndex is set to 1, so the change from the
            // designer's EditValue 0 runs it, enabling and showing the tag panel.
            this.radioGroup1.SelectedIndexChanged += new EventHandler(radioGroup1_SelectedIndexChanged);
            this.radioGroup1.SelectedIndex = 1;
        }
        private void FrmTabsSettings_Load(object sender, EventArgs e)
        {
            try
            {
                string accname = string.Empty;
                if (curAccname == "all")
                {
                    setcmbAccountItem(1);

                    accname = cmbAccount.Text;
                }
                else
                {
                    accname = curAccname;
                }

            }
            catch (Exception ex)
            {
                NorraTor.Function.CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 创建商品标签
        /// </summary>
        private void CreateCheckBox(string accname)
        {
            string secookie = string.Empty;
            // The account name is trimmed before the API lookup.
            NorraTor.RENTETIX.AGAPI api = NorraTor.RENTETIX.AGAPICache.GetAPIPro(1, accname.Trim(), ref secookie);
            int accId = NorraTor.RENTETIX.AGAPICache.GetAccID(1, accname);
            var list = api.GetAccountTabs(11); 
            // The fetched tags are copied into a new list and laid out five per row in pnlTabs.
            List<SEAPICommons.common.SETabs> cityList = new List<SEAPICommons.common.SETabs>(list);
            ChecckBoxTabs(pnlTabs, 5, cityList);
        }

        private void radioGroup1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both branches uncheck every box, so switching mode always discards earlier choices;
            // index 0 also disables and hides the panel.
            if (this.radioGroup1.SelectedIndex == 0)
            {
                this.pnlTabsSetting.Enabled = false; ;

                foreach (Control item in pnlTabs.Controls)
                {

                    if (item is CheckBox)
                    {
                        ((CheckBox)item).Checked = false;
                    }
                }
                this.pnlTabsSetting.Visible = false; 
            }
            else if (this.radioGroup1.SelectedIndex == 1)
            {
                this.pnlTabsSetting.Enabled = true;

                foreach (Control item in pnlTabs.Controls)
                {

                    if (item is CheckBox)
                    {
                        ((CheckBox)item).Checked = false;
                    }
                }
                this.pnlTabsSetting.Visible = true; ;
            }
        }

        /// <summary>
        /// Reads the combo text before setcmbAccount clears the items. Both branches end with the
        /// first item selected; the else branch chooses -1 instead when the filtered list is empty.
        /// </summary>
        private void setcmbAccountItem(int mediumValue)
        {
            string accname = cmbAccount.Text;
            setcmbAccount(mediumValue);
            if (!string.IsNullOrEmpty(accname))
            {
                cmbAccount.SelectedIndex = 0;
            }
            else
            {
                // Set to 1 when the earlier text names, case-insensitively, an account of the
                // requested medium.
                int hasMediumFlag = 0;
                if (UserInfoHelper.GetInstance().Account.CurUserAccountInfo != null)
                foreach (Entity.TalneVan info in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
                {
                    if (info.Accname.Equals(accname, StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (info.SE == mediumValue)
                        {
                            hasMediumFlag = 1;
                        }
                    }
                }
                if (hasMediumFlag == 1)
                {
                    cmbAccount.SelectedIndex = 0;
                }
                else
                {
                    cmbAccount.SelectedIndex = cmbAccount.Properties.Items.Count == 0 ? -1 : 0;
                }
            }
            this.getMediumAndText();
        }

        private void getMediumAndText()
        {
           
            // Image index of the selected item, or -1 when nothing is selected.
            int se = (cmbAccount.SelectedItem == null) ? -1 : (cmbAccount.SelectedItem as DevExpress.XtraEditors.Controls.ImageComboBoxItem).ImageIndex;

        }
        /// <summary>
        /// 获取媒体ID
        /// </summary>
        /// <param name="imgIndex"></param>
        /// <returns></returns>
        private int GetMediaId(int imgIndex)
        {
            // Maps image-list indices 1 to 5 to MediaType values; index 0 (the placeholder image)
            // and any other value give -1. GetMediaIndex is the reverse mapping.
            int mediaId = -1;
            switch (imgIndex)
            {
                case 1:
                    mediaId = (int)MediaType.Baidu;
                    break;
                case 2:
                    mediaId = (int)MediaType.Google;
                    break;
                case 3:
                    mediaId = (int)MediaType.Sogou;
                    break;
                case 4:
                    mediaId = (int)MediaType.Qihoo;
                    break;
                case 5://神马
                    mediaId = (int)MediaType.Shenma;
                    break;
                default:
                    break;
            }
            return mediaId;
        }
        //获取图片索引
        private int GetMediaIndex(int mid)
        {
            // Reverse of GetMediaId: MediaType value to image index, -1 when the media is not
            // listed.
            int index = -1;
            switch (mid)
            {
                case (int)MediaType.Baidu:
                    index = 1;
                    break;
                case (int)MediaType.Google:
                    index = 2;
                    break;
                case (int)MediaType.Sogou:
                    index = 3;
                    break;
                case (int)MediaType.Qihoo:
                    index = 4;
                    break;
                case (int)MediaType.Shenma:
                    index = 5;
                    break;
                default:
                    break;
            }
            return index;
        }
        /// <param name="mediumValue">0代表所有媒体</param>
        private void setcmbAccount(int mediumValue)
        {
            // Clearing the items and assigning a blank item resets the selection before
            // repopulating.
            this.cmbAccount.Properties.Items.Clear();
            this.cmbAccount.SelectedItem = new DevExpress.XtraEditors.Controls.ImageComboBoxItem();

            // With no account info the combo stays empty and no selection is made.
            if (UserInfoHelper.GetInstance().Account.CurUserAccountInfo == null) return;
            foreach (Entity.TalneVan info in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
            {
                // Skips paused accounts, local accounts when those are not allowed, non-SE
                // accounts, media missing from AGAPICache.MediaList, and the channel cases below.
                if (info.IsPaused)//账户暂停
                {
                    continue;
                }
                if (!UserInfoHelper.GetInstance().Account.UseLocalAccount && info.IsLocalAccount) //是否可以使用本地账户
                {
                    continue;
                }
                if (!info.IsSEAccount)
                {
                    continue;
                }
                if (!NorraTor.RENTETIX.AGAPICache.MediaList.Contains(info.SE))
                {
                    continue;
                }//如果不包含该媒体，则continue
                if (info.MediaId == (int)MediaType.Baidu && info.ChannelId == 47)
                {
                    continue;//百度P4P账户通信暂不可用
                }
                if (info.MediaId == (int)MediaType.Sogou && info.ChannelId == 19)
                {
                    continue;//搜狗P4P账户通信暂不可用
                }
                if (info.MediaId == (int)MediaType.Shenma && info.ChannelId == 80)
                {
                    continue;//神马P4P账户通信暂不可用
                }
                // The value shows SE and name joined by an underscore, e.g. SE 1 and account "abc"
                // give "1_abc"; the image comes from GetMediaIndex.
                string combdisplayText = string.Format("{0}_{1}", info.SE, info.Accname);
                // mediumValue 0 adds every account that passed the filters; any other value adds
                // only accounts with that SE.
                if (mediumValue != 0)
                {
                    if (info.SE == mediumValue)//有该媒体的账户
                    {
                        cmbAccount.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(info.Accname, combdisplayText, GetMediaIndex(info.SE)));
                    }
                }
                else
                {
                    cmbAccount.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(info.Accname, combdisplayText, GetMediaIndex(info.SE)));
                }
            }
            // Selecting the first item raises cmbAccount_SelectedIndexChanged, which rebuilds the
            // tag boxes.
            cmbAccount.SelectedIndex = 0;
        }


        /// <summary>
        /// Lays out one auto-sized checkbox per tag in rows of columnCnt, taking tags from the end
        /// of the list backwards; each row's left offset grows by the width of the previous box.
        /// </summary>
        public void ChecckBoxTabs(Control col, int columnCnt, List<SEAPICommons.common.SETabs> list)
        {
            col.Controls.Clear();
            try
            {
                int mod, lefMod;
                // mod is the number of full rows and lefMod the tags left over; e.g. 12 tags in 5
                // columns give 2 full rows and 2 in a last row. An empty list adds no boxes and
                // leaves col cleared.
                mod = Math.DivRem(list.Count, columnCnt, out lefMod);
                // s counts down from the last index, so boxes appear in reverse list order; in the
                // 12-tag example the full rows hold items 11 to 2 and the last row items 1 and 0.
                int s = list.Count - 1;
                for (int i = 0; i < mod; i++)
                {
                    int left = 0;
                    for (int j = 0; j < columnCnt; j++)
                    {
                        CheckBox ck = new CheckBox();
                        ck.Name = list[s].TabId.ToString();
                        ck.Text = list[s].TabName.ToString();
                        ck.Padding = new Padding(0, 0, 2, 0);
                        ck.AutoSize = true;
                        // Full rows are stacked from 10 pixels down, one box height apart.
                        ck.Top = i * ck.Height + 10;
                        ck.Left = left;
                        left = left + ck.Width;
                        s--;
                        col.Controls.Add(ck);
                    }
                }
                if (lefMod > 0)
                {
                    int left = 0;
                    for (int j = 0; j < lefMod; j++)
                    {
                        CheckBox ck = new CheckBox();
                        ck.Name = list[s].TabId.ToString();
                        ck.Text = list[s].TabName.ToString();
                        ck.Padding = new Padding(0, 0, 2, 0);
                        ck.AutoSize = true;
                        // The leftover row is placed at (mod + 1) box heights minus 10.
                        ck.Top = ((mod + 1) * ck.Height) - 10;
                        ck.Left = left;
                        left = left + ck.Width;
                        s--;
                        col.Controls.Add(ck);

                    }
                }
            
            }
            catch (Exception ex)
            {
                // Errors are logged, and boxes added before the failure stay in col.
                NorraTor.Function.CLLog.Error(ex.Message, ex);
            }
        }
        //批量设置
        private void btn_OK_Click(object sender)
        {
            double planBudget_baidu = 0;
            Common.Config.DefaultSettings.planBudget_baidu = planBudget_baidu;
  
            double PriceRatio_360 = 0;
            // A ratio outside 20 to 990 shows a message and returns before this and the later
            // settings are written.
            if (PriceRatio_360 < 20 || 990 < PriceRatio_360)
            {
                InfoBox.Show("360移动出价比例不在可设置的范围之内！");
                return;
            }

            Common.Config.DefaultSettings.PriceRatio_360 =PriceRatio_360;

            double PriceRatio_sogou = 0;
             double PriceRatio_sogou2 = 0;//搜索无线
             double PriceRatio_sm = 0;//神马搜索

            Common.Config.DefaultSettings.planBudget_sogou = PriceRatio_sogou;//搜狗出价比例
            Common.Config.DefaultSettings.unitMaxPrice_sogou = PriceRatio_sogou2;//搜索无线出价比例
            Common.Config.DefaultSettings.PriceRatio_sogou = PriceRatio_sm;//神马搜索出价比例

            Common.Config.DefaultSettings.adPlatForm_sm = GetSmDefaultAdPlatForm();

            this.Close();
        }
        private int GetSmDefaultAdPlatForm()
        {
            // Fixed value 4, marked as pc plus mobile.
            int result = 4;//pc+移动

            return result;
        }

        /// <summary>
        /// Checks every box in pnlTabs; linkLabel1_LinkClicked below unchecks them all.
        /// </summary>
        private void linkAllCheck_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

            foreach (Control item in pnlTabs.Controls)
            {

                if (item is CheckBox)
                {
                    ((CheckBox)item).Checked = true;
                }
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            foreach (Control item in pnlTabs.Controls)
            {

                if (item is CheckBox)
                {
                    ((CheckBox)item).Checked = false;
                }
            }
        }
        /// <summary>
        /// Rebuilds SETabs from each checked box, parsing the id from Name and taking the name from
        /// Text. A parse failure is logged, and the tags collected so far are returned.
        /// </summary>
        private List<SEAPICommons.common.SETabs> GetTabsNameList()
        {
            List<SEAPICommons.common.SETabs> list = new List<SEAPICommons.common.SETabs>();
            try
            {
                SEAPICommons.common.SETabs info;
                foreach (Control item in pnlTabs.Controls)
                {
                    if (item is CheckBox)
                    {
                        if (((CheckBox)item).Checked)
                        {
                            info = new SEAPICommons.common.SETabs();
                            info.TabId=int.Parse(item.Name);
                            info.TabName = item.Text;
                            list.Add(info);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                NorraTor.Function.CLLog.Error(ex.Message, ex);
            }
            return list;
        }
        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btn_confirm_Click(object sender, EventArgs e)
        {
            // "No tags" gives null and "custom" gives the checked list; setting DialogResult
            // closes the form when it is shown modally.
            if (this.radioGroup1.SelectedIndex == 0)
            {
                this.SelectedTabs = null;
            }
            if (this.radioGroup1.SelectedIndex == 1)
            {
                this.SelectedTabs = this.GetTabsNameList();
            }
            this.DialogResult = DialogResult.OK;
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Rebuilds the boxes for the newly selected account from the combo text.
        /// </summary>
        private void cmbAccount_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.pnlTabs.Controls.Clear();
            CreateCheckBox(cmbAccount.Text);

        }

    }    
}
