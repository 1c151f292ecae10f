/*
 * Provides a modal dialog for creating or editing one AGRule: its name, a list of conditions,
 * whether all or any of them must hold, and the action to take (enable, pause, or adjust the bid
 * by a signed value or percentage). The caller sets flag, SchemaKey, AllRulesNameInCurrentSchema
 * and, for editing, AgRule before showing the form. On Load, a new AGRule is either created or the
 * existing one is copied into the controls by init. Each condition is a RuleConditionControl row
 * stacked vertically in panelCondition; the add, copy and delete handlers move rows by their Top
 * and keep SortIndex numbering in step with the sortindex counter. On OK, checkedContent validates
 * the input, getNewAgRuleData writes the values back into the same AgRule object, and DialogResult
 * becomes OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NorraTor.Common;
using NorraTor.DataController;
using NorraTor.Entity;
using NorraTor.Function;
using NorraTor.Interface;
using NorraTor.RENTETIX;

namespace NorraTor.DataViewer.Condition
{
    /// <summary>
    /// 设置规则界面
    /// </summary>
    public partial class FrmRuleSettings : FrmBase
    {

        /// <summary>
        /// The three lookup tables are built on first use by initRuleConditionControl and then
        /// handed by reference to every condition row as its drop-down source, so all rows share
        /// the same instances.
        /// </summary>
        private DataTable _dtFilterCols = null;//系统指标列表,过滤条件中的列，跟查询中对应
        private DataTable _dtFilterOprs = null;//数值关系列表,过滤条件中的操作符

        /// <summary>
        /// Rows pair a Value with a display Name; the Value order does not follow the display
        /// order, so add new ranges by their own Value rather than by position.
        /// </summary>
        private DataTable _dtTimeRange = null; //时间范围，声明为成员变量，为了对应规则的时间范围(昨天，最近3天，最近一周 最近两周)

        /// <summary>
        /// Running row counter used as the SortIndex of appended rows: add and copy increment it
        /// and delete decrements it. For example, with rows 1, 2, 3, deleting row 2 renumbers row 3
        /// as 2 and drops the counter to 2, so the next added row gets 3.
        /// </summary>
        private int sortindex = 0;//编号

        /// <summary>
        /// getNewAgRuleData fills this object in place, so the caller reads the result through the
        /// same reference it passed in or through AgRule.
        /// </summary>
        AGRule agRule = null;
        /// <summary>
        /// Read by RuleSettings_Load and btnModifyScope_ControlSelected; any value other than "add"
        /// or "edit" neither creates a rule nor loads one into the controls.
        /// </summary>
        public string flag = "add";
        private string schemakey = string.Empty;
        private string rulekey = string.Empty;

        /// <summary>
        /// 这张方案下其他规则的名称集合,用来判断新增规则时规则名称的合法性
        /// </summary>
        private List<string> allRulesNameInCurrentSchema = new List<string>();
        /// <summary>
        /// checkedContent tests the trimmed name against this list with List.Contains, which is an
        /// exact, case-sensitive match. When editing, the rule can keep its own name only if that
        /// name is not in this list.
        /// </summary>
        public List<string> AllRulesNameInCurrentSchema
        {
            get { return allRulesNameInCurrentSchema; }
            set { allRulesNameInCurrentSchema = value; }
        }

        /// <summary>
        /// Must be non-null before OK or the scope button is used; Load only creates one when flag
        /// is "add".
        /// </summary>
        public AGRule AgRule
        {
            get { return agRule; }

            set { agRule = value; }
        }

        public string SchemaKey
        {
            get { return schemakey; }

            set { schemakey = value; }
        }

        public string RuleKey
        {
            get { return rulekey; }

            set { rulekey = value; }
        }

        public FrmRuleSettings()
        {
            InitializeComponent();
            // The combo items are added here, before Load, so that init can select an index by
            // position.
            initCmbPlusMinus();
        }

        /// <summary>
        /// Maps stored codes onto the controls: ConditionType "0" means all and "1" means any;
        /// OprType "0", "1" and "2" mean enable, pause and bid. Unknown codes leave the designer
        /// defaults (all conditions, enable).
        /// </summary>
        private void init()
        {
            if (AgRule != null)
            {
                txtName.Text = AgRule.Name;
                if (AgRule.ConditionType == "0")
                {
                    radioAllConditions.Checked = true;
                }
                else if (AgRule.ConditionType == "1")
                {
                    radioOneCondition.Checked = true;
                }

                if (AgRule.OprType == "0")
                {
                    radioActivation.Checked = true;
                }
                else if (AgRule.OprType == "1")
                {
                    radioPause.Checked = true;
                }
                else if (AgRule.OprType == "2")
                {
                    radioBid.Checked = true;
                }

                // Any BidType other than "1", including null, shows "+".
                if (AgRule.BidType == "1")
                {
                    cmbplusminus.SelectedIndex = 1;
                }
                else
                {
                    cmbplusminus.SelectedIndex = 0;
                }

                txtPercent.Text = AgRule.BidValue;

                // Conditions are appended in list order through addRuleSettings, so they get
                // SortIndex 1..n.
                if (AgRule.AllConditions != null && AgRule.AllConditions.Count != 0)
                {
                    for (int i = 0; i < AgRule.AllConditions.Count; i++)
                    {
                        addRuleSettings(AgRule.AllConditions[i].TimeLevel, AgRule.AllConditions[i].Target, AgRule.AllConditions[i].LogicSymbol, AgRule.AllConditions[i].TargetValue);
                    }
                }

                if (AgRule.Scope == null || AgRule.Scope.Count == 0)
                {
                    lblscoperange.Text = "未设置（默认优化方案的应用范围）";
                }
                else
                {
                    lblscoperange.Text = string.Format("共设置了{0}个关键词", AgRule.Scope.Count);
                }
            }
            // The title is changed even when AgRule is null.
            FormText = "修改规则";
        }
        /// <summary>
        /// 往panel中增加一行Control
        /// </summary>
        /// <param name="timeLevel"></param>
        /// <param name="target"></param>
        /// <param name="logicsymbol"></param>
        /// <param name="targetvalue"></param>
        private void addRuleSettings(string timeLevel, string target, string logicsymbol, string targetvalue)
        {
            // Makes sure the shared tables exist before they are assigned to the new row.
            initRuleConditionControl();

            RuleConditionControl tc = new RuleConditionControl();
            // Rows are stacked by child count times row height; with two rows 30 pixels high, the
            // new row goes at Y 60. Every child control of the panel is counted.
            int count = panelCondition.Controls.Count;
            tc.Location = new System.Drawing.Point(5, count * tc.Height);
            sortindex++;
            tc.SortIndex = sortindex;
            tc.Width = panelCondition.Width - 8;
            // The panel is scrolled back to the top first because child locations in an
            // auto-scrolling panel are relative to the visible area; otherwise count * Height
            // would land offset by the scroll amount.
            panelCondition.AutoScrollPosition = new System.Drawing.Point(0, 0);
            panelCondition.Controls.Add(tc);
            //为uc设置下拉框数据源
            tc.DTTimeRange = _dtTimeRange;
            tc.DTLogicSymbol = _dtFilterOprs;
            tc.DTTarget = _dtFilterCols;
            //设置默认值
            tc.TimeRange = timeLevel;
            tc.Target = target;
            tc.LogicSymbol = logicsymbol;
            tc.TargetValue = targetvalue;

            //设置事件
            tc.RuleConditionCopyEvent += new RuleConditionCopyEventHandler(rcc_RuleConditionCopyEvent);
            // The same handlers are attached to every row, so copied rows can be copied or deleted
            // in turn.
            tc.RuleConditionDelEvent += new RuleConditionDelEventHandler(rcc_RuleConditionDelEvent);
        }
        /// <summary>
        /// The item values "0" and "1" match the BidType codes, but init and getNewAgRuleData map
        /// BidType by index (0 is "+", 1 is "-"), not by item value.
        /// </summary>
        private void initCmbPlusMinus()
        {
            cmbplusminus.Properties.Items.Clear();
            cmbplusminus.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("+", "0"));
            cmbplusminus.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("-", "1"));
            cmbplusminus.SelectedIndex = 0;
        }
        /// <summary>
        /// Each table is built only when still null, so repeated calls from add and load reuse the
        /// first instances.
        /// </summary>
        private void initRuleConditionControl()
        {
            if (_dtTimeRange == null)
            {
                _dtTimeRange = new DataTable();

                _dtTimeRange.Columns.Add("Value");
                _dtTimeRange.Columns.Add("Name");
                _dtTimeRange.Rows.Add(new object[] { 1, "昨天" });
                _dtTimeRange.Rows.Add(new object[] { 4, "最近3天" });
                _dtTimeRange.Rows.Add(new object[] { 2, "最近7天" });
                _dtTimeRange.Rows.Add(new object[] { 3, "最近两周" });
            }

            if (_dtFilterCols == null)
            {
                _dtFilterCols = new DataTable();

                _dtFilterCols.Columns.Add("Value");
                _dtFilterCols.Columns.Add("Name", typeof(string));
                _dtFilterCols.Columns.Add("type");
                _dtFilterCols.Rows.Add(new object[] { "展示", "展示", "float" });
                _dtFilterCols.Rows.Add(new object[] { "点击", "点击", "float" });
                _dtFilterCols.Rows.Add(new object[] { "消费", "消费", "float" });
                _dtFilterCols.Rows.Add(new object[] { "CPC", "CPC", "float" });
                _dtFilterCols.Rows.Add(new object[] { "CTR", "CTR", "float" });
                _dtFilterCols.Rows.Add(new object[] { "质量度", "质量度", "float" });
                _dtFilterCols.Rows.Add(new object[] { "收益", "收益", "float" });
                _dtFilterCols.Rows.Add(new object[] { "ROI", "ROI", "float" });
                _dtFilterCols.Rows.Add(new object[] { "平均排名", "平均排名", "float" });
                _dtFilterCols.Rows.Add(new object[] { "出价", "出价", "float" });
                // Custom columns are appended only when the table is first built; columns defined
                // later are not picked up while this form instance lives.
                if (UserInfoHelper.GetInstance().Custom.CustomCols != null && UserInfoHelper.GetInstance().Custom.CustomCols.Count > 0)
                {
                    customized();
                }
            }
            if (_dtFilterOprs == null)
            {
                _dtFilterOprs = new DataTable();
                _dtFilterOprs.Columns.Add("Value");
                _dtFilterOprs.Columns.Add("Name");
                // The Value column holds the comparison symbol; Name is the text shown to the
                // user.
                _dtFilterOprs.Rows.Add(new string[] { ">", "大于" });
                _dtFilterOprs.Rows.Add(new string[] { ">=", "大于等于" });
                _dtFilterOprs.Rows.Add(new string[] { "=", "等于" });
                _dtFilterOprs.Rows.Add(new string[] { "!=", "不等于" });
                _dtFilterOprs.Rows.Add(new string[] { "<=", "小于等于" });
                _dtFilterOprs.Rows.Add(new string[] { "<", "小于" });
            }
        }

        private void btncancel_ControlSelected(object sender)
        {
            // The form closes without OK, so getNewAgRuleData is not run; a scope chosen earlier
            // through btnModifyScope has already been written to AgRule.
            Close();
        }

        /// <summary>
        /// 自定义指标，更新定义列
        /// </summary>
        private void customized()
        {
            for (int i = 0; i < UserInfoHelper.GetInstance().Custom.CustomCols.Count; i++)
            {
                // Each custom column uses its Name as both the stored value and the display text,
                // typed as float like the built-in metrics.
                _dtFilterCols.Rows.Add(new object[] { UserInfoHelper.GetInstance().Custom.CustomCols[i].Name, UserInfoHelper.GetInstance().Custom.CustomCols[i].Name, "float" });
            }
        }

        /// <summary>
        /// 验证填写的数据是否合法
        /// </summary>
        /// <returns></returns>
        private bool checkedContent()
        {
            //规则名称不为空
            if (string.IsNullOrEmpty(txtName.Text.Trim()))
            {
                // Checks run in a fixed order and stop at the first failure, so the user sees one
                // message per OK click.
                InfoBox.Show("规则名称不能为空！");
                return false;
            }
            //规则名称不能相同
            if (AllRulesNameInCurrentSchema.Count != 0)
            {
                if (AllRulesNameInCurrentSchema.Contains(txtName.Text.Trim()))
                {
                    InfoBox.Show("当前优化方案中已存在此规则名！");
                    return false;
                }
            }

            //至少填写一个条件
            if (panelCondition.Controls.Count == 0)
            {
                // Counts every child of the panel, not only condition rows.
                InfoBox.Show("条件不能为空！");
                return false;
            }
            //逐一条件判断下拉列表及数值必须都选择
            List<AGConditon> ruleConditons = getAllConditions();
            // Rows are checked in getAllConditions order, and validation stops at the first row
            // with an empty selection or a bad value.
            for (int i = 0; i < ruleConditons.Count; i++)
            {
                if (ruleConditons[i].TimeLevel == string.Empty)
                {
                    InfoBox.Show("请选择时间范围！");
                    return false;
                }
                if (ruleConditons[i].Target == string.Empty)
                {
                    InfoBox.Show("请选择指标！");
                    return false;
                }
                if (ruleConditons[i].LogicSymbol == string.Empty)
                {
                    InfoBox.Show("请选择数值关系！");
                    return false;
                }

                float ret = -1;
                if (string.IsNullOrEmpty(ruleConditons[i].TargetValue))
                {
                    InfoBox.Show("请填入相关数值！");
                    return false;
                }
                // float.TryParse uses the current culture's number format.
                if (!float.TryParse(ruleConditons[i].TargetValue, out ret))
                {
                    InfoBox.Show("请填入正确数值！");
                    return false;
                }
                // Only negatives are rejected here; a value of 0 passes.
                if (ret < 0)
                {
                    InfoBox.Show("请输入大于0的数值！");
                    return false;
                }
            }

            //如果选择调价则填写的数值必须正确
            if (radioBid.Checked)
            {
                // The bid value is validated only when the bid action is selected; otherwise
                // txtPercent is still saved as typed by getNewAgRuleData.
                if (string.IsNullOrEmpty(txtPercent.Text.Trim()))
                {
                    InfoBox.Show("数值或百分比框不能为空！");
                    return false;
                }
                string value = txtPercent.Text.Trim();
                float ret = -1;
                // A trailing "%" is stripped before parsing, so "10%" parses as 10; a lone "%"
                // leaves an empty string, which fails TryParse.
                if (value.EndsWith("%"))
                {
                    if (!float.TryParse(value.Substring(0, value.Length - 1), out ret))
                    {
                        InfoBox.Show("请输入正确百分比或数值！");
                        return false;
                    }
                    if (ret < 0)
                    {
                        InfoBox.Show("请输入大于0的百分比或数值！");
                        return false;
                    }
                }
                else
                {
                    if (!float.TryParse(value, out ret))
                    {
                        InfoBox.Show("请输入正确数值或百分比！");
                        return false;
                    }
                    if (ret < 0)
                    {
                        InfoBox.Show("请输入大于0的数值或百分比！");
                        return false;
                    }
                }
            }
            return true;
        }

        private void btnOK_ControlSelected(object sender)
        {
            if (!checkedContent())
            {
                return;
            }
            // Setting DialogResult on a modal form closes it and makes ShowDialog return OK.
            getNewAgRuleData();
            this.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// 获取用户输入的数据 并赋给AgRule对象
        /// </summary>
        private void getNewAgRuleData()
        {
            // AgRule must already exist (created in Load for "add" or supplied by the caller for
            // "edit").
            AgRule.Name = txtName.Text.Trim();
            if (radioActivation.Checked)
            {
                AgRule.OprType = "0";
            }
            else if (radioPause.Checked)
            {
                AgRule.OprType = "1";
            }
            else
            {
                // Any state other than the first two radios, that is radioBid, is saved as "2".
                AgRule.OprType = "2";
            }

            if (cmbplusminus.SelectedIndex == 1)
            {
                AgRule.BidType = "1";
            }
            else
            {
                AgRule.BidType = "0";
            }

            // Stored trimmed but otherwise as typed, including any "%" suffix.
            AgRule.BidValue = txtPercent.Text.Trim();

            if (radioAllConditions.Checked)
            {
                AgRule.ConditionType = "0";
            }
            else
            {
                AgRule.ConditionType = "1";
            }

            // Replaces the whole condition list with fresh AGConditon objects built from the rows.
            AgRule.AllConditions = getAllConditions();
        }
        /// <summary>
        /// 获取全部条件
        /// </summary>
        /// <returns></returns>
        private List<AGConditon> getAllConditions()
        {
            List<AGConditon> ruleConditionList = new List<AGConditon>();
            // Enumerates in Controls collection order, which follows insertion, not screen
            // position; a copied row inserted in the middle is added last, so it comes last in the
            // returned list.
            foreach (System.Windows.Forms.Control tmpc in panelCondition.Controls)
            {
                if (tmpc is RuleConditionControl)
                {
                    AGConditon ruleCondition = new AGConditon();
                    ruleCondition.TimeLevel = (tmpc as RuleConditionControl).TimeRange;
                    ruleCondition.Target = (tmpc as RuleConditionControl).Target;
                    ruleCondition.LogicSymbol = (tmpc as RuleConditionControl).LogicSymbol;
                    ruleCondition.TargetValue = (tmpc as RuleConditionControl).TargetValue;
                    // agRule is null only if no rule was supplied and Load did not run in "add"
                    // mode; then RuleKey is left unset.
                    if (agRule != null)
                    {
                        ruleCondition.RuleKey = agRule.RuleKey;
                    }
                    ruleCondition.SchemaKey = SchemaKey;
                    ruleConditionList.Add(ruleCondition);
                }
            }
            return ruleConditionList;
        }
        /// <summary>
        /// 操作菜单规则点击“复制规则”事件
        /// </summary>
        /// <param name="sender"></param>
        void rcc_RuleConditionCopyEvent(object sender)
        {
            // Inserts a duplicate directly below the source row: rows further down shift by one
            // row height and their SortIndex rises by one.
            RuleConditionControl rcc = sender as RuleConditionControl;
            sortindex++;
            RuleConditionControl tc = new RuleConditionControl();
            // Placed one row height below the source row's current Y.
            tc.Location = new System.Drawing.Point(5, rcc.Location.Y + tc.Height);

            // This loop runs before tc is added, so the new row is not shifted or renumbered
            // itself.
            foreach (System.Windows.Forms.Control tmpc in panelCondition.Controls)
            {
                if (tmpc is RuleConditionControl)
                {
                    if (tmpc.Top > rcc.Top)//在他下方的往下移
                    {
                        tmpc.Top = tmpc.Top + rcc.Height;
                        (tmpc as RuleConditionControl).SortIndex = (tmpc as RuleConditionControl).SortIndex + 1;
                    }
                    else if (tmpc.Top == rcc.Top)//序号是它下方的
                    {
                        // Only the source row has its Top equal to the source's Top, so the copy
                        // is numbered source + 1. For example, copying row 2 of 3 makes the copy 2
                        // + 1 = 3 and moves old row 3 to 4.
                        tc.SortIndex = rcc.SortIndex + 1;
                    }
                }
            }
            tc.Width = panelCondition.Width - 8;
            panelCondition.Controls.Add(tc);
            //为uc设置下拉框数据源
            tc.DTTimeRange = _dtTimeRange;
            // The data sources are assigned before the values are copied from the source row, in
            // the same order as addRuleSettings.
            tc.DTLogicSymbol = _dtFilterOprs;
            tc.DTTarget = _dtFilterCols;
            //设置默认值
            tc.TimeRange = rcc.TimeRange;
            tc.Target = rcc.Target;
            tc.LogicSymbol = rcc.LogicSymbol;
            tc.TargetValue = rcc.TargetValue;
            //设置事件
            tc.RuleConditionCopyEvent += new RuleConditionCopyEventHandler(rcc_RuleConditionCopyEvent);
            tc.RuleConditionDelEvent += new RuleConditionDelEventHandler(rcc_RuleConditionDelEvent);
        }

        /// <summary>
        /// 操作菜单规则点击“删除规则”事件
        /// </summary>
        /// <param name="sender"></param>
        void rcc_RuleConditionDelEvent(object sender)
        {
            // Rows below the deleted one move up by its height and are renumbered one lower,
            // closing the gap before the row is removed.
            RuleConditionControl rcc = sender as RuleConditionControl;
            foreach (System.Windows.Forms.Control tmpc in panelCondition.Controls)
            {
                if (tmpc is RuleConditionControl)
                {
                    if (tmpc.Top > rcc.Top)//在他下方的往上移
                    {
                        tmpc.Top = tmpc.Top - rcc.Height;
                        (tmpc as RuleConditionControl).SortIndex = (tmpc as RuleConditionControl).SortIndex - 1;
                    }
                }
            }
            panelCondition.Controls.Remove(rcc);
            // Keeps the counter equal to the last number after a removal.
            sortindex--;

        }

        private void btnModifyScope_ControlSelected(object sender)
        {
            // Opens the scope editor for this rule's key; the existing scope is passed in only in
            // "edit" mode.
            FrmScopeSettings form = new FrmScopeSettings();
            form.PageSource = "rule";
            form.RuleKey = AgRule.RuleKey;
            if (flag == "edit")
            {
                form.AllAgcellData = AgRule.Scope;
            }
            if (form.ShowDialog() == DialogResult.OK)
            {
                // The scope is written to AgRule as soon as the scope dialog returns OK, before
                // this form's own OK or cancel.
                AgRule.Scope = form.AllAgcellData;
                lblscoperange.Text = string.Format("共设置了{0}个关键词", AgRule.Scope.Count);
            }
        }
        /// <summary>
        /// 调价单选改变状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioBid_CheckedChanged(object sender, EventArgs e)
        {
            // Both bid inputs are enabled exactly when the bid action is selected.
            cmbplusminus.Enabled = txtPercent.Enabled = radioBid.Checked;
        }

        private void RuleSettings_Load(object sender, EventArgs e)
        {
            // Sets the initial enabled state directly because CheckedChanged fires only on a
            // change; in edit mode, init runs afterwards and selecting radioBid there raises
            // CheckedChanged.
            if (radioBid.Checked)
            {
                cmbplusminus.Enabled = true;
                txtPercent.Enabled = true;
            }
            else
            {
                cmbplusminus.Enabled = false;
                txtPercent.Enabled = false;
            }
            if (flag == "add")
            {
                agRule = new AGRule();
                // A new rule key is generated from SchemaKey through CLFunction.GetKey.
                agRule.RuleKey = CLFunction.GetKey(SchemaKey);
                agRule.SchemaKey = schemakey;
                cmbplusminus.SelectedIndex = 0;
            }
            else if (flag == "edit")
            {
                init();
            }
        }
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkAdd_Click(object sender, EventArgs e)
        {
            // Adds an empty row the same way addRuleSettings does, but without presetting any
            // values.
            initRuleConditionControl();

            RuleConditionControl tc = new RuleConditionControl();
            int count = panelCondition.Controls.Count;
            tc.Location = new System.Drawing.Point(5, count * tc.Height);
            sortindex++;
            tc.SortIndex = sortindex;
            tc.Width = panelCondition.Width - 8;
            panelCondition.AutoScrollPosition = new System.Drawing.Point(0, 0);
            panelCondition.Controls.Add(tc);
            //为uc设置下拉框数据源
            tc.DTTimeRange = _dtTimeRange;
            tc.DTLogicSymbol = _dtFilterOprs;
            tc.DTTarget = _dtFilterCols;

            //设置事件
            tc.RuleConditionCopyEvent += new RuleConditionCopyEventHandler(rcc_RuleConditionCopyEvent);
            tc.RuleConditionDelEvent += new RuleConditionDelEventHandler(rcc_RuleConditionDelEvent);
        }
    }
}
