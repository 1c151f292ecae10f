/*
 * Lets the user choose how tracking parameters are built and stores that choice in the current
 * user's SEM settings. The constructor keeps a list of column names. On Load, getDateSource fills
 * five combo boxes with that list and restores the combo text, nine check states and two custom
 * strings from the settings. The two radio buttons switch between a page of AnG/GA options and a
 * page of PC and mobile custom strings. On confirm, btnsave_ControlSelected validates the active
 * mode, writes every field back in the order the load reads it, saves the config and closes.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using NorraTor.Common;
using NorraTor.Controls;
using NorraTor.DataViewer.DataViewer.BatchOperate;

namespace NorraTor.DataViewer.BatchOperate
{
    public partial class FrmKWManagerSet : FrmBase
    {
        /// <summary>
        /// Names offered in every combo. It must be non-null by Load, since getDateSource reads its
        /// Length.
        /// </summary>
        private string[] format = null;//横向数据格式
        public FrmKWManagerSet(string[] format)
        {
            InitializeComponent();
            this.format = format;
        }

        private void FrmKWManagerSet_Load(object sender, EventArgs e)
        {
            getDateSource();
        }

        /// <summary>
        /// 获取数据源相关设置
        /// </summary>
        private void getDateSource()
        {
            //来源
            cmbsource.Properties.Items.Clear();
            // Each combo gets one item per format entry, with the entry as both value and caption.
            // The other four combos repeat this.
            for (int i = 0; i < format.Length; i++)
            {
                cmbsource.Properties.Items.Add(new ImageComboBoxItem(format[i], format[i]));
            }
            // A saved value is restored through Text. When nothing is saved, the first item is
            // selected.
            if (!string.IsNullOrEmpty(UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Source))
            {
                cmbsource.Text = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Source;
            }
            else
            {
                cmbsource.SelectedIndex = 0;
            }

            //渠道
            cmbmedium.Properties.Items.Clear();
            for (int i = 0; i < format.Length; i++)
            {
                cmbmedium.Properties.Items.Add(new ImageComboBoxItem(format[i], format[i]));
            }
            if (!string.IsNullOrEmpty(UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Medium))
            {
                cmbmedium.Text = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Medium;
            }
            else
            {
                cmbmedium.SelectedIndex = 0;
            }

            //关键词
            cmbword.Properties.Items.Clear();
            for (int i = 0; i < format.Length; i++)
            {
                cmbword.Properties.Items.Add(new ImageComboBoxItem(format[i], format[i]));
            }
            if (!string.IsNullOrEmpty(UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Term))
            {
                cmbword.Text = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Term;
            }
            else
            {
                cmbword.SelectedIndex = 0;
            }

            //创意
            cmbcontent.Properties.Items.Clear();
            for (int i = 0; i < format.Length; i++)
            {
                cmbcontent.Properties.Items.Add(new ImageComboBoxItem(format[i], format[i]));
            }
            if (!string.IsNullOrEmpty(UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Content))
            {
                cmbcontent.Text = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Content;
            }
            else
            {
                cmbcontent.SelectedIndex = 0;
            }

            //名称
            cmbname.Properties.Items.Clear();
            for (int i = 0; i < format.Length; i++)
            {
                cmbname.Properties.Items.Add(new ImageComboBoxItem(format[i], format[i]));
            }
            if (!string.IsNullOrEmpty(UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Campaign))
            {
                cmbname.Text = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Campaign;
            }
            else
            {
                cmbname.SelectedIndex = 0;
            }
            // IsChecked is a comma list of booleans whose positions must match the string built in
            // btnsave_ControlSelected: AnG, GA, source, medium, term, content, campaign, custom
            // mode, space conversion.
            if (!string.IsNullOrEmpty(UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.IsChecked))
            {
                string[] array = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.IsChecked.Split(',');
                // An eight-entry value lacks the last flag, so it is copied into a nine-slot array
                // and the space-conversion flag defaults to "false". A nine-entry value is parsed
                // as it is.
                if (array.Length == 8)
                {
                    array = new string[9];
                    for (int i = 0; i < UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.IsChecked.Split(',').Length; i++)
                    {
                        array[i] = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.IsChecked.Split(',')[i];
                    }
                    array[8] = "false";
                }
                // Boolean.Parse ignores case, so it reads the "True"/"False" that bool.ToString
                // writes.
                chkAnG.Checked = Boolean.Parse(array[0]);
                // Giving chkGA a new value fires chkGA_CheckedChanged, so a saved true enables
                // pnlDatasource here.
                chkGA.Checked = Boolean.Parse(array[1]);
                chksource.Checked = Boolean.Parse(array[2]);
                chkmedium.Checked = Boolean.Parse(array[3]);
                chkterm.Checked = Boolean.Parse(array[4]);
                chkcontent.Checked = Boolean.Parse(array[5]);
                chkcampaign.Checked = Boolean.Parse(array[6]);
                // Both radios sit in the form itself, so checking radioDefine unchecks
                // radioGAAndAnG and, through chk_CheckedChanged, shows pageDefine. A false value
                // leaves the designer's default AnG/GA mode in place.
                radioDefine.Checked = Boolean.Parse(array[7]);
                chkisconvert.Checked = Boolean.Parse(array[8]);
            }
            if (!string.IsNullOrEmpty(UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Define_pc))
            {
                txtdefine_pc.Text = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Define_pc;
            }
            if (!string.IsNullOrEmpty(UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Define_mobile))
            {
                txt_define_mobile.Text = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Define_mobile;
            }
        }

        private void btnsave_ControlSelected(object sender)
        {
            // Only the selected mode is validated, but the fields of the other mode are still
            // saved below.
            if (radioGAAndAnG.Checked)
            {
                if (!chkAnG.Checked && !chkGA.Checked)
                {
                    InfoBox.Show("请设置跟踪信息！");
                    return;
                }
            }
            else if (radioDefine.Checked)
            {
                // Custom mode needs both the PC and the mobile string, each non-blank after
                // trimming and with well-formed braces.
                if (txtdefine_pc.Text.Trim().Length == 0||txt_define_mobile.Text.Trim().Length==0)
                {
                    InfoBox.Show("请设置跟踪信息！");
                    return;
                }
                if (!this.reviewTxtDefine(txtdefine_pc.Text.Trim())||!this.reviewTxtDefine(txt_define_mobile.Text.Trim()))
                {
                    InfoBox.Show("自定义字符串格式不正确！");
                    return;
                }
            }

            //保存本地
            UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Source = cmbsource.Text.ToString();
            UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Medium = cmbmedium.Text.ToString();
            UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Term = cmbword.Text.ToString();
            UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Content = cmbcontent.Text.ToString();
            UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Campaign = cmbname.Text.ToString();
            // Nine flags in the order getDateSource parses them, for example
            // "True,False,False,False,False,False,False,False,True".
            string ischecked = chkAnG.Checked.ToString() + "," + chkGA.Checked.ToString() + "," + chksource.Checked.ToString() + "," + chkmedium.Checked.ToString() + "," + chkterm.Checked.ToString() + "," + chkcontent.Checked.ToString() + "," + chkcampaign.Checked.ToString() + "," + radioDefine.Checked.ToString() + "," + chkisconvert.Checked.ToString();
            UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.IsChecked = ischecked;
            // The custom strings are stored untrimmed, although validation checked the trimmed
            // text.
            UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Define_pc = txtdefine_pc.Text;
            UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Define_mobile = txt_define_mobile.Text;
            // The fields above change only the in-memory settings, and SaveConfig persists them
            // before the form closes.
            UserInfoHelper.GetInstance().Custom.UserConfig.SaveConfig();
            this.Close();
        }


        /// <summary>
        /// 校验自定义
        /// </summary>
        /// <param name="urlFormat"></param>
        /// <returns></returns>
        private bool reviewTxtDefine(string urlFormat)
        {
            // Returns true when every { is matched by a } before the next {, so the braces form
            // non-nested pairs. Text without braces passes.
            if (string.IsNullOrEmpty(urlFormat))
            {
                return false;
            }

            string str = urlFormat;

            // Each pass checks the first pair and drops everything up to its }. For "a{x}b{y}":
            // first=1, last=3 and the next { is at 5, past 3, so "b{y}" is kept. Then first=1,
            // last=3 with no further {, so "" is kept, the loop ends and the result is true.
            while (str.Length > 0)
            {
                int firstIndex = str.IndexOf("{");
                int lastIndex = str.IndexOf("}");

                if (firstIndex == -1 && lastIndex == -1)
                {
                    break;
                }

                // With no { present (firstIndex -1), this searches from 0 and also returns -1,
                // leaving the decision to the checks below.
                int nextFirstIndex = str.IndexOf("{", firstIndex + 1);

                // A nested opening fails: "{a{b}}" gives first=0 and a next { at 2, before last=4,
                // so the result is false.
                if (nextFirstIndex != -1 && nextFirstIndex < lastIndex)
                {
                    return false;
                }
                else if (firstIndex == -1 || lastIndex == -1 || firstIndex > lastIndex)
                {
                    // Reached for a lone { or }, or for a } before any {. For "}{", first=1 is
                    // greater than last=0.
                    return false;
                }
                str = str.Substring(lastIndex + 1);
            }
            return true;

        }

        /// <summary>
        /// Closes without writing anything to the settings.
        /// </summary>
        private void btncancel_ControlSelected(object sender)
        {
            this.Close();
        }
        /// <summary>
        /// 切换追踪方式对应的页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chk_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share this handler, and it also runs for the one being unchecked.
            // Whichever radio is checked at that moment picks the page. The tab header is hidden,
            // so this is the only way the pages switch.
            if (radioGAAndAnG.Checked)
            {
                tabControl.SelectedTabPage = pageGAAndAnG;
            }
            if (radioDefine.Checked)
            {
                tabControl.SelectedTabPage = pageDefine;
            }
        }

        /// <summary>
        /// The source-to-campaign pickers and the space-conversion box are editable only while GA
        /// tracking is checked. The designer starts the panel disabled with GA unchecked.
        /// </summary>
        private void chkGA_CheckedChanged(object sender, EventArgs e)
        {
            if (chkGA.Checked)
            {
                pnlDatasource.Enabled = true;
            }
            else
            {
                pnlDatasource.Enabled = false;
            }
        }

        private void llblDetail_Click(object sender, EventArgs e)
        {
            // Shown modally, so this form waits until the help window closes.
            FrmTrackingSettingsHelp frmSettingsHelp = new FrmTrackingSettingsHelp();
            frmSettingsHelp.ShowDialog();
        }



        //彩蛋
        private void mystery_MouseDown(object sender, MouseEventArgs e)
        {
            // Holding the right button on the panel starts awesomeTimer, whose interval the
            // designer sets to 7000 ms. Releasing the button before it ticks stops it.
            if (e.Button == MouseButtons.Right)
            {
                awesomeTimer.Start();
            }
        }

        private void awesomeTimer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first so one hold opens one window instead of one per interval.
            awesomeTimer.Stop();
            MysteryFrm appFrm = new MysteryFrm();
            appFrm.Show();
        }

        private void mystery_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Stopping here means the next right-button hold counts the full interval again.
                awesomeTimer.Stop();
            }
        }

    }
}
