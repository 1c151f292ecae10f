/*
 * Edits the process-wide default values for new search-engine promotion plans and units across
 * four platforms, reading from and writing to the static DefaultSettings store. On Load the form
 * copies each stored value into its text boxes, radio buttons and combo boxes, then wires the OK
 * and Cancel buttons. OK parses and range-checks each platform in a fixed order: Baidu, 360,
 * Sogou, then ShenMa. It writes a platform's values as soon as that platform's checks pass, and
 * closes the form only when all four pass. Cancel closes without writing anything.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorraTor.Common.Config;
using NorraTor.Common;

namespace NorraTor.DataViewer.DataViewer.BatchOperate
{
    /// <summary>
    /// A dialog derived from FrmBase that keeps no state beyond its controls; every value it edits
    /// lives in DefaultSettings.
    /// </summary>
    public class FrmDefaultSettings : FrmBase
    {
        private TabControl mainTabControl;
        private TabPage baiduTabPage;
        private TabPage qihooTabPage;
        private TabPage sogouTabPage;
        private Controls.ImgButton comformButton;
        private Controls.ImgButton cancelButton;
        private GroupBox groupUnit;
        private Label label3;
        private TextBox textBox_baidu_untiMaxPrice;
        private GroupBox groupPlan;
        private Label label2;
        private TextBox textBox_baidu_planBudget;
        private Label label1;
        private Label baiduBudgetTipLabel;
        private GroupBox groupBox1;
        private Label label13;
        private Label label6;
        private TextBox textBox_qihoo_untiMaxPrice;
        private GroupBox groupBox2;
        private Label label7;
        private Label label8;
        private Label label9;
        private TextBox textBox_qihoo_planBudget;
        private TextBox txt_qihoo_ratio;
        private Label label10;
        private Label label12;
        private RadioButton qihoo_rdbUsing;
        private RadioButton qihoo_rdbPause;
        private GroupBox groupBox3;
        private Label label14;
        private TextBox textBox_sogou_untiMaxPrice;
        private GroupBox groupBox4;
        private Label label15;
        private Label label16;
        private Label label17;
        private TextBox textBox_sogou_planBudget;
        private TextBox txt_sogou_ratio;
        private Label label18;
        private Label label19;
        private RadioButton sogou_rdbUsing;
        private RadioButton sogou_rdbPause;
        private Panel panel1;
        /// <summary>
        /// Baidu plan-status pair. It sits in panel1, apart from the unit-status pair in panel3, so
        /// the two radio groups toggle independently.
        /// </summary>
        private RadioButton baidu_rdbUsing;
        private RadioButton baidu_rdbPause;
        private Panel panel3;
        private RadioButton baidu_unit_unpause;
        private RadioButton baidu_unit_pause;
        private Label label4;
        private GroupBox groupBox5;
        private Label label11;
        private TextBox textBox_sm_untiMaxPrice;
        private GroupBox groupBox6;
        private Label label21;
        private Label label22;
        private TextBox textBox_sm_planBudget;
        private Label label24;
        private RadioButton sm_rdbUnPause;
        private RadioButton sm_rdbPause;
        /// <summary>
        /// The three ShenMa platform radios share groupBox5, so checking one clears the others.
        /// Load and GetSmDefaultAdPlatForm map them to and from Const.SMADPlatform.
        /// </summary>
        private RadioButton rdb_sm_other;
        private Label label20;
        private RadioButton rdb_sm_android;
        private RadioButton rdb_sm_ios;
        private Label label25;
        private Label label23;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmb_adType;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmb_marketingTargetId;
        /// <summary>
        /// Stays null unless designer code adds components to it; Dispose checks for null before
        /// disposing it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FrmDefaultSettings()
        {
            InitializeComponent();
        }

        private void FrmDefaultSettings_Load(object sender, EventArgs e)
        {
            this.textBox_baidu_planBudget.Text = DefaultSettings.planBudget_baidu.ToString();
            this.textBox_baidu_untiMaxPrice.Text = DefaultSettings.GetDefaultMaxPrice(Const.AdPlatForm.Baidu).ToString();
            // Stored pause flags are shown inverted through the enable radio. Checking it clears
            // the paired pause radio in the same panel, so the designer default of paused is
            // overridden only when the stored flag is false.
            this.baidu_rdbUsing.Checked = !DefaultSettings.planPause_baidu;
            this.baidu_unit_unpause.Checked = !DefaultSettings.unitPause_baidu;

            // The combo items carry the values 0, 1, 2, 4 and 5 for marketing target and 0, 14 and
            // 6 for ad type; the stored integer is matched against these.
            this.cmb_marketingTargetId.EditValue = DefaultSettings.marketingTargetId;
            this.cmb_adType.EditValue = DefaultSettings.adType;



            this.textBox_qihoo_planBudget.Text = DefaultSettings.planBudget_360.ToString();
            this.textBox_qihoo_untiMaxPrice.Text = DefaultSettings.GetDefaultMaxPrice(Const.AdPlatForm.Qihoo).ToString();
            this.txt_qihoo_ratio.Text = DefaultSettings.GetDefaultRatio(Const.AdPlatForm.Qihoo).ToString();
            this.qihoo_rdbUsing.Checked = !DefaultSettings.planPause_360;

            this.textBox_sogou_planBudget.Text = DefaultSettings.planBudget_sogou.ToString();
            this.textBox_sogou_untiMaxPrice.Text = DefaultSettings.GetDefaultMaxPrice(Const.AdPlatForm.SoGou).ToString();
            this.txt_sogou_ratio.Text = DefaultSettings.GetDefaultRatio(Const.AdPlatForm.SoGou).ToString();
            this.sogou_rdbUsing.Checked = !DefaultSettings.planPause_sogou;

            // ShenMa reads its budget and pause state through the Get* accessors, but reads its
            // platform choice from the adPlatForm_sm field directly.
            this.textBox_sm_planBudget.Text = DefaultSettings.GetDefaultPlanBudget(Const.AdPlatForm.ShenMa).ToString();
            this.textBox_sm_untiMaxPrice.Text = DefaultSettings.GetDefaultMaxPrice(Const.AdPlatForm.ShenMa).ToString();
            // Setting sm_rdbPause to false leaves the designer-checked sm_rdbUnPause selected.
            this.sm_rdbPause.Checked = DefaultSettings.GetDefaultPause(Const.AdPlatForm.ShenMa);
            int adPlatForm_sm = DefaultSettings.adPlatForm_sm;
            // Any stored value other than IOS or Android, including unknown numbers, selects the
            // Other radio.
            if (adPlatForm_sm == (int)Const.SMADPlatform.IOS)
            {
                this.rdb_sm_ios.Checked = true;
            }
            else if (adPlatForm_sm == (int)Const.SMADPlatform.Android)
            {
                this.rdb_sm_android.Checked = true;
            }
            else
            {
                this.rdb_sm_other.Checked = true;
            }
            // The button handlers are subscribed here rather than in InitializeComponent, so OK
            // and Cancel respond only after the fields have been filled.
            this.comformButton.ControlSelected += new Controls.ControlSelectedEventHandler(btn_OK_Click);
            this.cancelButton.ControlSelected += new Controls.ControlSelectedEventHandler(btn_Cancel_Click);
        }

        private void rdb_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Validates and stores all four platforms in order. Each failed check shows a message box
        /// and returns, leaving the form open with any earlier platforms already written to
        /// DefaultSettings. Parsing uses double.TryParse with the current culture, so the decimal
        /// separator follows system settings.
        /// </summary>
        private void btn_OK_Click(object sender)
        {
            double planBudget_baidu = 0;
            // A plan budget is accepted only if it is 0 or at least 50. For example, 0 and 50
            // pass, while 30, -1 and unparsable text fail.
            if (!double.TryParse(this.textBox_baidu_planBudget.Text, out planBudget_baidu)
                || (planBudget_baidu < 0 || (planBudget_baidu < 50 && planBudget_baidu > 0)))
            {
                InfoBox.Show("百度推广计划预算必须输入等于0或者大于等于50的值！");
                return;
            }
            double untiMaxPrice_baidu = 0;
            // The unit max price must be strictly positive, so 0 fails and 0.01 passes.
            if (!double.TryParse(this.textBox_baidu_untiMaxPrice.Text, out untiMaxPrice_baidu) || untiMaxPrice_baidu <= 0)
            {
                InfoBox.Show("百度推广单元预算必须输入大于0的数字！");
                return;
            }
            DefaultSettings.planBudget_baidu = planBudget_baidu;
            DefaultSettings.untiMaxPrice_baidu = untiMaxPrice_baidu;
            DefaultSettings.planPause_baidu = this.baidu_rdbPause.Checked;
            DefaultSettings.unitPause_baidu = this.baidu_unit_pause.Checked;

            // Convert.ToInt32 returns 0 for a null EditValue, which matches the first item of each
            // combo.
            DefaultSettings.marketingTargetId = Convert.ToInt32(this.cmb_marketingTargetId.EditValue);
            DefaultSettings.adType = Convert.ToInt32(this.cmb_adType.EditValue);

            double planBudget_360 = 0;
            // 360 uses a lower budget floor of 0 or at least 30, so 30 passes and 29.9 fails.
            if (!double.TryParse(this.textBox_qihoo_planBudget.Text, out planBudget_360)
                || (planBudget_360 < 0 || (planBudget_360 < 30 && planBudget_360 > 0)))
            {
                InfoBox.Show("360推广计划预算必须输入等于0或者大于等于30的值！");
                return;
            }
            double untiMaxPrice_360 = 0;
            // Values below 0.3 are rejected, so 0.3 itself passes.
            if (!double.TryParse(this.textBox_qihoo_untiMaxPrice.Text, out untiMaxPrice_360) || untiMaxPrice_360 < 0.3)
            {
                InfoBox.Show("360推广单元预算必须输入大于0.3的数字！");
                return;
            }
            double PriceRatio_360 = 0;
            if (!double.TryParse(this.txt_qihoo_ratio.Text, out PriceRatio_360))
            {
                InfoBox.Show("请输入正确的360移动出价比例！");
                return;
            }
            else
            {

                // The ratio must lie between 20 and 990 inclusive: 20 and 990 pass, while 19 and
                // 991 fail. The four 360 values are written only after this check.
                if ((!double.TryParse(this.txt_qihoo_ratio.Text, out PriceRatio_360))
                      || PriceRatio_360 < 20 || PriceRatio_360 > 990)
                {
                    InfoBox.Show("360移动出价比例不在可设置的范围之内！");
                    return;
                }
                else
                {
                    DefaultSettings.planBudget_360 = planBudget_360;
                    DefaultSettings.unitMaxPrice_360 = untiMaxPrice_360;
                    DefaultSettings.PriceRatio_360 = PriceRatio_360;
                    DefaultSettings.planPause_360 = this.qihoo_rdbPause.Checked;
                }
            }

            double planBudget_sogou = 0;
            if (!double.TryParse(this.textBox_sogou_planBudget.Text, out planBudget_sogou)
                || (planBudget_sogou < 0 || (planBudget_sogou < 50 && planBudget_sogou > 0)))
            {
                InfoBox.Show("搜狗推广计划预算必须输入等于0或者大于等于50的值！");
                return;
            }
            double untiMaxPrice__sogou = 0;
            if (!double.TryParse(this.textBox_sogou_untiMaxPrice.Text, out untiMaxPrice__sogou) || untiMaxPrice__sogou <= 0)
            {
                InfoBox.Show("搜狗推广单元预算必须输入大于0的数字！");
                return;
            }
            double PriceRatio_sogou = 0;
            // The Sogou ratio must be greater than 0 and at most 10. For example, 0.05 and 10
            // pass, while 0 and 10.5 fail.
            if (!double.TryParse(this.txt_sogou_ratio.Text, out PriceRatio_sogou))
            {
                InfoBox.Show("请输入正确的搜狗移动出价比例！");
                return;
            }
            else if (double.TryParse(this.txt_sogou_ratio.Text, out PriceRatio_sogou)
                && (!(PriceRatio_sogou > 0) || !(PriceRatio_sogou <= 10)))
            {
                InfoBox.Show("搜狗移动出价比例不在可设置的范围之内！");
                return;
            }
            else
            {
                DefaultSettings.planBudget_sogou = planBudget_sogou;
                DefaultSettings.unitMaxPrice_sogou = untiMaxPrice__sogou;
                DefaultSettings.PriceRatio_sogou = PriceRatio_sogou;
                DefaultSettings.planPause_sogou = this.sogou_rdbPause.Checked;

            }

            double planBudget_sm = 0;
            // ShenMa uses the same budget rule as Baidu and Sogou: 0 or at least 50.
            if (!double.TryParse(this.textBox_sm_planBudget.Text, out planBudget_sm)
                || (planBudget_sm < 0 || (planBudget_sm < 50 && planBudget_sm > 0)))
            {
                InfoBox.Show("神马推广计划预算必须输入等于0或者大于等于50的值！");
                return;
            }
            double untiMaxPrice_sm = 0;
            if (!double.TryParse(this.textBox_sm_untiMaxPrice.Text, out untiMaxPrice_sm) || untiMaxPrice_sm <= 0)
            {
                InfoBox.Show("神马推广单元最高出价必须输入大于0的数字！");
                return;
            }
            DefaultSettings.planBudget_sm = planBudget_sm;
            DefaultSettings.unitMaxPrice_sm = untiMaxPrice_sm;
            DefaultSettings.planPause_sm = this.sm_rdbPause.Checked;
            // The platform choice is read back from the radios. Close runs only after all four
            // platforms have passed.
            DefaultSettings.adPlatForm_sm = GetSmDefaultAdPlatForm();
            this.Close();
        }

        /// <summary>
        /// Reverses the mapping in Load, checking IOS, then Android, and otherwise returning Other.
        /// Other is also returned if none of the three radios is checked.
        /// </summary>
        private int GetSmDefaultAdPlatForm()
        {
            if (rdb_sm_ios.Checked)
            {
                return (int)Const.SMADPlatform.IOS;
            }
            else if (rdb_sm_android.Checked)
            {
                return (int)Const.SMADPlatform.Android;
            }
            else
            {
                return (int)Const.SMADPlatform.Other;
            }
        }

        /// <summary>
        /// Closes without writing to DefaultSettings, so edits made in the controls are discarded.
        /// </summary>
        private void btn_Cancel_Click(object sender)
        {
            this.Close();
        }


        /// <summary>
        /// Disposes the designer container when disposing is true, then lets the base form dispose
        /// its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and layout: tab pages for Baidu, 360 and Sogou, the ShenMa group
        /// boxes, and the two image buttons. The Baidu, 360 and Sogou pause radios start checked
        /// and both ratio boxes start at 1, and Load then overwrites these with stored values.
        /// Layout stays suspended while the control tree is built and resumes at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDefaultSettings));
            this.mainTabControl = new System.Windows.Forms.TabControl();
            this.baiduTabPage = new System.Windows.Forms.TabPage();
            this.groupUnit = new System.Windows.Forms.GroupBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.baidu_unit_unpause = new System.Windows.Forms.RadioButton();
            this.baidu_unit_pause = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_baidu_untiMaxPrice = new System.Windows.Forms.TextBox();
            this.groupPlan = new System.Windows.Forms.GroupBox();
            this.cmb_adType = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.cmb_marketingTargetId = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.label25 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.baidu_rdbUsing = new System.Windows.Forms.RadioButton();
            this.baidu_rdbPause = new System.Windows.Forms.RadioButton();
            this.baiduBudgetTipLabel = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_baidu_planBudget = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.qihooTabPage = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.textBox_qihoo_untiMaxPrice = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.textBox_qihoo_planBudget = new System.Windows.Forms.TextBox();
            this.txt_qihoo_ratio = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.qihoo_rdbUsing = new System.Windows.Forms.RadioButton();
            this.qihoo_rdbPause = new System.Windows.Forms.RadioButton();
            this.sogouTabPage = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.textBox_sogou_untiMaxPrice = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.textBox_sogou_planBudget = new System.Windows.Forms.TextBox();
            this.txt_sogou_ratio = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.sogou_rdbUsing = new System.Windows.Forms.RadioButton();
            this.sogou_rdbPause = new System.Windows.Forms.RadioButton();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.rdb_sm_other = new System.Windows.Forms.RadioButton();
            this.label20 = new System.Windows.Forms.Label();
            this.rdb_sm_android = new System.Windows.Forms.RadioButton();
            this.rdb_sm_ios = new System.Windows.Forms.RadioButton();
            this.label11 = new System.Windows.Forms.Label();
            this.textBox_sm_untiMaxPrice = new System.Windows.Forms.TextBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.textBox_sm_planBudget = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.sm_rdbUnPause = new System.Windows.Forms.RadioButton();
            this.sm_rdbPause = new System.Windows.Forms.RadioButton();
            this.comformButton = new NorraTor.Controls.ImgButton();
            this.cancelButton = new NorraTor.Controls.ImgButton();
            this.mainTabControl.SuspendLayout();
            this.baiduTabPage.SuspendLayout();
            this.groupUnit.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupPlan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_adType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_marketingTargetId.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            this.qihooTabPage.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.sogouTabPage.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.SuspendLayout();
            this.mainTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.mainTabControl.Controls.Add(this.baiduTabPage);
            this.mainTabControl.Controls.Add(this.qihooTabPage);
            this.mainTabControl.Controls.Add(this.sogouTabPage);
            this.mainTabControl.Location = new System.Drawing.Point(1, 40);
            this.mainTabControl.Name = "mainTabControl";
            this.mainTabControl.SelectedIndex = 0;
            this.mainTabControl.Size = new System.Drawing.Size(554, 379);
            this.mainTabControl.TabIndex = 119;
            this.baiduTabPage.Controls.Add(this.groupUnit);
            this.baiduTabPage.Controls.Add(this.groupPlan);
            this.baiduTabPage.Location = new System.Drawing.Point(4, 25);
            this.baiduTabPage.Name = "baiduTabPage";
            this.baiduTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.baiduTabPage.Size = new System.Drawing.Size(546, 350);
            this.baiduTabPage.TabIndex = 0;
            this.baiduTabPage.Text = "百度账户";
            this.baiduTabPage.UseVisualStyleBackColor = true;
            this.groupUnit.Controls.Add(this.panel3);
            this.groupUnit.Controls.Add(this.label4);
            this.groupUnit.Controls.Add(this.label3);
            this.groupUnit.Controls.Add(this.textBox_baidu_untiMaxPrice);
            this.groupUnit.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.groupUnit.Location = new System.Drawing.Point(20, 244);
            this.groupUnit.Name = "groupUnit";
            this.groupUnit.Size = new System.Drawing.Size(492, 109);
            this.groupUnit.TabIndex = 22;
            this.groupUnit.TabStop = false;
            this.groupUnit.Text = "推广单元设置";
            this.panel3.Controls.Add(this.baidu_unit_unpause);
            this.panel3.Controls.Add(this.baidu_unit_pause);
            this.panel3.Location = new System.Drawing.Point(143, 53);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(200, 32);
            this.panel3.TabIndex = 29;
            this.baidu_unit_unpause.AutoSize = true;
            this.baidu_unit_unpause.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.baidu_unit_unpause.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.baidu_unit_unpause.Location = new System.Drawing.Point(109, 6);
            this.baidu_unit_unpause.Name = "baidu_unit_unpause";
            this.baidu_unit_unpause.Size = new System.Drawing.Size(65, 27);
            this.baidu_unit_unpause.TabIndex = 19;
            this.baidu_unit_unpause.Text = "启用";
            this.baidu_unit_unpause.UseVisualStyleBackColor = true;
            this.baidu_unit_pause.AutoSize = true;
            this.baidu_unit_pause.Checked = true;
            this.baidu_unit_pause.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.baidu_unit_pause.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.baidu_unit_pause.Location = new System.Drawing.Point(4, 6);
            this.baidu_unit_pause.Name = "baidu_unit_pause";
            this.baidu_unit_pause.Size = new System.Drawing.Size(65, 27);
            this.baidu_unit_pause.TabIndex = 18;
            this.baidu_unit_pause.TabStop = true;
            this.baidu_unit_pause.Text = "暂停";
            this.baidu_unit_pause.UseVisualStyleBackColor = true;
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(18, 61);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(129, 23);
            this.label4.TabIndex = 28;
            this.label4.Text = "推广单元状态：";
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(18, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(129, 23);
            this.label3.TabIndex = 19;
            this.label3.Text = "推广单元出价：";
            this.textBox_baidu_untiMaxPrice.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.textBox_baidu_untiMaxPrice.Location = new System.Drawing.Point(146, 22);
            this.textBox_baidu_untiMaxPrice.Name = "textBox_baidu_untiMaxPrice";
            this.textBox_baidu_untiMaxPrice.Size = new System.Drawing.Size(164, 29);
            this.textBox_baidu_untiMaxPrice.TabIndex = 15;
            this.groupPlan.Controls.Add(this.cmb_adType);
            this.groupPlan.Controls.Add(this.cmb_marketingTargetId);
            this.groupPlan.Controls.Add(this.label25);
            this.groupPlan.Controls.Add(this.label23);
            this.groupPlan.Controls.Add(this.panel1);
            this.groupPlan.Controls.Add(this.baiduBudgetTipLabel);
            this.groupPlan.Controls.Add(this.label2);
            this.groupPlan.Controls.Add(this.textBox_baidu_planBudget);
            this.groupPlan.Controls.Add(this.label1);
            this.groupPlan.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.groupPlan.Location = new System.Drawing.Point(20, 20);
            this.groupPlan.Name = "groupPlan";
            this.groupPlan.Size = new System.Drawing.Size(492, 218);
            this.groupPlan.TabIndex = 21;
            this.groupPlan.TabStop = false;
            this.groupPlan.Text = "推广计划设置";
            this.cmb_adType.EditValue = 0;
            this.cmb_adType.Location = new System.Drawing.Point(143, 124);
            this.cmb_adType.Name = "cmb_adType";
            this.cmb_adType.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_adType.Properties.Appearance.Options.UseFont = true;
            this.cmb_adType.Properties.AppearanceDisabled.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_adType.Properties.AppearanceDisabled.Options.UseFont = true;
            this.cmb_adType.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_adType.Properties.AppearanceDropDown.Options.UseFont = true;
            this.cmb_adType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmb_adType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("普通计划", 0, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("商品计划", 14, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("网址定向计划", 6, -1)});
            this.cmb_adType.Size = new System.Drawing.Size(75, 26);
            this.cmb_adType.TabIndex = 148;
            this.cmb_marketingTargetId.EditValue = 0;
            this.cmb_marketingTargetId.Location = new System.Drawing.Point(143, 91);
            this.cmb_marketingTargetId.Name = "cmb_marketingTargetId";
            this.cmb_marketingTargetId.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_marketingTargetId.Properties.Appearance.Options.UseFont = true;
            this.cmb_marketingTargetId.Properties.AppearanceDisabled.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_marketingTargetId.Properties.AppearanceDisabled.Options.UseFont = true;
            this.cmb_marketingTargetId.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_marketingTargetId.Properties.AppearanceDropDown.Options.UseFont = true;
            this.cmb_marketingTargetId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmb_marketingTargetId.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("网站链接", 0, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("应用推广", 1, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("门店推广", 2, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("电商店铺推广", 4, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("商品目录", 5, -1)});
            this.cmb_marketingTargetId.Size = new System.Drawing.Size(75, 26);
            this.cmb_marketingTargetId.TabIndex = 147;
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label25.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label25.Location = new System.Drawing.Point(19, 92);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(129, 23);
            this.label25.TabIndex = 30;
            this.label25.Text = "营销目标类型：";
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label23.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label23.Location = new System.Drawing.Point(19, 127);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(129, 23);
            this.label23.TabIndex = 29;
            this.label23.Text = "投放广告类型：";
            this.panel1.Controls.Add(this.baidu_rdbUsing);
            this.panel1.Controls.Add(this.baidu_rdbPause);
            this.panel1.Location = new System.Drawing.Point(143, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 32);
            this.panel1.TabIndex = 27;
            this.baidu_rdbUsing.AutoSize = true;
            this.baidu_rdbUsing.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.baidu_rdbUsing.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.baidu_rdbUsing.Location = new System.Drawing.Point(109, 6);
            this.baidu_rdbUsing.Name = "baidu_rdbUsing";
            this.baidu_rdbUsing.Size = new System.Drawing.Size(65, 27);
            this.baidu_rdbUsing.TabIndex = 19;
            this.baidu_rdbUsing.Text = "启用";
            this.baidu_rdbUsing.UseVisualStyleBackColor = true;
            this.baidu_rdbPause.AutoSize = true;
            this.baidu_rdbPause.Checked = true;
            this.baidu_rdbPause.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.baidu_rdbPause.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.baidu_rdbPause.Location = new System.Drawing.Point(4, 6);
            this.baidu_rdbPause.Name = "baidu_rdbPause";
            this.baidu_rdbPause.Size = new System.Drawing.Size(65, 27);
            this.baidu_rdbPause.TabIndex = 18;
            this.baidu_rdbPause.TabStop = true;
            this.baidu_rdbPause.Text = "暂停";
            this.baidu_rdbPause.UseVisualStyleBackColor = true;
            this.baiduBudgetTipLabel.AutoSize = true;
            this.baiduBudgetTipLabel.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.baiduBudgetTipLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.baiduBudgetTipLabel.Location = new System.Drawing.Point(310, 28);
            this.baiduBudgetTipLabel.Name = "baiduBudgetTipLabel";
            this.baiduBudgetTipLabel.Size = new System.Drawing.Size(200, 23);
            this.baiduBudgetTipLabel.TabIndex = 26;
            this.baiduBudgetTipLabel.Text = "（预算需要大于等于50）";
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(18, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(129, 23);
            this.label2.TabIndex = 26;
            this.label2.Text = "推广计划预算：";
            this.textBox_baidu_planBudget.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.textBox_baidu_planBudget.Location = new System.Drawing.Point(143, 24);
            this.textBox_baidu_planBudget.Name = "textBox_baidu_planBudget";
            this.textBox_baidu_planBudget.Size = new System.Drawing.Size(161, 29);
            this.textBox_baidu_planBudget.TabIndex = 25;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(18, 59);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(129, 23);
            this.label1.TabIndex = 18;
            this.label1.Text = "推广计划状态：";
            this.qihooTabPage.Controls.Add(this.groupBox1);
            this.qihooTabPage.Controls.Add(this.groupBox2);
            this.qihooTabPage.Location = new System.Drawing.Point(4, 25);
            this.qihooTabPage.Name = "qihooTabPage";
            this.qihooTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.qihooTabPage.Size = new System.Drawing.Size(546, 350);
            this.qihooTabPage.TabIndex = 1;
            this.qihooTabPage.Text = "360账户";
            this.qihooTabPage.UseVisualStyleBackColor = true;
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.textBox_qihoo_untiMaxPrice);
            this.groupBox1.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.groupBox1.Location = new System.Drawing.Point(20, 160);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(492, 63);
            this.groupBox1.TabIndex = 24;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "推广单元设置";
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label13.Location = new System.Drawing.Point(310, 25);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(149, 23);
            this.label13.TabIndex = 26;
            this.label13.Text = "（默认出价≥0.3）";
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label6.Location = new System.Drawing.Point(18, 26);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(129, 23);
            this.label6.TabIndex = 19;
            this.label6.Text = "推广单元出价：";
            this.textBox_qihoo_untiMaxPrice.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.textBox_qihoo_untiMaxPrice.Location = new System.Drawing.Point(140, 22);
            this.textBox_qihoo_untiMaxPrice.Name = "textBox_qihoo_untiMaxPrice";
            this.textBox_qihoo_untiMaxPrice.Size = new System.Drawing.Size(164, 29);
            this.textBox_qihoo_untiMaxPrice.TabIndex = 15;
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.textBox_qihoo_planBudget);
            this.groupBox2.Controls.Add(this.txt_qihoo_ratio);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.qihoo_rdbUsing);
            this.groupBox2.Controls.Add(this.qihoo_rdbPause);
            this.groupBox2.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.groupBox2.Location = new System.Drawing.Point(20, 20);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(492, 126);
            this.groupBox2.TabIndex = 23;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "推广计划设置";
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label7.Location = new System.Drawing.Point(309, 89);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(130, 23);
            this.label7.TabIndex = 26;
            this.label7.Text = "（20≤n≤990）";
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label8.Location = new System.Drawing.Point(310, 28);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(200, 23);
            this.label8.TabIndex = 26;
            this.label8.Text = "（预算需要大于等于30）";
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label9.Location = new System.Drawing.Point(18, 28);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(129, 23);
            this.label9.TabIndex = 26;
            this.label9.Text = "推广计划预算：";
            this.textBox_qihoo_planBudget.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.textBox_qihoo_planBudget.Location = new System.Drawing.Point(143, 24);
            this.textBox_qihoo_planBudget.Name = "textBox_qihoo_planBudget";
            this.textBox_qihoo_planBudget.Size = new System.Drawing.Size(161, 29);
            this.textBox_qihoo_planBudget.TabIndex = 25;
            this.txt_qihoo_ratio.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.txt_qihoo_ratio.Location = new System.Drawing.Point(140, 86);
            this.txt_qihoo_ratio.Name = "txt_qihoo_ratio";
            this.txt_qihoo_ratio.Size = new System.Drawing.Size(163, 29);
            this.txt_qihoo_ratio.TabIndex = 21;
            this.txt_qihoo_ratio.Text = "1";
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label10.Location = new System.Drawing.Point(18, 89);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(129, 23);
            this.label10.TabIndex = 20;
            this.label10.Text = "移动出价比例：";
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label12.Location = new System.Drawing.Point(18, 59);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(129, 23);
            this.label12.TabIndex = 18;
            this.label12.Text = "推广计划状态：";
            this.qihoo_rdbUsing.AutoSize = true;
            this.qihoo_rdbUsing.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.qihoo_rdbUsing.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.qihoo_rdbUsing.Location = new System.Drawing.Point(248, 55);
            this.qihoo_rdbUsing.Name = "qihoo_rdbUsing";
            this.qihoo_rdbUsing.Size = new System.Drawing.Size(65, 27);
            this.qihoo_rdbUsing.TabIndex = 17;
            this.qihoo_rdbUsing.Text = "启用";
            this.qihoo_rdbUsing.UseVisualStyleBackColor = true;
            this.qihoo_rdbPause.AutoSize = true;
            this.qihoo_rdbPause.Checked = true;
            this.qihoo_rdbPause.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.qihoo_rdbPause.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.qihoo_rdbPause.Location = new System.Drawing.Point(143, 55);
            this.qihoo_rdbPause.Name = "qihoo_rdbPause";
            this.qihoo_rdbPause.Size = new System.Drawing.Size(65, 27);
            this.qihoo_rdbPause.TabIndex = 16;
            this.qihoo_rdbPause.TabStop = true;
            this.qihoo_rdbPause.Text = "暂停";
            this.qihoo_rdbPause.UseVisualStyleBackColor = true;
            this.sogouTabPage.Controls.Add(this.groupBox3);
            this.sogouTabPage.Controls.Add(this.groupBox4);
            this.sogouTabPage.Location = new System.Drawing.Point(4, 25);
            this.sogouTabPage.Name = "sogouTabPage";
            this.sogouTabPage.Size = new System.Drawing.Size(546, 350);
            this.sogouTabPage.TabIndex = 2;
            this.sogouTabPage.Text = "搜狗账户";
            this.sogouTabPage.UseVisualStyleBackColor = true;
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.textBox_sogou_untiMaxPrice);
            this.groupBox3.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.groupBox3.Location = new System.Drawing.Point(20, 158);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(492, 63);
            this.groupBox3.TabIndex = 26;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "推广单元设置";
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label14.Location = new System.Drawing.Point(18, 26);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(129, 23);
            this.label14.TabIndex = 19;
            this.label14.Text = "推广单元出价：";
            this.textBox_sogou_untiMaxPrice.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.textBox_sogou_untiMaxPrice.Location = new System.Drawing.Point(140, 22);
            this.textBox_sogou_untiMaxPrice.Name = "textBox_sogou_untiMaxPrice";
            this.textBox_sogou_untiMaxPrice.Size = new System.Drawing.Size(164, 29);
            this.textBox_sogou_untiMaxPrice.TabIndex = 15;
            this.groupBox4.Controls.Add(this.label15);
            this.groupBox4.Controls.Add(this.label16);
            this.groupBox4.Controls.Add(this.label17);
            this.groupBox4.Controls.Add(this.textBox_sogou_planBudget);
            this.groupBox4.Controls.Add(this.txt_sogou_ratio);
            this.groupBox4.Controls.Add(this.label18);
            this.groupBox4.Controls.Add(this.label19);
            this.groupBox4.Controls.Add(this.sogou_rdbUsing);
            this.groupBox4.Controls.Add(this.sogou_rdbPause);
            this.groupBox4.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.groupBox4.Location = new System.Drawing.Point(20, 20);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(492, 126);
            this.groupBox4.TabIndex = 25;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "推广计划设置";
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label15.Location = new System.Drawing.Point(309, 89);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(124, 23);
            this.label15.TabIndex = 26;
            this.label15.Text = "（0.1≤n≤10）";
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label16.Location = new System.Drawing.Point(310, 28);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(200, 23);
            this.label16.TabIndex = 26;
            this.label16.Text = "（预算需要大于等于50）";
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label17.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label17.Location = new System.Drawing.Point(18, 28);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(129, 23);
            this.label17.TabIndex = 26;
            this.label17.Text = "推广计划预算：";
            this.textBox_sogou_planBudget.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.textBox_sogou_planBudget.Location = new System.Drawing.Point(143, 24);
            this.textBox_sogou_planBudget.Name = "textBox_sogou_planBudget";
            this.textBox_sogou_planBudget.Size = new System.Drawing.Size(161, 29);
            this.textBox_sogou_planBudget.TabIndex = 25;
            this.txt_sogou_ratio.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.txt_sogou_ratio.Location = new System.Drawing.Point(140, 86);
            this.txt_sogou_ratio.Name = "txt_sogou_ratio";
            this.txt_sogou_ratio.Size = new System.Drawing.Size(163, 29);
            this.txt_sogou_ratio.TabIndex = 21;
            this.txt_sogou_ratio.Text = "1";
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label18.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label18.Location = new System.Drawing.Point(18, 89);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(129, 23);
            this.label18.TabIndex = 20;
            this.label18.Text = "移动出价比例：";
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label19.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label19.Location = new System.Drawing.Point(18, 59);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(129, 23);
            this.label19.TabIndex = 18;
            this.label19.Text = "推广计划状态：";
            this.sogou_rdbUsing.AutoSize = true;
            this.sogou_rdbUsing.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.sogou_rdbUsing.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.sogou_rdbUsing.Location = new System.Drawing.Point(248, 55);
            this.sogou_rdbUsing.Name = "sogou_rdbUsing";
            this.sogou_rdbUsing.Size = new System.Drawing.Size(65, 27);
            this.sogou_rdbUsing.TabIndex = 17;
            this.sogou_rdbUsing.Text = "启用";
            this.sogou_rdbUsing.UseVisualStyleBackColor = true;
            this.sogou_rdbPause.AutoSize = true;
            this.sogou_rdbPause.Checked = true;
            this.sogou_rdbPause.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.sogou_rdbPause.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.sogou_rdbPause.Location = new System.Drawing.Point(143, 55);
            this.sogou_rdbPause.Name = "sogou_rdbPause";
            this.sogou_rdbPause.Size = new System.Drawing.Size(65, 27);
            this.sogou_rdbPause.TabIndex = 16;
            this.sogou_rdbPause.TabStop = true;
            this.sogou_rdbPause.Text = "暂停";
            this.sogou_rdbPause.UseVisualStyleBackColor = true;
            this.groupBox5.Controls.Add(this.rdb_sm_other);
            this.groupBox5.Controls.Add(this.label20);
            this.groupBox5.Controls.Add(this.rdb_sm_android);
            this.groupBox5.Controls.Add(this.rdb_sm_ios);
            this.groupBox5.Controls.Add(this.label11);
            this.groupBox5.Controls.Add(this.textBox_sm_untiMaxPrice);
            this.groupBox5.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.groupBox5.Location = new System.Drawing.Point(19, 156);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(492, 110);
            this.groupBox5.TabIndex = 28;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "推广单元设置";
            this.rdb_sm_other.AutoSize = true;
            this.rdb_sm_other.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.rdb_sm_other.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdb_sm_other.Location = new System.Drawing.Point(359, 59);
            this.rdb_sm_other.Name = "rdb_sm_other";
            this.rdb_sm_other.Size = new System.Drawing.Size(65, 27);
            this.rdb_sm_other.TabIndex = 23;
            this.rdb_sm_other.Text = "其他";
            this.rdb_sm_other.UseVisualStyleBackColor = true;
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label20.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label20.Location = new System.Drawing.Point(18, 63);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(129, 23);
            this.label20.TabIndex = 22;
            this.label20.Text = "广告投放系统：";
            this.rdb_sm_android.AutoSize = true;
            this.rdb_sm_android.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.rdb_sm_android.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdb_sm_android.Location = new System.Drawing.Point(248, 59);
            this.rdb_sm_android.Name = "rdb_sm_android";
            this.rdb_sm_android.Size = new System.Drawing.Size(97, 27);
            this.rdb_sm_android.TabIndex = 21;
            this.rdb_sm_android.Text = "Android";
            this.rdb_sm_android.UseVisualStyleBackColor = true;
            this.rdb_sm_ios.AutoSize = true;
            this.rdb_sm_ios.Checked = true;
            this.rdb_sm_ios.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.rdb_sm_ios.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdb_sm_ios.Location = new System.Drawing.Point(143, 59);
            this.rdb_sm_ios.Name = "rdb_sm_ios";
            this.rdb_sm_ios.Size = new System.Drawing.Size(60, 27);
            this.rdb_sm_ios.TabIndex = 20;
            this.rdb_sm_ios.TabStop = true;
            this.rdb_sm_ios.Text = "IOS";
            this.rdb_sm_ios.UseVisualStyleBackColor = true;
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label11.Location = new System.Drawing.Point(18, 26);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(129, 23);
            this.label11.TabIndex = 19;
            this.label11.Text = "推广单元出价：";
            this.textBox_sm_untiMaxPrice.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.textBox_sm_untiMaxPrice.Location = new System.Drawing.Point(140, 22);
            this.textBox_sm_untiMaxPrice.Name = "textBox_sm_untiMaxPrice";
            this.textBox_sm_untiMaxPrice.Size = new System.Drawing.Size(164, 29);
            this.textBox_sm_untiMaxPrice.TabIndex = 15;
            this.groupBox6.Controls.Add(this.label21);
            this.groupBox6.Controls.Add(this.label22);
            this.groupBox6.Controls.Add(this.textBox_sm_planBudget);
            this.groupBox6.Controls.Add(this.label24);
            this.groupBox6.Controls.Add(this.sm_rdbUnPause);
            this.groupBox6.Controls.Add(this.sm_rdbPause);
            this.groupBox6.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.groupBox6.Location = new System.Drawing.Point(19, 18);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(492, 98);
            this.groupBox6.TabIndex = 27;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "推广计划设置";
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label21.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label21.Location = new System.Drawing.Point(310, 28);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(200, 23);
            this.label21.TabIndex = 26;
            this.label21.Text = "（预算需要大于等于50）";
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label22.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label22.Location = new System.Drawing.Point(18, 28);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(129, 23);
            this.label22.TabIndex = 26;
            this.label22.Text = "推广计划预算：";
            this.textBox_sm_planBudget.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.textBox_sm_planBudget.Location = new System.Drawing.Point(143, 24);
            this.textBox_sm_planBudget.Name = "textBox_sm_planBudget";
            this.textBox_sm_planBudget.Size = new System.Drawing.Size(161, 29);
            this.textBox_sm_planBudget.TabIndex = 25;
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label24.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label24.Location = new System.Drawing.Point(18, 59);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(129, 23);
            this.label24.TabIndex = 18;
            this.label24.Text = "推广计划状态：";
            this.sm_rdbUnPause.AutoSize = true;
            this.sm_rdbUnPause.Checked = true;
            this.sm_rdbUnPause.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.sm_rdbUnPause.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.sm_rdbUnPause.Location = new System.Drawing.Point(248, 55);
            this.sm_rdbUnPause.Name = "sm_rdbUnPause";
            this.sm_rdbUnPause.Size = new System.Drawing.Size(65, 27);
            this.sm_rdbUnPause.TabIndex = 17;
            this.sm_rdbUnPause.TabStop = true;
            this.sm_rdbUnPause.Text = "启用";
            this.sm_rdbUnPause.UseVisualStyleBackColor = true;
            this.sm_rdbPause.AutoSize = true;
            this.sm_rdbPause.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.sm_rdbPause.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.sm_rdbPause.Location = new System.Drawing.Point(143, 55);
            this.sm_rdbPause.Name = "sm_rdbPause";
            this.sm_rdbPause.Size = new System.Drawing.Size(65, 27);
            this.sm_rdbPause.TabIndex = 16;
            this.sm_rdbPause.Text = "暂停";
            this.sm_rdbPause.UseVisualStyleBackColor = true;
            this.comformButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.comformButton.BackColor = System.Drawing.Color.Transparent;
            this.comformButton.BodyImage = ((System.Drawing.Image)(resources.GetObject("comformButton.BodyImage")));
            this.comformButton.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("comformButton.BodyImage_Move")));
            this.comformButton.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("comformButton.BodyImage_Selected")));
            this.comformButton.ControlSize = new System.Drawing.Size(87, 26);
            this.comformButton.LeftImage = null;
            this.comformButton.LeftImage_Move = null;
            this.comformButton.LeftImage_Selected = null;
            this.comformButton.Location = new System.Drawing.Point(324, 425);
            this.comformButton.MainFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comformButton.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.comformButton.MainForeColor_Selected = System.Drawing.Color.Black;
            this.comformButton.MainText = "确定";
            this.comformButton.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.comformButton.MainTextPaddingLeft = 10;
            this.comformButton.Name = "comformButton";
            this.comformButton.Size = new System.Drawing.Size(87, 26);
            this.comformButton.TabIndex = 120;
            this.comformButton.ThisControlSelected = false;
            this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.cancelButton.BackColor = System.Drawing.Color.Transparent;
            this.cancelButton.BodyImage = ((System.Drawing.Image)(resources.GetObject("cancelButton.BodyImage")));
            this.cancelButton.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("cancelButton.BodyImage_Move")));
            this.cancelButton.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("cancelButton.BodyImage_Selected")));
            this.cancelButton.ControlSize = new System.Drawing.Size(87, 26);
            this.cancelButton.LeftImage = null;
            this.cancelButton.LeftImage_Move = null;
            this.cancelButton.LeftImage_Selected = null;
            this.cancelButton.Location = new System.Drawing.Point(453, 425);
            this.cancelButton.MainFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cancelButton.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.cancelButton.MainForeColor_Selected = System.Drawing.Color.Black;
            this.cancelButton.MainText = "取消";
            this.cancelButton.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cancelButton.MainTextPaddingLeft = 10;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(87, 26);
            this.cancelButton.TabIndex = 120;
            this.cancelButton.ThisControlSelected = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(556, 490);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.mainTabControl);
            this.Controls.Add(this.comformButton);
            this.FormText = "设置搜索引擎推广默认信息";
            this.Name = "FrmDefaultSettings";
            this.Text = "设置搜索引擎推广默认信息";
            this.Load += new System.EventHandler(this.FrmDefaultSettings_Load);
            this.Controls.SetChildIndex(this.comformButton, 0);
            this.Controls.SetChildIndex(this.mainTabControl, 0);
            this.Controls.SetChildIndex(this.cancelButton, 0);
            this.mainTabControl.ResumeLayout(false);
            this.baiduTabPage.ResumeLayout(false);
            this.groupUnit.ResumeLayout(false);
            this.groupUnit.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.groupPlan.ResumeLayout(false);
            this.groupPlan.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_adType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_marketingTargetId.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.qihooTabPage.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.sogouTabPage.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
