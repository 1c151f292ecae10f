/*
 * Manages a list of schemes (AGSchema) and the ordered rules inside the focused one. Init loads
 * this user's local .schema files from directoryPath and the server list from baseSchemaSettings.
 * It fills dtSchema with the local rows plus rows for server schemes that have no local copy.
 * Focusing a scheme row makes it agSchema_current and rebuilds dtRule, whose sortindex column,
 * read through dvRule, gives the on-screen rule order. The rule buttons change AllRules and dtRule
 * together and set Modified; saving writes the scheme through CLSchema and zips it into a .schema
 * file, and upload and download exchange that file with the server. Running a check and
 * downloading use workthread and hand UI work back with Invoke.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;
using NorraTor.Entity;
using NorraTor.DataController.Condition;
using AGZip;

namespace NorraTor.DataViewer.Condition
{
    public partial class SchemeSettings : UserControl
    {
        #region 构造成员变量
        /// <summary>
        /// Display rows for the rules of agSchema_current. rkey links a row back to its AGRule, and
        /// sortindex holds the 1-based display position, which the rule buttons keep gap-free.
        /// </summary>
        DataTable dtRule = null;//规则缓存数据
        /// <summary>
        /// The rule grid binds to this view, sorted by sortindex, not to dtRule directly;
        /// rebuiltCurrentAgSchema also reads it to put AllRules into display order before saving.
        /// </summary>
        DataView dvRule = null;//规则缓存数据
        /// <summary>
        /// One row per listed scheme. The source column holds "Local" or "Service" and decides
        /// which buttons are enabled and whether the scheme can be deleted.
        /// </summary>
        DataTable dtSchema = null;//优化方案缓存数据
        /// <summary>
        /// Schemes read from this user's .schema files, plus those created or downloaded during the
        /// session.
        /// </summary>
        private List<AGSchema> agSchemaLocalList = null;
        /// <summary>
        /// Server schemes keyed by SchemaKey that have no local copy; downLoadfileData removes a
        /// key once that scheme has been stored locally.
        /// </summary>
        Dictionary<string, AGSchema> agSchemaSerPartDic = null;
        /// <summary>
        /// Set when a scheme row gains focus, by btnAddScheme and by a download; nearly every
        /// handler reads it without a null check, so they run only after a scheme is chosen.
        /// </summary>
        AGSchema agSchema_current = null;  //列表选择的优化方案
        /// <summary>
        /// The rule the rule buttons act on; getCurrentAgrule sets it from the focused rule row
        /// before edit, delete and copy.
        /// </summary>
        AGRule agRule_current = null; //列表选择的优化规则
        /// <summary>
        /// Set by name edits, scope changes and new schemes, and cleared after a save or a scheme
        /// delete; rule edits only set Modified on the scheme. btnAddScheme checks this flag before
        /// starting a new scheme.
        /// </summary>
        private bool modify = false; //判断是否更改优化方案，用以退出时，判断是否需要保存优化方案
        /// <summary>
        /// Ends with a backslash, so file names are appended straight to it throughout.
        /// </summary>
        private string directoryPath = NorraTor.Common.UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\AGSchema\\";
        /// <summary>
        /// Holds the .xml name built by setFileName; the matching .schema name is made by cutting
        /// its last four characters.
        /// </summary>
        private string filename = null;//方案文件名称
        /// <summary>
        /// add删除、edit编辑
        /// </summary>
        public string flag = "edit";
        /// <summary>
        /// Scheme name as last loaded or uploaded, kept apart from the edited name so that upload
        /// and download can find the file written under the earlier name.
        /// </summary>
        private string oldName = null;//判断名称是否已经发生改变
        /// <summary>
        /// Both fields are outputs of getConditionTypeAndOprtype and are read straight after each
        /// call to fill the condition and operation cells.
        /// </summary>
        string conditionDescribe = string.Empty;
        string oprtype = string.Empty;
        /// <summary>
        /// Gateway for server calls: scheme list, versions, names, upload, download and
        /// registration.
        /// </summary>
        private BaseSchemaSettings baseSchemaSettings = new BaseSchemaSettings();
        #endregion
        /// <summary>
        /// Builds the controls, then applies the shared column filter settings to both grid views.
        /// </summary>
        public SchemeSettings()
        {
            InitializeComponent();
            NorraTor.DataViewer.DataViewer.CustomFilterSetting.SetGridViewColumnFilter(this.gridView1);    
            NorraTor.DataViewer.DataViewer.CustomFilterSetting.SetGridViewColumnFilter(this.gridSchemaView);
        }
        /// <summary>
        /// close
        /// </summary>
        public void CloseThread()
        {
            // workthread holds only the most recently started run or download thread, so only that
            // one is stopped.
            if (workthread != null)
            {
                workthread.Abort();
            }
        }

        #region 新建优化规则
        /// <summary>
        /// Adds a rule through the rule dialog. The name box must not be empty and is copied into
        /// the scheme first; the dialog gets the scheme key and the names of the other rules. On OK
        /// the new rule is appended to AllRules and to dtRule.
        /// </summary>
        private void btnNew_ControlSelected(object sender)
        {
            if (agSchema_current == null) return;
            if (string.IsNullOrEmpty(this.txtName.Text.Trim()))
            {
                InfoBox.Show("优化方案名不能为空！");
                return;
            }
            agSchema_current.Name = this.txtName.Text.Trim();
            FrmRuleSettings frm = new FrmRuleSettings();
            frm.SchemaKey = agSchema_current.SchemaKey;
            frm.AllRulesNameInCurrentSchema = GetAllRulesNameInCurrentSchema();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                agSchema_current.Modified = 1;
                // A scheme read from a file may carry no rule list, so one is created before the
                // first add.
                if (agSchema_current.AllRules == null)
                {
                    agSchema_current.AllRules = new List<AGRule>();
                }
                agSchema_current.AllRules.Add(frm.AgRule);
                // RuleCount is a stored counter shown by getSummary, so it is refreshed by hand
                // after every change to AllRules.
                this.agSchema_current.RuleCount = this.agSchema_current.AllRules.Count;
                this.agRule_current = frm.AgRule;
                // Fills conditionDescribe and oprtype for the row added below.
                getConditionTypeAndOprtype(agRule_current);
                // A rule without its own scope shows a fixed text saying it uses the scheme's
                // scope; otherwise the row shows its keyword count.
                if (this.agRule_current.Scope==null||this.agRule_current.Scope.Count == 0)
                {
                    // sortindex is Rows.Count + 1, which places the rule last: with three rules
                    // the new one gets 4.
                    dtRule.Rows.Add(this.dtRule.Rows.Count + 1, this.agRule_current.RuleKey, this.agRule_current.Name, "未设置（默认优化方案的应用范围）", "删除", "编辑", "复制", conditionDescribe, oprtype);
                }
                else
                {
                    dtRule.Rows.Add(this.dtRule.Rows.Count + 1, this.agRule_current.RuleKey, this.agRule_current.Name, string.Format("共设置了{0}个关键词", this.agRule_current.Scope.Count), "删除", "编辑", "复制",conditionDescribe,oprtype);
                }
                this.btnDel.Enabled = this.btnEdit.Enabled = this.btnCopy.Enabled = true;
                // Focuses the new last row so that edit, delete and copy act on it.
                this.gridView1.MoveLast();
                getSummary();
            }
        }
        #endregion

        #region 获得当前优化方案下的所有规则名
        /// <summary>
        /// 获得当前优化方案下的所有规则名
        /// </summary>
        /// <returns></returns>
        private List<string> GetAllRulesNameInCurrentSchema()
        {
            // Returns the names of every rule in the current scheme except the one whose RuleKey
            // equals agRule_current's, so a rule being edited is not compared with its own name.
            // AllRules must not be null here.
            List<string> list = new List<string>();
            if (this.agSchema_current.AllRules.Count != 0)
            {
                for (int i = 0; i < agSchema_current.AllRules.Count; i++)
                {
                    if (agRule_current == null || agSchema_current.AllRules[i].RuleKey != agRule_current.RuleKey)
                    {
                        list.Add(agSchema_current.AllRules[i].Name);
                    }
                }
            }
            return list;
        }
        #endregion

        #region 获得所有的优化方案名
        /// <summary>
        /// 获得所有的优化方案名
        /// </summary>
        /// <returns></returns>
        private List<string> GetAllSchemaName()
        {
            // Returns the names of the local schemes other than the current one, compared by
            // SchemaKey; server-only schemes are not included. checkSchema uses the result to
            // reject a duplicate name.
            List<string> list = new List<string>();
            if (agSchemaLocalList != null && agSchemaLocalList.Count != 0)
            {
                for (int i = 0; i < agSchemaLocalList.Count; i++)
                {
                    if (agSchemaLocalList[i].SchemaKey != agSchema_current.SchemaKey)
                    {
                       list.Add(agSchemaLocalList[i].Name);
                    }
                }
            }
            return list;
        }
        #endregion

        #region 初始化 绑定dt到grid
        /// <summary>
        /// Loads all scheme data and can run off the UI thread, since control changes go through
        /// Invoke; btnAddScheme stays disabled until loading ends. The tables and grid bindings are
        /// built first, then the local files are read, then server schemes not found locally by
        /// SchemaKey are collected, and useEmbeddedNavigator fills dtSchema from both sets.
        /// </summary>
        public void Init()
        {         
            this.Invoke(new MethodInvoker(() =>
            {
                btnAddScheme.Enabled = false;
            }));
            
            initDtRule();
            initDtSchema();
            // Every scheme known to the server, local copies included; they are filtered against
            // the local list below.
            List<AGSchema> allAgSchema = baseSchemaSettings.GetALlAGSchema();
            agSchemaLocalList = new List<AGSchema>();
            getAllSchemaFromXml();
            agSchemaSerPartDic = new Dictionary<string, AGSchema>();// 当前列表中显示的服务器方案
            List<AGSchema> finalList = new List<AGSchema>();
            if (allAgSchema != null)
            {
                for (int i = 0; i < allAgSchema.Count; i++)
                {
                    // Linear scan of the local list for each server scheme: L local and S server
                    // schemes take up to L×S key comparisons.
                    bool ifExist = false;
                    if (agSchemaLocalList != null)
                    {
                        for (int j = 0; j < agSchemaLocalList.Count; j++)
                        {
                            if (agSchemaLocalList[j].SchemaKey == allAgSchema[i].SchemaKey)
                            {
                                ifExist = true;
                                break;
                            }
                        }
                    }
                    if (!ifExist)
                    {
                        // Dictionary.Add throws if two server schemes share a SchemaKey.
                        agSchemaSerPartDic.Add(allAgSchema[i].SchemaKey, allAgSchema[i]);
                    }
                }
            }
            useEmbeddedNavigator();
            this.Invoke(new MethodInvoker(() =>
            {
                btnAddScheme.Enabled = true;
            }));
        }
        /// <summary>
        /// Rebuilds agSchemaLocalList from directoryPath. A path is kept only if it begins with
        /// directoryPath + current user name + '^', ends with .schema in any letter case, splits on
        /// '^' into exactly three parts, and CLSchema can read a scheme from it. For user bob,
        /// '…\bob^A^B.schema' qualifies, while '…\bob^A.schema' has two parts and is skipped.
        /// </summary>
        private void getAllSchemaFromXml()
        {
            agSchemaLocalList = new List<AGSchema>();
            string[] newarr = this.getAllFileName();
            if (newarr != null && newarr.Length > 0)
            {
                // One reader is reused for all files: FileName is set before each read and
                // CurrentAGSchema is taken right after it.
                CLSchema cls = new CLSchema();
                AGSchema ags = null;
                for (int i = 0; i < newarr.Length; i++)
                {
                    if (!newarr[i].StartsWith(directoryPath + NorraTor.Common.UserInfoHelper.GetInstance().Account.UserName + "^"))
                    {
                        continue;
                    }
                    if (!newarr[i].ToLower().Trim().EndsWith(".schema")) continue;
                    string[] tempLarr = newarr[i].Split('^');
                    if (tempLarr.Length != 3) continue;
                    cls.FileName = newarr[i];
                    cls.GetSchemaFromXml();
                    ags = cls.CurrentAGSchema;
                    if (ags == null) continue;
                    agSchemaLocalList.Add(ags);
                }
            }
        }
        /// <summary>
        /// Lists files only, not subfolders; Directory.GetFiles throws when the folder does not
        /// exist.
        /// </summary>
        private string[] getAllFileName()
        {
            // Named as directoryPath + file name, as Windows returns them (Mono puts a '/' after the backslashed folder).
            return Directory.GetFiles(directoryPath).Select(f => directoryPath + Path.GetFileName(f)).ToArray();
        }
        /// <summary>
        /// 初始化优化方案dt
        /// </summary>
        private void initDtSchema()
        {
            // All four columns are untyped strings, so version is stored as text.
            this.dtSchema = new DataTable();
            this.dtSchema.Columns.Add("schemakey");
            this.dtSchema.Columns.Add("name");
            this.dtSchema.Columns.Add("source");
            this.dtSchema.Columns.Add("version");
            bindingDTSchemaToDS();
        }
        /// <summary>
        /// 初始化规则dt
        /// </summary>
        private void initDtRule()
        {
            // sortindex is typed int so that dvRule sorts numerically (10 after 9) and Select
            // filters compare numbers. The del, edit and copy columns only hold fixed captions.
            this.dtRule = new DataTable();
            this.dtRule.Columns.Add("sortindex", typeof(int));
            this.dtRule.Columns.Add("rkey");
            this.dtRule.Columns.Add("rulename");
            this.dtRule.Columns.Add("applyscope");
            this.dtRule.Columns.Add("del");
            this.dtRule.Columns.Add("edit");
            this.dtRule.Columns.Add("copy");
            this.dtRule.Columns.Add("condition");
            this.dtRule.Columns.Add("operation");
            // The sort is set once here and keeps applying as rows change, so swapping sortindex
            // values reorders the grid at once.
            this.dvRule = new DataView(this.dtRule);
            this.dvRule.Sort = "sortindex";
            this.bindingDVRuleToDS();
        }
        /// <summary>
        /// 绑定Rule
        /// </summary>
        private void bindingDVRuleToDS()
        {
            // Off the UI thread it posts itself again with BeginInvoke and returns at once, so the
            // binding may happen after Init has moved on.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DVRuleToDSDelegate(bindingDVRuleToDS));
            }
            else
            {
                grid.DataSource = this.dvRule;
            }
        }

        /// <summary>
        /// 绑定Schema
        /// </summary>
        private void bindingDTSchemaToDS()
        {
            // Uses the same self re-posting pattern as bindingDVRuleToDS, for the scheme grid.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DTSchemaToDSDelegate(bindingDTSchemaToDS));
            }
            else
            {
                gridSchema.DataSource = this.dtSchema;
            }
        }

        /// <summary>
        /// 初始化导航栏
        /// </summary>
        private void useEmbeddedNavigator()
        {
            // Runs on the UI thread and fills dtSchema: local schemes first with source Local,
            // then server-only schemes with source Service, each name followed by its version in
            // brackets. When both sets are empty it disables the right panel and the delete
            // button.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new UseEmbeddedNavigatorDelegate(useEmbeddedNavigator));
            }
            else
            {
                if ((agSchemaLocalList != null && agSchemaLocalList.Count != 0) || (agSchemaSerPartDic != null && agSchemaSerPartDic.Keys.Count != 0))
                {
                    for (int i = 0; i < agSchemaLocalList.Count; i++)
                    {
                        // The display name is Name + ' ( 本地V' + Version + ' )';
                        // gridSchemaView_FocusedRowChanged gets the plain name back by cutting at
                        // the first '(' ('Plan ( 本地V2 )' gives 'Plan'). A name that itself
                        // contains '(' is cut at that character.
                        dtSchema.Rows.Add(new object[] { agSchemaLocalList[i].SchemaKey, agSchemaLocalList[i].Name + " ( 本地V" + agSchemaLocalList[i].Version + " )", "Local", agSchemaLocalList[i].Version });
                    }
                    if (agSchemaSerPartDic.Keys.Count != 0)
                    {
                        foreach (string key in agSchemaSerPartDic.Keys)
                        {
                            dtSchema.Rows.Add(new object[] { agSchemaSerPartDic[key].SchemaKey, agSchemaSerPartDic[key].Name + " ( V" + agSchemaSerPartDic[key].Version + " )", "Service", agSchemaSerPartDic[key].Version });
                        }
                    }
                    gridSchema.UseEmbeddedNavigator = true;
                }
                else
                {
                    pnlRight.Enabled = false;
                    btnDelScheme.Enabled = false;
                }
            }
        }
        #endregion

        #region 导入范围
        /// <summary>
        /// Opens the scope dialog on the scheme's current scope. On OK the returned scope replaces
        /// it, ScopeCount and the label are refreshed, and modify and Modified are both set.
        /// </summary>
        private void btnImport_ControlSelected(object sender)
        {
            if (agSchema_current == null) return;
            FrmScopeSettings frm = new FrmScopeSettings();
            frm.AllAgcellData = agSchema_current.Scope;
            frm.PageSource = "schema";
            if (frm.ShowDialog() == DialogResult.OK)
            {
                agSchema_current.Scope = frm.AllAgcellData;
                agSchema_current.ScopeCount = frm.AllAgcellData.Count;
                setScopeText();
                modify = true;
                agSchema_current.Modified = 1;
                getSummary();
            }
        }
        #endregion

        #region 获得当前优化规则
        /// <summary>
        /// Points agRule_current at the AllRules entry whose RuleKey equals the focused row's rkey.
        /// It leaves agRule_current unchanged when no row is focused or no rule matches.
        /// </summary>
        private void getCurrentAgrule()
        {
            DataRow dr = this.gridView1.GetFocusedDataRow();
            if (dr == null) return;
            if (agSchema_current.AllRules != null&&agSchema_current.AllRules.Count!=0)
            {                
                for (int i = 0; i < agSchema_current.AllRules.Count; i++)
                {
                    if (agSchema_current.AllRules[i].RuleKey == dr["rkey"].ToString())
                    {
                        agRule_current = agSchema_current.AllRules[i];
                        break;
                    }
                }
            }                       
        }
        #endregion

        #region 优化规则列表  gridview行改变
        
        /// <summary>
        /// Enables moving up above position 1 and moving down above the last position. With three
        /// rows and focus on sortindex 3, up is on and down is off. It is also called with null
        /// arguments after reorders and deletes, which is why it reads the focused row and ignores
        /// e.
        /// </summary>
        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {           
            DataRow dr = this.gridView1.GetFocusedDataRow();
            if (dr == null) return;
            int index = int.Parse(dr["sortindex"].ToString());
            ///置顶按钮是否启用
            this.btnTop.Enabled = index > 1;
            ///下移按钮是否启用
            this.btnDown.Enabled = index < this.dtRule.Rows.Count;
        }
        #endregion

        #region 复制优化规则
        /// <summary>
        /// 复制优化规则
        /// </summary>
        private AGRule copyRule()
        {           
            // Builds a copy of agRule_current: a new name from NewRuleNameBycopy, a RuleKey made
            // from SchemaKey + '_' + that name, and new AGConditon objects tied to the new
            // RuleKey. The operation and bid settings are taken over unchanged. AllConditions of
            // the source must not be null.
            AGRule agRule = new AGRule();         
            agRule.Name = NewRuleNameBycopy();
            // Because names inside a scheme differ, the key input SchemaKey_name differs for each
            // rule of the scheme.
            agRule.RuleKey = Function.CLFunction.GetKey(agRule_current.SchemaKey + "_" + agRule.Name);
            agRule.SchemaKey = agRule_current.SchemaKey;
            agRule.Scope = agRule_current.Scope;
            if (agRule_current.AllConditions.Count != 0)
            {
                AGConditon[] agcon = new AGConditon[agRule_current.AllConditions.Count];
                for (int i = 0; i < agRule_current.AllConditions.Count; i++)
                {
                    agcon[i] = new AGConditon();
                    agcon[i].LogicSymbol = agRule_current.AllConditions[i].LogicSymbol;
                    agcon[i].RuleKey = agRule.RuleKey;
                    agcon[i].SchemaKey = agRule_current.AllConditions[i].SchemaKey;
                    agcon[i].Target = agRule_current.AllConditions[i].Target;
                    agcon[i].TargetValue = agRule_current.AllConditions[i].TargetValue;
                    agcon[i].TimeLevel = agRule_current.AllConditions[i].TimeLevel;
                    // Condition IDs are carried over only while flag is "edit".
                    if (this.flag == "edit")
                    {
                        agcon[i].ID = agRule_current.AllConditions[i].ID;
                    }
                }
                agRule.AllConditions = agcon.ToList();
            }
            agRule.OprType = agRule_current.OprType;
            agRule.BidType = agRule_current.BidType;
            agRule.BidValue = agRule_current.BidValue;
            agRule.ConditionType = agRule_current.ConditionType;           
            return agRule;
        }
        #endregion

        #region 复制时获得新的优化规则名
        /// <summary>
        /// 复制时获得新的优化规则名
        /// </summary>
        /// <returns></returns>
        private string NewRuleNameBycopy()
        {
            // Appends '1' until the candidate matches no other rule name: copying 'A' while 'A1'
            // and 'A11' exist gives 'A111'. The source's own name is left out of the list, which
            // has no effect because each candidate is longer than it.
            List<string> newrulename = GetAllRulesNameInCurrentSchema();
            string name = this.agRule_current.Name + "1";
            if (newrulename.Count != 0)
            {
                while (newrulename.Contains(name))
                {
                    name += "1";
                }
            }
            return name;
        }
        #endregion  

        #region 置顶
        /// <summary>
        /// Swaps sortindex with the row one position above; dvRule re-sorts at once, so the focused
        /// row moves up. AllRules keeps its old order until rebuiltCurrentAgSchema runs at save
        /// time. Focus on 3 exchanges values with the row at 2.
        /// </summary>
        private void btnTop_ControlSelected(object sender)
        {
            DataRow dr = this.gridView1.GetFocusedDataRow();
            if (dr == null) return;
            int index = int.Parse(dr["sortindex"].ToString());
            // A numeric filter on the int column, for example "sortindex=2".
            DataRow[] rowsAbove = dtRule.Select("sortindex=" + (index - 1));
            if (rowsAbove != null && rowsAbove.Length > 0)
            {
                rowsAbove[0]["sortindex"] = index;
                dr["sortindex"] = index - 1;
                index--;
                // Refreshes the move buttons for the focused row's new position.
                this.gridView1_FocusedRowChanged(null, null);
            }
            // The scheme is marked changed even when no row was above.
            agSchema_current.Modified = 1;
        }
        #endregion

        #region 下移
        /// <summary>
        /// Mirrors btnTop_ControlSelected downward: the focused row trades sortindex with the row
        /// one position below.
        /// </summary>
        private void btnDown_ControlSelected(object sender)
        {
            DataRow dr = this.gridView1.GetFocusedDataRow();
            if (dr == null) return;
            int index = int.Parse(dr["sortindex"].ToString());
            // The number is quoted here ('4'); DataTable filter expressions convert the literal to
            // the int column's type before comparing.
            DataRow[] rowsBelow = dtRule.Select("sortindex='" + (index + 1) + "'");
            if (rowsBelow != null && rowsBelow.Length > 0)
            {
                rowsBelow[0]["sortindex"] = index;
                dr["sortindex"] = index + 1;
                index ++;
                this.gridView1_FocusedRowChanged(null, null);
            }
            agSchema_current.Modified = 1;
        }
        #endregion

        #region 删除优化方案
        /// <summary>
        /// Deletes the focused scheme only when it is local and a scheme is current. With flag
        /// "add" (created in this session and not yet written) it is only dropped from memory and
        /// the grid. Otherwise its .schema file is deleted first, and a failure there keeps the
        /// list unchanged and shows a message.
        /// </summary>
        private void btnDelScheme_ControlSelected(object sender)
        {
            DataRow drScheme = this.gridSchemaView.GetFocusedDataRow();
            if (drScheme == null) return;
            if (agSchema_current == null || drScheme["source"].ToString().Trim().ToLower() != "local") return;
            {
                if (InfoBox.Show(string.Format("确定要删除优化方案{0}吗？", drScheme["name"].ToString()), "提示", "确定", "取消") == DialogResult.OK)
                {
                    this.Cursor = Cursors.WaitCursor;
                    if (this.flag == "add")
                    {
                        this.agSchemaLocalList.Remove(agSchema_current);
                        this.dtSchema.Rows.Remove(drScheme);
                        this.dtRule.Clear();
                        if (this.dtSchema.Rows.Count == 0)
                        {
                            agSchema_current = null;
                        }
                        this.agRule_current = null;
                        this.modify = false;
                        if (this.agSchemaLocalList.Count == 0)
                        {
                            this.txtName.Text = string.Empty;
                            this.lblScope.Text = "应用范围：(未设置)";
                            this.pnlRight.Enabled = false;
                            this.btnDelScheme.Enabled = false;
                        }
                        InfoBox.Show("删除成功！");
                    }
                    else
                    {
                        try
                        {
                            setFileName();
                            // filename comes from setFileName with '.xml', so cutting four
                            // characters and adding '.schema' names the stored file: 'X.xml'
                            // becomes 'X.schema'.
                            File.Delete(this.directoryPath + this.filename.Substring(0, this.filename.Length - 4) + ".schema");
                            this.agSchemaLocalList.Remove(agSchema_current);
                            this.dtSchema.Rows.Remove(drScheme);
                            this.dtRule.Clear();
                            ///当agschema的个数为0时，置为null，设置各个控件为disabled
                            if (this.dtSchema.Rows.Count == 0)
                            {
                                agSchema_current = null;
                            }                            
                            this.agRule_current = null;
                            ///当列表中的数据为空时，清空名称文本框和应用范围
                            if (this.agSchemaLocalList.Count == 0)
                            {
                                this.txtName.Text = string.Empty;
                                this.lblScope.Text = "应用范围：(未设置)";
                                this.pnlRight.Enabled = false;
                                this.btnDelScheme.Enabled = false;
                            }
                            InfoBox.Show("删除成功！");
                            this.modify = false;                      
                        }
                        catch (Exception)
                        {
                            InfoBox.Show("删除失败！");
                        }
                    }
                    // The right panel stays usable only while local schemes remain.
                    this.pnlRight.Enabled = this.agSchemaLocalList.Count > 0;
                    this.Cursor = Cursors.Default;                    
                }
            }
        }
        #endregion

        #region 新建优化方案
        /// <summary>
        /// 新的优化方案
        /// </summary>
        private void btnAddScheme_ControlSelected(object sende)
        {
            // With unsaved changes, the current scheme must pass checkSchema and the user must
            // agree to upload it; cancelling abandons the new scheme. The new scheme gets the
            // user's CID, an empty rule list, Version 1 and Status "0", and is added both to
            // agSchemaLocalList and as a nameless Local row.
            if (this.modify)
            {
                if (!checkSchema()) return;
                if (InfoBox.Show("当前方案未保存，是否保存？", "提示", "确定", "取消") == DialogResult.OK)
                {
                    this.upLoading();
                }
                else
                {
                    return;
                }
            }                     
            AGSchema ags = new AGSchema();
            ags.SchemaKey = Function.CLFunction.GetKey(string.Empty);
            ags.CID = NorraTor.Common.UserInfoHelper.GetInstance().Account.UserCID;
            ags.AllRules = new List<AGRule>();
            this.agSchemaLocalList.Add(ags);
            agSchema_current = ags;
            agSchema_current.Modified = 1;
            agSchema_current.Version = 1;
            // Status "0" marks a scheme that has never been written; upLoading writes such a
            // scheme before uploading it.
            agSchema_current.Status = "0";
            agSchema_current.CreateTime = DateTime.Now;
            agSchema_current.UpdateTime = DateTime.Now;
            // flag "add" makes btnDelScheme drop this scheme without touching disk.
            this.flag = "add";          
            DataRow dr = this.dtSchema.NewRow();            
            dr["schemakey"] = ags.SchemaKey;
            dr["source"] = "Local";
            dr["version"] = agSchema_current.Version.ToString();
            this.dtSchema.Rows.Add(dr);
            // Focuses the new row so the right panel edits the new scheme.
            this.gridSchemaView.MoveLast();
            modify = true;
            pnlRight.Enabled = true;
            getSummary();
        }
        #endregion

        #region 保存优化方案
        /// <summary>
        /// Copies the trimmed name box into the scheme and writes it; upLoading calls this and
        /// stops when it returns false, which happens without a current scheme or when writing
        /// fails.
        /// </summary>
        private bool btnSaveScheme_ControlSelected()
        {
            if (agSchema_current == null) return false;           
            agSchema_current.Name = this.txtName.Text.Trim();
           return  btnSaveSchemeBeforeNewRule();
        }
        /// <summary>
        /// Builds the .xml name from Name and Version through GetSchemeFileName. Without a current
        /// scheme it leaves the earlier filename in place.
        /// </summary>
        private void setFileName()
        {
            if (this.agSchema_current == null) return;
            this.filename = NorraTor.Common.Function.GetSchemeFileName(this.agSchema_current.Name, this.agSchema_current.Version, ".xml");
        }
        /// <summary>
        /// Reorders AllRules to match the grid by walking dvRule in sortindex order and taking the
        /// rule with each row's rkey; a rule with no row is left out. Grid order k2, k1 over
        /// AllRules [k1, k2] gives [k2, k1].
        /// </summary>
        private void rebuiltCurrentAgSchema()
        {
            if (this.agSchema_current == null) return;
            List<AGRule> agrules = this.agSchema_current.AllRules;
            if (agrules != null && agrules.Count > 0)
            {
                List<AGRule> agrules2 = new List<AGRule>();
                for (int i = 0; i < dvRule.Count; i++)
                {
                    for (int j = 0; j < agrules.Count; j++)
                    {
                        if (dvRule[i]["rkey"].ToString() == agrules[j].RuleKey)
                        {
                            agrules2.Add(agrules[j]);
                            break;
                        }
                    }
                }
                this.agSchema_current.AllRules = agrules2;
            }
        }
        /// <summary>
        /// Writes the current scheme: CLSchema saves it under filename, and the file of that name
        /// in the temp folder is zipped into directoryPath as the .schema file, then removed.
        /// Status "1" and Modified 0 are set before the write, and flag and modify are reset after
        /// it. Any exception shows a message and returns false.
        /// </summary>
        private bool btnSaveSchemeBeforeNewRule()
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                setFileName();
                CLSchema cls = new CLSchema();
                cls.FileName = this.filename;
                // Must run before the save so the stored rule order matches what the grid shows.
                rebuiltCurrentAgSchema();
                this.agSchema_current.Status = "1";
                this.agSchema_current.Modified = 0;
                cls.CurrentAGSchema = this.agSchema_current;
                cls.SaveSchemaToXml();
                this.Cursor = Cursors.Default;
                this.flag = "edit";
                this.modify = false;
                string v = Path.GetTempPath() + "\\" + filename;
                // Drops the four-character '.xml': 'X.xml' gives 'X', and the zip is written as
                // 'X.schema'.
                string name = filename.Substring(0, filename.Length - 4);
                ///相当于改为zip压缩文件
                Zip.ZipFile(v, directoryPath + name + ".schema");
                File.Delete(v);
                return true;
            }
            catch (Exception)
            {
                InfoBox.Show("保存失败！");
                this.Cursor = Cursors.Default;
                return false;
            }

        }
        #endregion

        /// <summary>
        /// Checks run before a new scheme, a run or an upload: the name must not be empty, must not
        /// equal another local scheme's name, and Scope must not be null (an empty list passes).
        /// The first failure shows a message and returns false.
        /// </summary>
        private bool checkSchema()
        {
            if (string.IsNullOrEmpty(this.txtName.Text.Trim()))
            {
                InfoBox.Show("优化方案名不能为空！");
                return false;
            }
            List<string> allschemaname = GetAllSchemaName();
            if (allschemaname.Count != 0)
            {
                if (allschemaname.Contains(this.txtName.Text.Trim()))
                {
                    InfoBox.Show("此优化方案名已存在！");
                    return false;
                }
            }
            if (agSchema_current.Scope == null)
            {
                InfoBox.Show("优化方案应用范围不能为空！");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 设置应用范围d的text
        /// </summary>
        private void setScopeText()
        {
            // Shows the keyword count of the scheme's scope, or the unset text when there is no
            // scheme, no scope or an empty scope.
            if (this.agSchema_current != null && this.agSchema_current.Scope != null && this.agSchema_current.Scope.Count > 0)
            {
                this.lblScope.Text = string.Format("应用范围：共设置了{0}个关键词", this.agSchema_current.Scope.Count);
            }
            else
            {
                this.lblScope.Text = "应用范围：(未设置)";
            }
        }
        /// <summary>
        /// 修改方案名称时，schema也应发生改变
        /// </summary>
        private void txtName_TextChanged(object sender, EventArgs e)
        {
            // Copies the name box into the focused scheme row and into the scheme. The row shows
            // the name plus ' ( 本地V' or ' ( V', the version and ' )' depending on source. An empty
            // box blanks the row but leaves Name as it was, and modify is set on every change.
            DataRow dr = this.gridSchemaView.GetFocusedDataRow();
            if (dr == null) return;
            string source = string.Empty;
            if(dr["source"].ToString().Trim().ToLower()=="local")
            {
                source = "本地V";
            }
            else
            {
                source = "V";
            }
            if (string.IsNullOrEmpty(this.txtName.Text.Trim()))
            {
                dr["name"] = "";
            }
            else
            {
                // Text 'Plan' on a local scheme at Version 2 shows 'Plan ( 本地V2 )'.
                dr["name"] = this.txtName.Text + " ( " + source + this.agSchema_current.Version + " )";
                agSchema_current.Name = this.txtName.Text.Trim();
                getSummary();
                agSchema_current.Modified = 1;
            }
            this.modify = true;
        }
        /// <summary>
        /// schema列表选择改变后，schema内的其他控件也应对应改变
        /// </summary>
        private void gridSchemaView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Loads the focused scheme into the right panel and returns early when no schemes are
            // known. The name-change handler is detached while the name box is filled, so that
            // loading is not counted as an edit.
            if ((this.agSchemaLocalList == null || this.agSchemaLocalList.Count == 0) && (this.agSchemaSerPartDic == null || this.agSchemaSerPartDic.Keys.Count == 0)) return;
            DataRow dr = this.gridSchemaView.GetFocusedDataRow();
            if (dr == null) return;
            this.grid.UseEmbeddedNavigator = false;
            this.txtName.TextChanged -= new EventHandler(this.txtName_TextChanged);

            this.Cursor = Cursors.WaitCursor;
            // Only the part before the first '(' is the scheme name, so the version suffix is
            // stripped.
            var arr = dr["name"].ToString().Trim().Split('(');
            this.txtName.Text = oldName = arr[0].Trim();
            if (this.agSchemaLocalList.Count <= 0 && this.agSchemaSerPartDic.Count <= 0) return;
            for (int i = 0; i < this.agSchemaLocalList.Count; i++)
            {
                // Local schemes are found by SchemaKey; dtRule is rebuilt in AllRules order, so
                // the sortindex values become 1..n again.
                if (this.agSchemaLocalList[i].SchemaKey == dr["schemakey"].ToString())
                {
                    this.agSchema_current = this.agSchemaLocalList[i];                  
                    this.dtRule.Clear();
                    if (agSchema_current.AllRules != null)
                    {
                        for (int j = 0; j < agSchema_current.AllRules.Count; j++)
                        {
                            AGRule agrule = agSchema_current.AllRules[j];
                            getConditionTypeAndOprtype(agrule);
                            if (this.agSchema_current.AllRules[j].Scope == null || this.agSchema_current.AllRules[j].Scope.Count == 0)
                            {
                                dtRule.Rows.Add(new object[] { j + 1, this.agSchema_current.AllRules[j].RuleKey, this.agSchema_current.AllRules[j].Name, "未设置（默认优化方案的应用范围）", "删除", "编辑", "复制", conditionDescribe, oprtype });
                            }
                            else
                            {
                                dtRule.Rows.Add(new object[] { j + 1, this.agSchema_current.AllRules[j].RuleKey, this.agSchema_current.AllRules[j].Name, string.Format("共设置了{0}个关键词", this.agSchema_current.AllRules[j].Scope.Count), "删除", "编辑", "复制", conditionDescribe, oprtype });
                            }
                        }
                    }
                    setScopeText();
                    break;
                }
            }
            // Only local schemes get the editing, run and upload buttons; AllRules must not be
            // null on this path.
            if (dr["source"].ToString().Trim().ToLower() == "local")
            {
                this.btnImport.Enabled = true;
                this.btnNew.Enabled = true;
                this.btnRun.Enabled = true;
                this.btnupLoading.Enabled = true;

                if (agSchema_current.AllRules.Count > 0)
                {
                    this.btnEdit.Enabled = true;
                    this.btnCopy.Enabled = true;
                    this.btnDel.Enabled = true;
                    // With a single rule there is nothing to move; with more, the move buttons
                    // follow the focused row.
                    if (agSchema_current.AllRules.Count == 1)
                    {
                        this.btnTop.Enabled = false;
                        this.btnDown.Enabled = false;
                    }
                    else
                    {
                        this.gridView1_FocusedRowChanged(null, null);
                    }
                }
                else
                {
                    this.btnEdit.Enabled = false;
                    this.btnCopy.Enabled = false;
                    this.btnDel.Enabled = false;
                    this.btnTop.Enabled = false;
                    this.btnDown.Enabled = false;
                }
            }
            ///当前优化方案也可能存在于服务列表中
            foreach (string key in this.agSchemaSerPartDic.Keys)
            {
                // A server match overrides the local lookup: agSchema_current becomes the server
                // object, every editing button is turned off and the rule table is emptied.
                if (this.agSchemaSerPartDic[key].SchemaKey == dr["schemakey"].ToString())
                {
                    controlEnabled(false);
                    this.agSchema_current = this.agSchemaSerPartDic[key];
                    dtRule.Clear();
                }
            }
            getSummary();
            this.Cursor = Cursors.Default;
            // Reattached only after the box has been filled, so later typing is counted as an edit
            // again.
            this.txtName.TextChanged += new EventHandler(this.txtName_TextChanged);
            // The row-count navigator is shown only when there are rules to count.
            if (dtRule != null && dtRule.Rows.Count > 0)
            {
                this.grid.UseEmbeddedNavigator = true;
            }
        }
        /// <summary>
        /// Enables or disables every button that edits, runs or uploads the current scheme.
        /// </summary>
        private void controlEnabled(bool enabled)
        {
            this.btnImport.Enabled = enabled;
            this.btnDelScheme.Enabled = enabled;
            this.btnNew.Enabled = enabled;
            this.btnEdit.Enabled = enabled;
            this.btnDel.Enabled = enabled;
            this.btnCopy.Enabled = enabled;
            this.btnTop.Enabled = enabled;
            this.btnDown.Enabled = enabled;
            this.btnRun.Enabled = enabled;
            this.btnupLoading.Enabled = enabled;
        }
        /// <summary>
        /// Validates the scheme, then shows a progress bar, disables both panels and runs
        /// AGCheckCondition.CheckSchma on workthread. A null result counts as zero rows; the count
        /// is shown, and when rows were found FrmRuleResults opens modally on the UI thread.
        /// </summary>
        private void btnRun_ControlSelected(object sender)
        {
            if (agSchema_current == null) return;
            if (!checkSchema()) return;
           
            this.progressBar.Init("运行规则", "正在预检规则", 0, 0, 100);
            // Centers the bar: at the designed size ((989 − 407) / 2, (509 − 96) / 2) = (291,
            // 206), the same point the designer uses.
            this.progressBar.Location = new System.Drawing.Point((this.Size.Width - this.progressBar.Size.Width) / 2, (this.Size.Height - this.progressBar.Size.Height) / 2);
            this.progressBar.Visible = true;
            this.groupBox.Enabled = this.pnlRight.Enabled = false;
            workthread = new Thread(() => 
            {
                AGCheckCondition agCheckCondition = new AGCheckCondition();
                agCheckCondition.AGProgressBar = progressBar;
                DataTable dtData = agCheckCondition.CheckSchma(agSchema_current);
               
              
                this.Invoke(new MethodInvoker(() =>
                {
                    this.progressBar.Visible = false;
                    this.groupBox.Enabled = this.pnlRight.Enabled = true;
                }));
                if (dtData == null)
                {
                    dtData = new DataTable();
                }
                // Invoke passes the text as the Action's argument, so InfoBox.Show runs on the UI
                // thread.
                this.Invoke(new Action<string>(s => InfoBox.Show(s)), "运行完毕！\r\n" + string.Format("共筛选到{0}个可执行记录!", dtData.Rows.Count));
                if (dtData.Rows.Count > 0)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        FrmRuleResults frm=new FrmRuleResults();
                        frm.AllData=dtData;
                        frm.AllConditionCol = agCheckCondition.AllConditionCol;
                        frm.ShowDialog();

                    }));
                }
            });
            workthread.IsBackground = true;
            workthread.Start();
        }
        #region 修改优化规则
        /// <summary>
        /// 修改优化规则
        /// </summary>
        private void btnEdit_ControlSelected(object sender)
        {
            // Edits the focused rule in the rule dialog. getCurrentAgrule runs first, so
            // GetAllRulesNameInCurrentSchema leaves that rule's own name out of the names it is
            // checked against.
            if (this.agSchema_current == null) return;
            DataRow dr = this.gridView1.GetFocusedDataRow();
            if (dr == null) return;
            this.Cursor = Cursors.WaitCursor;
            getCurrentAgrule();           
            FrmRuleSettings frm = new FrmRuleSettings();
            frm.AgRule = this.agRule_current;
            frm.flag = "edit";
            frm.AllRulesNameInCurrentSchema = GetAllRulesNameInCurrentSchema();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                this.agSchema_current.Modified = 1;
                this.agSchema_current.RuleCount = this.agSchema_current.AllRules.Count;
                this.agRule_current = frm.AgRule;
                // Row cells are rewritten from the rule the dialog returns; sortindex and rkey are
                // left as they were.
                dr["rulename"] = this.agRule_current.Name;
                if (this.agRule_current.Scope == null || this.agRule_current.Scope.Count == 0)
                {
                    dr["applyscope"] = "未设置（默认优化方案的应用范围）";
                }
                else
                {
                    dr["applyscope"] = string.Format("共设置了{0}个关键词", this.agRule_current.Scope.Count);
                }
                getConditionTypeAndOprtype(agRule_current);
                dr["condition"] = conditionDescribe;
                dr["operation"] = oprtype;
                getSummary();
            }
            this.Cursor = Cursors.Default;
        }
        #endregion

        #region 获取优化条件和优化结果
        /// <summary>
        /// Builds two display strings into shared fields. Each condition adds its time label +
        /// Target + LogicSymbol + TargetValue, then the join word, which is 且 for ConditionType "0"
        /// and 或 for any other value. The last join word is one character long, so removing one
        /// character ends the text cleanly.
        /// </summary>
        private void getConditionTypeAndOprtype(AGRule newagrule)
        {
            this.conditionDescribe = string.Empty;
            string timetype = string.Empty;
            string conditiontype = string.Empty;
            //    "0", "且"
            //"1", "或"，并选择参数                     
            //       "TimeLevel":"0" 
            // "0", "当前"
            // "1", "昨天"
            // "4", "最近3天"
            // "2", "最近7天"
            // "3", "最近两周"
            if (newagrule.ConditionType == "0")
            {
                conditiontype = "且";
            }
            else
            {
                conditiontype = "或";
            }
            if (newagrule.AllConditions != null && newagrule.AllConditions.Count != 0)
            {
                for (int i = 0; i < newagrule.AllConditions.Count; i++)
                {
                    // timetype is not reset for each condition: an unknown TimeLevel reuses the
                    // previous condition's label, or an empty one for the first condition.
                    if (newagrule.AllConditions[i].TimeLevel == "0")
                    {
                        timetype = "当前";
                    }
                    else if (newagrule.AllConditions[i].TimeLevel == "1")
                    {
                        timetype = "昨天";
                    }
                    else if (newagrule.AllConditions[i].TimeLevel == "4")
                    {
                        timetype = "最近3天";
                    }
                    else if (newagrule.AllConditions[i].TimeLevel == "2")
                    {
                        timetype = "最近7天";
                    }
                    else if (newagrule.AllConditions[i].TimeLevel == "3")
                    {
                        timetype = "最近两周";
                    }
                    conditionDescribe += timetype + newagrule.AllConditions[i].Target + newagrule.AllConditions[i].LogicSymbol + newagrule.AllConditions[i].TargetValue + conditiontype;
                }
                // Runs only when there is at least one condition, so the string is never empty
                // here.
                conditionDescribe = conditionDescribe.Substring(0, conditionDescribe.Length - 1);
            }
            this.oprtype = string.Empty;
            //"0", "启用"
            //"1", "暂停"
            //"2", "调价"5元   "增加"
            if (newagrule.OprType =="0")
            {
                oprtype = "启用";
            }
            else if (newagrule.OprType == "1")
            {
                oprtype = "暂停";
            }
            else if (newagrule.OprType == "2")
            {
                if (newagrule.BidType == "0")
                {
                    oprtype = string.Format("调价：增加{0}", newagrule.BidValue);
                }
                else
                {
                    oprtype = string.Format("调价：减少{0}", newagrule.BidValue);
                }
            }
        }
        #endregion

        #region 删除规则
        /// <summary>
        /// 删除规则
        /// </summary>
        private void btnDel_ControlSelected(object sender)
        {
            // After confirmation, removes agRule_current from AllRules, closes the sortindex gap
            // by lowering each larger index by one, and then removes the row. Deleting index 2 of
            // 4 turns 3 and 4 into 2 and 3.
            if (this.agSchema_current == null) return;
            DataRow dr = this.gridView1.GetFocusedDataRow();
            if (dr == null) return;
            this.Cursor = Cursors.WaitCursor;
            getCurrentAgrule();
            if (InfoBox.Show(string.Format("确定要删除规则{0}吗？", dr["rulename"].ToString()), "提示", "确定", "取消") == DialogResult.OK)
            {
                try
                {
                    this.agSchema_current.Modified = 1;
                    this.agSchema_current.AllRules.Remove(agRule_current);                  
                    this.agSchema_current.RuleCount = this.agSchema_current.AllRules.Count;
                    getSummary();
                    this.agRule_current = null;
                    int index = int.Parse(dr["sortindex"].ToString());
                    for (int i = 0; i < dtRule.Rows.Count; i++)
                    {
                        int j = int.Parse(dtRule.Rows[i]["sortindex"].ToString());
                        if (j > index)
                        {
                            dtRule.Rows[i]["sortindex"] = j - 1;
                        }
                    }
                    dtRule.Rows.Remove(dr);

                    // With no rows left, the rule buttons are turned off because they need a
                    // focused rule.
                    if (this.dtRule.Rows.Count == 0)
                    {
                        this.btnEdit.Enabled = this.btnCopy.Enabled = this.btnDel.Enabled = false;
                    }
                    this.gridView1_FocusedRowChanged(null, null);
                    InfoBox.Show("删除成功！");
                }
                catch (Exception)
                {
                    InfoBox.Show("删除失败！");
                }
            }
            this.Cursor = Cursors.Default;
        }
        #endregion

        #region 复制
        /// <summary>
        /// Inserts a copy right after the source rule: each sortindex above the source's goes up by
        /// one and the copy takes index + 1. Copying index 2 of 4 moves 3 and 4 to 4 and 5 and puts
        /// the copy at 3. AllRules gets the copy at the end and is reordered at save time.
        /// </summary>
        private void btnCopy_ControlSelected(object sender)
        {
            if (this.agSchema_current == null) return;
            DataRow dr = this.gridView1.GetFocusedDataRow();
            if (dr == null) return;
            this.Cursor = Cursors.WaitCursor;
            getCurrentAgrule();
            AGRule agcopyrule = copyRule();
            try
            {
                int index = int.Parse(dr["sortindex"].ToString());
                for (int i = 0; i < this.dtRule.Rows.Count; i++)
                {
                    int j = int.Parse(this.dtRule.Rows[i]["sortindex"].ToString());
                    if (j > index)
                    {
                        this.dtRule.Rows[i]["sortindex"] = j + 1;
                    }                                     
                }
                DataRow newdr = this.dtRule.NewRow();
                newdr["sortindex"] = index + 1;
                newdr["rkey"] = agcopyrule.RuleKey;
                newdr["rulename"] = agcopyrule.Name;
                if (agcopyrule.Scope == null || agcopyrule.Scope.Count == 0)
                {
                    newdr["applyscope"] = "未设置（默认优化方案的应用范围）";
                }
                else
                {
                    newdr["applyscope"] = string.Format("共设置了{0}个关键词", agcopyrule.Scope.Count);
                }
                newdr["del"] = dr["del"];
                newdr["edit"] = dr["edit"];
                newdr["copy"] = dr["copy"];
                // The copy has the same conditions and operation as the source, so the source's
                // description is used.
                getConditionTypeAndOprtype(agRule_current);
                newdr["condition"] = conditionDescribe;
                newdr["operation"] = oprtype;
                this.dtRule.Rows.Add(newdr);
                agSchema_current.AllRules.Add(agcopyrule);
                this.agSchema_current.RuleCount = this.agSchema_current.AllRules.Count;
                // After the re-sort the row below the source is the copy, so this focuses it.
                this.gridView1.MoveNext();
                agRule_current = agcopyrule;
                InfoBox.Show("复制成功！");
                this.agSchema_current.Modified = 1;
                getSummary();
            }
            catch (Exception)
            {
                InfoBox.Show("复制失败！");
            }
            this.Cursor = Cursors.Default;
        }

        #endregion

        #region 上传服务器
        /// <summary>
        /// Uploads after validation and confirmation.
        /// </summary>
        private void btnupLoading_ControlSelected(object sender)
        {
            if(!checkSchema()) return;
            if (InfoBox.Show(string.Format("确定要{0}吗？", "上传"), "提示", "确定", "取消") == DialogResult.OK)
            {                
                upLoading();               
            }
        }

        /// <summary>
        /// Status "0" (never written): saves, then uploads with status "0". Otherwise it uploads
        /// only when Modified. A newer server version stops with a message. An equal one raises
        /// Version by one, saves under the new name unless that file exists, uploads with status
        /// "1", and lowers Version again when the upload failed. An older server version also
        /// stops.
        /// </summary>
        private void upLoading()
        {
            string fileName = string.Empty;
            agSchema_current.UpdateTime = DateTime.Now;
            if (agSchema_current.Status == "0")
            {
                if (this.btnSaveScheme_ControlSelected() == false)
                {
                    return;
                }
                fileName = NorraTor.Common.Function.GetSchemeFileName(this.agSchema_current.Name, this.agSchema_current.Version, ".schema");
                upLoadfileData(fileName, "0");
            }
            else
            {
                if (this.agSchema_current.Modified == 1)
                {
                    // A local 3 with server 3 becomes 4 for the upload; it stays 4 on success,
                    // since Modified drops to 0, and goes back to 3 on failure.
                    float serVer = this.baseSchemaSettings.GetServiceVer(this.agSchema_current.SchemaKey);                 
                    if (serVer > agSchema_current.Version)
                    {
                        InfoBox.Show("当前不是最新版本,建议您下载最新版本！");
                        return;
                    }
                    else if (serVer == agSchema_current.Version)
                    {
                        agSchema_current.Version += 1;                                              
                        fileName = NorraTor.Common.Function.GetSchemeFileName(this.agSchema_current.Name, this.agSchema_current.Version, ".schema");
                        // A file already present for the raised version is uploaded as it is,
                        // without being written again.
                        if (!File.Exists(directoryPath + fileName))
                        {
                            if (this.btnSaveScheme_ControlSelected() == false)
                            {
                                agSchema_current.Version -= 1;
                                return;
                            }
                        }
                        upLoadfileData(fileName, "1");                       
                        if (this.agSchema_current.Modified == 1)
                        {
                            agSchema_current.Version -= 1;
                        }
                    }
                    else
                    {
                        InfoBox.Show("当前不是最新版本,建议您下载最新版本！");
                    }
                }
                else
                {
                    InfoBox.Show("您当前没做任何修改！");
                }
            }
        }
        #endregion

        #region 下载
        /// <summary>
        /// 根据数据库中最新version判断是否下载
        /// </summary>
        private void dowmLoading()
        {
            // Runs on workthread. A server version of 0 or less means the scheme is not on the
            // server. Otherwise the server file is written under the server's name and version;
            // when the versions differ, the local file named from oldName and the previous version
            // is deleted, and oldName follows the new name.
            float serVer = this.baseSchemaSettings.GetServiceVer(this.agSchema_current.SchemaKey);
            if (serVer >0)
            {
                float currentVer =agSchema_current.Version;

                // Named from oldName and the version before download, which is how the existing
                // local file was stored.
                string fileNamelocal = NorraTor.Common.Function.GetSchemeFileName(this.oldName, this.agSchema_current.Version, ".schema");
                bool fileExist = File.Exists(directoryPath + fileNamelocal);
                string fileNameSer = NorraTor.Common.Function.GetSchemeFileName(this.baseSchemaSettings.GetName(this.agSchema_current.SchemaKey), serVer, ".schema");
                bool downLoadSuccess = downLoadfileData(fileNameSer, this.agSchema_current.SchemaKey);
                if (downLoadSuccess)
                {
                    // With equal versions the downloaded file may have the same path as the local
                    // one, so the local file is kept.
                    if (fileExist && serVer != currentVer)
                    {
                        File.Delete(directoryPath + fileNamelocal);
                    }
                    this.oldName = this.agSchema_current.Name;
                    this.Invoke(new Action<string>(s => InfoBox.Show(s)), "下载完成！");
                }
                else
                {
                    this.Invoke(new Action<string>(s => InfoBox.Show(s)), "服务器下载失败！");
                    return;
                }
            }
            else
            {
                this.Invoke(new Action<string>(s => InfoBox.Show(s)), "服务器上不存在该方案！");
                return;
            }
            getSummary();
            this.Invoke(new MethodInvoker(() =>
            {
                this.txtName.Text = agSchema_current.Name;
            }));
        }
        #endregion

        #region 从服务器下载\
        /// <summary>
        /// Shared by the run and download handlers; each new start replaces the reference that
        /// CloseThread uses.
        /// </summary>
        private Thread workthread = null;
        /// <summary>
        /// 从服务器下载
        /// </summary>
        private void btndownLoading_ControlSelected(object sender)
        {          
            // Asks for confirmation when the current scheme has changes that a download would
            // replace; agSchema_current must be set.
            bool down = false;
            if (this.agSchema_current.Modified == 1)
            {
                if (InfoBox.Show(string.Format("当前方案已改动，确认下载吗？", new object[0]), "提示", "确定", "取消") == DialogResult.OK)
                {
                    down = true;
                }
            }
            else
            {
                down = true;
            }
            if (down)
            {
                workthread = new Thread(new ThreadStart(downLoadingSchema));
                workthread.IsBackground = true;
                workthread.Start();
            }
        }
        /// <summary>
        /// Keeps both panels disabled on the UI thread for the whole download.
        /// </summary>
        private void downLoadingSchema()
        {           
            this.Invoke(new MethodInvoker(() =>
            {
                groupBox.Enabled = pnlRight.Enabled = false;
            }));
            dowmLoading();
            this.Invoke(new MethodInvoker(() =>
            {
                groupBox.Enabled = pnlRight.Enabled = true;
            }));
        }
        #endregion
        
        #region 从数据库下载
        /// <summary>
        /// 根据schemakey下载
        /// </summary>
        /// <returns></returns>
        private bool downLoadfileData(string fileName,string schemaKey)
        {
            // Writes the server bytes to directoryPath + fileName, reads them back through
            // CLSchema and, on the UI thread, makes the result current. Returns false only when
            // the server sent no bytes; an unreadable file still returns true.
            byte[] bt = this.baseSchemaSettings.DownLoadfileData(schemaKey);
            if (bt == null)
            {
                return false;
            }
            string PathfileName = directoryPath + fileName;
            // FileMode.Create overwrites a file already there.
            FileStream fs = new FileStream(PathfileName, FileMode.Create);
            BinaryWriter bw = new BinaryWriter(fs);
            bw.Write(bt);
            bw.Close();
            fs.Close();
            CLSchema cls = new CLSchema();
            cls.FileName = directoryPath + fileName;
            cls.GetSchemaFromXml();
            if (cls.CurrentAGSchema != null)
            {
                // Called from the download worker thread; controls and the grid table are updated
                // on the UI thread through Invoke.
                this.Invoke(new MethodInvoker(() =>
                {
                agSchema_current = cls.CurrentAGSchema;
                this.btnDelScheme.Enabled = true;
                this.btnImport.Enabled = true;               
                this.btnNew.Enabled = true;
                this.btnRun.Enabled = true;
                this.btnupLoading.Enabled = true;
                //设置应用范围
                if (agSchema_current.Scope.Count != 0)
                {
                    this.lblScope.Text = "应用范围：(共设置了" + agSchema_current.Scope.Count + "个关键词)";
                }
                else
                {
                    this.lblScope.Text = "应用范围：(未设置)";
                }                                          
                
                // The scheme now has a local copy, so it is no longer counted among server-only
                // schemes.
                this.agSchemaSerPartDic.Remove(this.agSchema_current.SchemaKey);
                bool ifExistInLocalList = false;//判断数据库中的本地文档是否已存在下载到本地的服务器文档
                // Replaces an existing local entry with the same key, so the scheme is never
                // listed twice.
                for(int i=0;i<this.agSchemaLocalList.Count;i++)
                {
                    if (this.agSchemaLocalList[i].SchemaKey == schemaKey)
                    {
                        this.agSchemaLocalList[i] = this.agSchema_current;
                        ifExistInLocalList = true;
                        break;
                    }
                }
                if (!ifExistInLocalList)
                {
                    this.agSchemaLocalList.Add(this.agSchema_current);
                }
                // Rewrites the focused scheme row as Local, which is expected to be the row the
                // download started from.
                DataRow dr = this.gridSchemaView.GetFocusedDataRow();
                dr["schemakey"] = this.agSchema_current.SchemaKey.ToString();
                dr["name"] = this.agSchema_current.Name + " ( 本地V" + this.agSchema_current.Version + " )";
                dr["source"] = "Local";
                dr["version"] = this.agSchema_current.Version.ToString();
                if (this.agSchema_current.AllRules != null && this.agSchema_current.AllRules.Count > 0)
                {
                    this.dtRule.Clear();
                    for (int j = 0; j < this.agSchema_current.AllRules.Count; j++)
                    {
                        AGRule agrule = this.agSchema_current.AllRules[j];
                        getConditionTypeAndOprtype(agrule);
                        if (this.agSchema_current.AllRules[j].Scope == null || this.agSchema_current.AllRules[j].Scope.Count == 0)
                        {
                            dtRule.Rows.Add(new object[] { j + 1, this.agSchema_current.AllRules[j].RuleKey, this.agSchema_current.AllRules[j].Name, "未设置（默认优化方案的应用范围）", "删除", "编辑", "复制", conditionDescribe, oprtype });
                        }
                        else
                        {
                            dtRule.Rows.Add(new object[] { j + 1, this.agSchema_current.AllRules[j].RuleKey, this.agSchema_current.AllRules[j].Name, string.Format("共设置了{0}个关键词", this.agSchema_current.AllRules[j].Scope.Count), "删除", "编辑", "复制", conditionDescribe, oprtype });
                        }
                    }
                    if (this.agSchema_current.AllRules.Count == 1)
                    {
                        this.btnTop.Enabled = false;
                        this.btnDown.Enabled = false;
                    }
                    else
                    {
                        this.btnTop.Enabled = true;
                        this.btnDown.Enabled = true;
                    }
                    this.btnEdit.Enabled = true;
                    this.btnDel.Enabled = true;
                    this.btnCopy.Enabled = true;
                    this.gridView1_FocusedRowChanged(null, null);
                }
                else
                {
                    this.dtRule.Clear();
                }
                }));
            }
            return true;
        }       
        #endregion

        #region 上传数据库
        /// <summary>
        /// 根据schemakey上传数据
        /// </summary>
        private void upLoadfileData(string fileName, string status)
        {
            // Reads the whole file into memory. The loop is needed because FileStream.Read may
            // return fewer bytes than asked; a read of zero before the end throws
            // EndOfStreamException.
            FileStream fs = File.OpenRead(directoryPath + fileName);
            byte[] bt = new byte[fs.Length];

            #region 文件转为二进制
            int r;
            int start = 0;
            int len = bt.Length;
            while (len > 0)
            {
                r = fs.Read(bt, start, len);
                if (r <= 0)
                    throw new EndOfStreamException("文件读取到" + r + "失败！");
                len -= r;
                start += r;
            }
            fs.Close();
            #endregion
            if (bt != null && bt.Length > 0)
            {
                int result = this.baseSchemaSettings.UpLoadfileData(bt, fileName);
                // A result of 1 is treated as success; any other value takes the failure path.
                if (result == 1)
                {              
                    DataRow dr = this.gridSchemaView.GetFocusedDataRow();
                    dr["schemakey"] = this.agSchema_current.SchemaKey.ToString();
                    dr["name"] = this.agSchema_current.Name + " ( 本地V" + this.agSchema_current.Version + " )";
                    dr["source"] = "Local";
                    dr["version"] = this.agSchema_current.Version.ToString();
                    // After a raise from 3 to 4, Version − 1 names the version-3 file under
                    // oldName, which is removed once the upload succeeds.
                    string oldname = NorraTor.Common.Function.GetSchemeFileName(oldName, this.agSchema_current.Version - 1, ".schema");
                    int re = this.baseSchemaSettings.AddAGSchema(agSchema_current);
                    this.agSchema_current.Modified = 0;
                    File.Delete(directoryPath + oldname);
                    this.oldName = this.agSchema_current.Name;                
                    InfoBox.Show("保存成功！");                    
                }
                else
                {
                    // If the upload fails, the local file just written is removed and a scheme
                    // that was never saved goes back to Status "0", so the next upload saves it
                    // again. upLoading then rolls the raised Version back.
                    if (File.Exists(directoryPath + fileName))
                    {
                        File.Delete(directoryPath + fileName);
                    }
                    if (status == "0")
                    {
                        this.agSchema_current.Status = "0";
                    }
                    this.agSchema_current.Modified = 1;
                    InfoBox.Show("保存失败！");
                }
            }
        }
        #endregion

        #region 更新摘要
        /// <summary>
        /// Rebuilds the summary from the stored CreateTime, UpdateTime, ScopeCount and RuleCount;
        /// the counts are not recomputed here. Invoke lets the download thread call it;
        /// agSchema_current must be set.
        /// </summary>
        private void getSummary()
        {
            this.Invoke(new MethodInvoker(() =>
            {
                this.txtSummary.Text = this.txtSummary.Text = agSchema_current.CreateTime + "创建，" + agSchema_current.UpdateTime + "修改，共设置关键词数" + agSchema_current.ScopeCount + "个，规则" + agSchema_current.RuleCount + "条";
            }));
        }
        #endregion

        #region 委托
        /// <summary>
        /// These delegates let the binding and list-filling methods post themselves to the UI
        /// thread with BeginInvoke.
        /// </summary>
        private delegate void DTSchemaToDSDelegate();
        private delegate void DVRuleToDSDelegate();
        private delegate void UseEmbeddedNavigatorDelegate();
        #endregion

        
    }
}
