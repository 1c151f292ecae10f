/*
 * Shows the keywords of one account whose names occur more than once, and can export that list to
 * an Excel workbook. Load starts init on a background thread. init loads the plan, unit and
 * keyword data into AccTreeData and groups keywords by normalised name. It sends each duplicate
 * row, progress step and label update to the UI thread through Invoke. The bottom panel stays
 * disabled from the start of the search until the rows are bound. MediaID, AccName and FormatKey
 * must be set before the form loads, because the worker reads all three.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using NorraTor.RENTETIX;
using NorraTor.Common;
using NorraTor.DataController;
using NorraTor.Entity;
using NorraTor.Function;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;

namespace NorraTor.DataViewer.AccountTree
{
    public class FrmRepeatKeyword : Form
    {
        //重复关键词个数
        private int reKeyCount = 0;
        /// <summary>
        /// Header captions. Its length sets the column count in initDTRepeatKW and how many header
        /// cells the export overwrites.
        /// </summary>
        private string[] formatKey;
        private double[] formatKeyWidth;
        //账户名
        private string accName = string.Empty;
        /// <summary>
        /// Used with accName as the two-level key into AccTreeData.AccountTreeData for every plan,
        /// unit and keyword lookup.
        /// </summary>
        private int mediaID = -1;
        /// <summary>
        /// Kept so FormClosing can stop a search that is still running.
        /// </summary>
        private Thread workThread = null;
        /// <summary>
        /// Created on the worker thread by createKwDataTable and filled on the UI thread. It is
        /// null until init reaches that step, which export checks for.
        /// </summary>
        private DataTable dtkw = null;
        private System.ComponentModel.IContainer components = null;

        ///<summary>账户名</summary>
        public string AccName
        {
            get { return accName; }
            set { accName = value; }
        }

        ///<summary>媒体ID</summary>
        public int MediaID
        {
            get { return mediaID; }
            set { mediaID = value; }
        }

        ///<summary>标题名</summary>
        public string[] FormatKey
        {
            get { return formatKey; }
            set { formatKey = value; }
        }

        ///<summary>列宽</summary>
        public double[] FormatKeyWidth
        {
            get { return formatKeyWidth; }
            set { formatKeyWidth = value; }
        }

        ///<summary>构造函数</summary>
        public FrmRepeatKeyword()
        {
            InitializeComponent();
        }

        #region 事件
        //窗体加载
        private void FrmRepeatKeyword_Load(object sender, EventArgs e)
        {
            // init runs off the UI thread, so every control update inside it goes through Invoke.
            workThread = new Thread(init);
            workThread.IsBackground = true;
            workThread.Start();
        }
        //窗口关闭
        private void FrmRepeatKeyword_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (workThread != null)
            {
                workThread.Abort();
            }
        }
        //关闭
        private void btnClose_ControlSelected(object sender)
        {
            this.Close();
        }
        //导出
        private void btnToExcel_ControlSelected(object sender)
        {
            if (dtkw == null|| dtkw.Rows.Count==0) return;


            WorkbookView workbookView = new WorkbookView();
            // All sheet changes are made between GetLock and ReleaseLock on the WorkbookView.
            workbookView.GetLock();
            IWorksheet sheet = workbookView.ActiveWorksheet;

            //输出数据
            sheet.Cells["A1"].CopyFromDataTable(dtkw, SpreadsheetGear.Data.SetDataFlags.None);

            // CopyFromDataTable writes dtkw's column names into row 0, and this loop replaces them
            // with the captions. For example, formatKey[0] replaces "curAccname" in A1. With fewer
            // captions than the 13 columns, the remaining cells keep the raw field names.
            for (int j = 0; j < this.formatKey.Length; j++)
            {
                sheet.Cells[0, j].Value = this.formatKey[j];
            }

            sheet.Name = "重复关键词";
            sheet.UsedRange.Columns.AutoFit();
            sheet.UsedRange.Borders.LineStyle = LineStyle.None;

            workbookView.ReleaseLock();

            #region 保存
            // The file name is built from the logged-in user name, the account name, a fixed label
            // and today's date in yyyyMMdd form.
            string strFileName = string.Format("{0}_{1}_重复关键词_{2}", UserInfoHelper.GetInstance().Account.UserName, this.accName, DateTime.Now.ToString("yyyyMMdd"));
            CLFunction.SaveAsExcel(workbookView, strFileName);
            #endregion
        }
        #endregion

        /// <summary>
        /// Column order must match, by position, the object array added per row in
        /// getRepeatKeyword. The grid columns bind to these names through FieldName.
        /// </summary>
        private void createKwDataTable()
        {
            dtkw = new DataTable();
            dtkw.Columns.Add("curAccname");
            dtkw.Columns.Add("planName");
            dtkw.Columns.Add("unitName");
            dtkw.Columns.Add("kwName");
            dtkw.Columns.Add("matchType");
            dtkw.Columns.Add("price");
            dtkw.Columns.Add("realUrl");
            dtkw.Columns.Add("url");
            dtkw.Columns.Add("tabs");
            dtkw.Columns.Add("miniProgramUrl");
            dtkw.Columns.Add("pause");
            dtkw.Columns.Add("status");
            dtkw.Columns.Add("quality");
        }

        private void init()
        {
            //重绘：加载计划、单元层次数据
            AccTreeData.DBToPlanDataByAccount(mediaID, accName);
            // Plan and unit maps must be loaded first, because each duplicate row looks up its
            // plan name and unit name in them.
            AccTreeData.DBToUnitDataByAccount(mediaID, accName);

            createKwDataTable();

            //锁定
            this.Invoke(new Action<bool>(workThreadDone), false);

            //关键词数据缓存
            if (AccTreeData.AccountTreeData[mediaID][accName].KeywordMap.Count == 0)
            {
                // Keywords are read from the database only when the cache for this account is
                // empty. getRepeatKeyword clears that cache at its end, so the next open reads the
                // database again.
                AccTreeData.DBToKeywordDataByAccount(mediaID, accName);
                AccTreeData.CloseDB();
            }
            int kwCount = AccTreeData.AccountTreeData[mediaID][accName].KeywordMap.Count;
            // The first loop adds one step per keyword, and the second adds one step per distinct
            // name. For example, 10 keywords with 4 distinct names make 14 steps against a maximum
            // of 15; closeProgressBar then jumps the bar to the maximum.
            int progressMaxCount = kwCount + kwCount / 2;
            this.Invoke(new Action<int>(initProgressBar), progressMaxCount);

            getRepeatKeyword();

            this.Invoke(new Action(bindData));
            this.Invoke(new Action(setText));

            this.Invoke(new Action<int>(closeProgressBar), progressMaxCount);
            // The bottom panel is enabled again only after the rows are bound and the count label
            // is set.
            this.Invoke(new Action<bool>(workThreadDone), true);
        }
        //数据绑定
        private void bindData()
        {
            // The embedded navigator is shown only when there is at least one duplicate row.
            if (dtkw != null && dtkw.Rows.Count > 0)
            {
                this.gridRepeatkeyWord.UseEmbeddedNavigator = true;
            }
            this.gridRepeatkeyWord.DataSource = dtkw;
        }
        #region   方法1

        private void initProgressBar(int maxValue)
        {
            progressBar.Init("查找重复关键词", "正在查找", 0, 0, maxValue);
            progressBar.Visible = true;
        }

        private void closeProgressBar(int maxValue)
        {
            progressBar.SetProgressBarValue(maxValue);
            progressBar.Visible = false;
        }

        /// <summary>
        /// Passing false disables Close and Export, and passing true enables them again.
        /// </summary>
        private void workThreadDone(bool done)
        {
            this.pnlBottom.Enabled = done;
        }

        /// <summary>
        /// Builds an empty table with columns named col0, col1 and so on, one per caption in
        /// formatKey.
        /// </summary>
        private DataTable initDTRepeatKW()
        {
            DataTable dt = new DataTable();
            for (int i = 0; i < formatKey.Length; i++)
            {
                dt.Columns.Add("col" + i.ToString());
            }
            return dt;
        }

        private void setText()
        {
            // reKeyCount counts duplicated names, not rows. Two names that each occur 3 times show
            // 2 here while the grid has 6 rows.
            this.lblReKeyCount.Text = "重复关键词个数：" + this.reKeyCount.ToString();
        }

        /// <summary>
        /// Groups every cached keyword of the account by normalised name, then adds a row to dtkw
        /// for each member of any group with two or more entries. It clears the account's keyword
        /// cache when it finishes.
        /// </summary>
        private void getRepeatKeyword()
        {
            //生成表头
            DataTable dt = initDTRepeatKW();
            //存放关键词
            Dictionary<string, List<string>> dic = new Dictionary<string, List<string>>();
            string kName;
            string KIDMark;

            #region 遍历并填充Dictionary<kwName,List<PUID>>
            foreach (KeyWordInfo kwInfo in AccTreeData.AccountTreeData[mediaID][accName].KeywordMap.Values)
            {
                // Names are lowercased and trimmed before grouping, so "Shoes " and "shoes" fall
                // into the same group.
                kName = kwInfo.Name.ToLower().Trim();
                if (!dic.ContainsKey(kName))
                {
                    dic.Add(kName, new List<string>());
                }
                // The later KeywordMap lookup uses this PID_UID_ID string as the key.
                KIDMark = kwInfo.PID + "_" + kwInfo.UID + "_" + kwInfo.ID;//记录重复
                dic[kName].Add(KIDMark);

                this.Invoke(new Action<int>(progressBar.AddProgressBarValue), 1);
            }
            #endregion

            #region 从Dictionary<kwName,List<PUID>>中遍历出重复数据
            foreach (string kwkey in dic.Keys)
            {
                kName = kwkey;
                // Groups with a single keyword are skipped. For example, names "Shoes", "shoes "
                // and "boots" give one group of two, which raises reKeyCount by 1 and adds 2 rows.
                if (dic[kName].Count > 1)
                {
                    reKeyCount++;//重复关键词个数
                    foreach (string PUIDKey in dic[kName])
                    {
                        KeyWordInfo kwInfo = AccTreeData.AccountTreeData[mediaID][accName].KeywordMap[PUIDKey];
                        // The PID_UID string is the key into UnitMap.
                        string PUID = kwInfo.PID + "_" + kwInfo.UID; 

                        //添加到表格数据集中
	                    this.Invoke(new MethodInvoker(delegate()
                        {
                            // Values follow the column order from createKwDataTable. Pause becomes
                            // 暂停 when its text equals "true" ignoring case, and 启用 otherwise.
                            dtkw.Rows.Add(new object[] 
                                        {
                                            this.accName,
                                            AccTreeData.AccountTreeData[mediaID][accName].PlanMap[kwInfo.PID].Name,
                                            AccTreeData.AccountTreeData[mediaID][accName].UnitMap[PUID].Name,
                                            kwInfo.Name,
                                            MatchTypeService.TransMatchType_CN(this.mediaID, kwInfo.MatchType),//使用Service
                                            kwInfo.Price,
                                            kwInfo.RealURL,
                                            kwInfo.URL,
                                            kwInfo.TabsShow,
                                            kwInfo.MiniProgramUrl,
                                            kwInfo.Pause.ToLower() == "true" ? "暂停" : "启用",
                                            kwInfo.Status,
                                            kwInfo.Quality
                                        }
                            );
                        }));
                    }
                }

                // Adds one progress step per distinct name, whether or not that name is
                // duplicated.
                this.Invoke(new Action<int>(progressBar.AddProgressBarValue), 1);
            }
            #endregion
            //清除缓存
            AccTreeData.ClearKeywordCache(this.mediaID, this.accName);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid columns take their data from dtkw through FieldName. The tabs and
        /// miniProgramUrl columns both ask for visible index 8.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRepeatKeyword));
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.lblReKeyCount = new System.Windows.Forms.Label();
            this.btnClose = new NorraTor.Controls.ImgButton();
            this.btnToExcel = new NorraTor.Controls.ImgButton();
            this.progressBar = new NorraTor.Controls.ProgressBar();
            this.gridRepeatkeyWord = new DevExpress.XtraGrid.GridControl();
            this.gridViewkeyWord = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.KcurAccname = new DevExpress.XtraGrid.Columns.GridColumn();
            this.KplanName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.KunitName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.KkwName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.KmatchType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Kprice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.KrealUrl = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Kurl = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Kpause = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Kstatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Kquality = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ktabsshow = new DevExpress.XtraGrid.Columns.GridColumn();
            this.kminiProgramUrl = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridRepeatkeyWord)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewkeyWord)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.lblReKeyCount);
            this.pnlBottom.Controls.Add(this.btnClose);
            this.pnlBottom.Controls.Add(this.btnToExcel);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 468);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(904, 30);
            this.pnlBottom.TabIndex = 1;
            // 
            // lblReKeyCount
            // 
            this.lblReKeyCount.AutoSize = true;
            this.lblReKeyCount.Location = new System.Drawing.Point(3, 8);
            this.lblReKeyCount.Name = "lblReKeyCount";
            this.lblReKeyCount.Size = new System.Drawing.Size(134, 18);
            this.lblReKeyCount.TabIndex = 103;
            this.lblReKeyCount.Text = "重复关键词数：";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnClose.BodyImage")));
            this.btnClose.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnClose.BodyImage_Move")));
            this.btnClose.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnClose.BodyImage_Selected")));
            this.btnClose.ControlSize = new System.Drawing.Size(87, 26);
            this.btnClose.LeftImage = null;
            this.btnClose.LeftImage_Move = null;
            this.btnClose.LeftImage_Selected = null;
            this.btnClose.Location = new System.Drawing.Point(815, 2);
            this.btnClose.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnClose.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnClose.MainText = "关闭";
            this.btnClose.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.MainTextPaddingLeft = 0;
            this.btnClose.Margin = new System.Windows.Forms.Padding(4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(87, 26);
            this.btnClose.TabIndex = 102;
            this.btnClose.ThisControlSelected = false;
            this.btnClose.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnClose_ControlSelected);
            // 
            // btnToExcel
            // 
            this.btnToExcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnToExcel.BackColor = System.Drawing.Color.Transparent;
            this.btnToExcel.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnToExcel.BodyImage")));
            this.btnToExcel.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnToExcel.BodyImage_Move")));
            this.btnToExcel.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnToExcel.BodyImage_Selected")));
            this.btnToExcel.ControlSize = new System.Drawing.Size(87, 26);
            this.btnToExcel.LeftImage = null;
            this.btnToExcel.LeftImage_Move = null;
            this.btnToExcel.LeftImage_Selected = null;
            this.btnToExcel.Location = new System.Drawing.Point(727, 2);
            this.btnToExcel.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnToExcel.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnToExcel.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnToExcel.MainText = "导出数据";
            this.btnToExcel.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnToExcel.MainTextPaddingLeft = 0;
            this.btnToExcel.Margin = new System.Windows.Forms.Padding(4);
            this.btnToExcel.Name = "btnToExcel";
            this.btnToExcel.Size = new System.Drawing.Size(87, 26);
            this.btnToExcel.TabIndex = 101;
            this.btnToExcel.ThisControlSelected = false;
            this.btnToExcel.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnToExcel_ControlSelected);
            // 
            // progressBar
            // 
            this.progressBar.BackColor = System.Drawing.Color.White;
            this.progressBar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.progressBar.Location = new System.Drawing.Point(220, 157);
            this.progressBar.Margin = new System.Windows.Forms.Padding(4);
            this.progressBar.Name = "progressBar";
            this.progressBar.PauseButtonVisible = false;
            this.progressBar.Size = new System.Drawing.Size(407, 96);
            this.progressBar.TabIndex = 2;
            this.progressBar.Visible = false;
            // 
            // gridRepeatkeyWord
            // 
            this.gridRepeatkeyWord.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridRepeatkeyWord.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridRepeatkeyWord.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridRepeatkeyWord.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridRepeatkeyWord.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridRepeatkeyWord.EmbeddedNavigator.Buttons.First.Visible = false;
            this.gridRepeatkeyWord.EmbeddedNavigator.Buttons.Last.Visible = false;
            this.gridRepeatkeyWord.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.gridRepeatkeyWord.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.gridRepeatkeyWord.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.gridRepeatkeyWord.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.gridRepeatkeyWord.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridRepeatkeyWord.EmbeddedNavigator.TextStringFormat = "{0}/ {1}";
            this.gridRepeatkeyWord.Location = new System.Drawing.Point(0, 0);
            this.gridRepeatkeyWord.MainView = this.gridViewkeyWord;
            this.gridRepeatkeyWord.Name = "gridRepeatkeyWord";
            this.gridRepeatkeyWord.Size = new System.Drawing.Size(904, 468);
            this.gridRepeatkeyWord.TabIndex = 3;
            this.gridRepeatkeyWord.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewkeyWord});
            // 
            // gridViewkeyWord
            // 
            this.gridViewkeyWord.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.KcurAccname,
            this.KplanName,
            this.KunitName,
            this.KkwName,
            this.KmatchType,
            this.Kprice,
            this.KrealUrl,
            this.Kurl,
            this.Kpause,
            this.Kstatus,
            this.Kquality,
            this.ktabsshow,
            this.kminiProgramUrl});
            this.gridViewkeyWord.GridControl = this.gridRepeatkeyWord;
            this.gridViewkeyWord.Name = "gridViewkeyWord";
            this.gridViewkeyWord.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
            this.gridViewkeyWord.OptionsSelection.MultiSelect = true;
            this.gridViewkeyWord.OptionsView.ColumnAutoWidth = false;
            this.gridViewkeyWord.OptionsView.ShowGroupPanel = false;
            // 
            // KcurAccname
            // 
            this.KcurAccname.AppearanceHeader.Options.UseTextOptions = true;
            this.KcurAccname.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.KcurAccname.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.KcurAccname.Caption = "账户";
            this.KcurAccname.FieldName = "curAccname";
            this.KcurAccname.Name = "KcurAccname";
            this.KcurAccname.OptionsColumn.AllowEdit = false;
            this.KcurAccname.OptionsColumn.AllowMove = false;
            this.KcurAccname.OptionsColumn.AllowShowHide = false;
            this.KcurAccname.Visible = true;
            this.KcurAccname.VisibleIndex = 0;
            this.KcurAccname.Width = 150;
            // 
            // KplanName
            // 
            this.KplanName.AppearanceHeader.Options.UseTextOptions = true;
            this.KplanName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.KplanName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.KplanName.Caption = "计划";
            this.KplanName.FieldName = "planName";
            this.KplanName.Name = "KplanName";
            this.KplanName.OptionsColumn.AllowEdit = false;
            this.KplanName.OptionsColumn.AllowMove = false;
            this.KplanName.OptionsColumn.AllowShowHide = false;
            this.KplanName.Visible = true;
            this.KplanName.VisibleIndex = 1;
            this.KplanName.Width = 132;
            // 
            // KunitName
            // 
            this.KunitName.AppearanceHeader.Options.UseTextOptions = true;
            this.KunitName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.KunitName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.KunitName.Caption = "单元";
            this.KunitName.FieldName = "unitName";
            this.KunitName.Name = "KunitName";
            this.KunitName.OptionsColumn.AllowEdit = false;
            this.KunitName.OptionsColumn.AllowMove = false;
            this.KunitName.OptionsColumn.AllowShowHide = false;
            this.KunitName.Visible = true;
            this.KunitName.VisibleIndex = 2;
            this.KunitName.Width = 132;
            // 
            // KkwName
            // 
            this.KkwName.AppearanceHeader.Options.UseTextOptions = true;
            this.KkwName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.KkwName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.KkwName.Caption = "关键词";
            this.KkwName.FieldName = "kwName";
            this.KkwName.Name = "KkwName";
            this.KkwName.OptionsColumn.AllowEdit = false;
            this.KkwName.OptionsColumn.AllowMove = false;
            this.KkwName.OptionsColumn.AllowShowHide = false;
            this.KkwName.Visible = true;
            this.KkwName.VisibleIndex = 3;
            this.KkwName.Width = 132;
            // 
            // KmatchType
            // 
            this.KmatchType.AppearanceHeader.Options.UseTextOptions = true;
            this.KmatchType.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.KmatchType.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.KmatchType.Caption = "匹配方式";
            this.KmatchType.FieldName = "matchType";
            this.KmatchType.Name = "KmatchType";
            this.KmatchType.OptionsColumn.AllowEdit = false;
            this.KmatchType.OptionsColumn.AllowMove = false;
            this.KmatchType.OptionsColumn.AllowShowHide = false;
            this.KmatchType.Visible = true;
            this.KmatchType.VisibleIndex = 4;
            this.KmatchType.Width = 70;
            // 
            // Kprice
            // 
            this.Kprice.AppearanceHeader.Options.UseTextOptions = true;
            this.Kprice.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.Kprice.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.Kprice.Caption = "出价";
            this.Kprice.FieldName = "price";
            this.Kprice.Name = "Kprice";
            this.Kprice.OptionsColumn.AllowEdit = false;
            this.Kprice.OptionsColumn.AllowMove = false;
            this.Kprice.OptionsColumn.AllowShowHide = false;
            this.Kprice.Visible = true;
            this.Kprice.VisibleIndex = 5;
            this.Kprice.Width = 50;
            // 
            // KrealUrl
            // 
            this.KrealUrl.AppearanceHeader.Options.UseTextOptions = true;
            this.KrealUrl.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.KrealUrl.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.KrealUrl.Caption = "原始URL";
            this.KrealUrl.FieldName = "realUrl";
            this.KrealUrl.Name = "KrealUrl";
            this.KrealUrl.OptionsColumn.AllowEdit = false;
            this.KrealUrl.OptionsColumn.AllowMove = false;
            this.KrealUrl.OptionsColumn.AllowShowHide = false;
            this.KrealUrl.Visible = true;
            this.KrealUrl.VisibleIndex = 6;
            this.KrealUrl.Width = 265;
            // 
            // Kurl
            // 
            this.Kurl.AppearanceHeader.Options.UseTextOptions = true;
            this.Kurl.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.Kurl.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.Kurl.Caption = "访问URL";
            this.Kurl.FieldName = "url";
            this.Kurl.Name = "Kurl";
            this.Kurl.OptionsColumn.AllowEdit = false;
            this.Kurl.OptionsColumn.AllowMove = false;
            this.Kurl.OptionsColumn.AllowShowHide = false;
            this.Kurl.Visible = true;
            this.Kurl.VisibleIndex = 7;
            this.Kurl.Width = 265;
            // 
            // Kpause
            // 
            this.Kpause.AppearanceHeader.Options.UseTextOptions = true;
            this.Kpause.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.Kpause.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.Kpause.Caption = "关键词状态";
            this.Kpause.FieldName = "pause";
            this.Kpause.Name = "Kpause";
            this.Kpause.OptionsColumn.AllowEdit = false;
            this.Kpause.OptionsColumn.AllowMove = false;
            this.Kpause.OptionsColumn.AllowShowHide = false;
            this.Kpause.Visible = true;
            this.Kpause.VisibleIndex = 9;
            this.Kpause.Width = 70;
            // 
            // Kstatus
            // 
            this.Kstatus.AppearanceHeader.Options.UseTextOptions = true;
            this.Kstatus.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.Kstatus.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.Kstatus.Caption = "搜索状态";
            this.Kstatus.FieldName = "status";
            this.Kstatus.Name = "Kstatus";
            this.Kstatus.OptionsColumn.AllowEdit = false;
            this.Kstatus.OptionsColumn.AllowMove = false;
            this.Kstatus.OptionsColumn.AllowShowHide = false;
            this.Kstatus.Visible = true;
            this.Kstatus.VisibleIndex = 10;
            this.Kstatus.Width = 60;
            // 
            // Kquality
            // 
            this.Kquality.AppearanceHeader.Options.UseTextOptions = true;
            this.Kquality.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.Kquality.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.Kquality.Caption = "质量度";
            this.Kquality.FieldName = "quality";
            this.Kquality.Name = "Kquality";
            this.Kquality.OptionsColumn.AllowEdit = false;
            this.Kquality.OptionsColumn.AllowMove = false;
            this.Kquality.OptionsColumn.AllowShowHide = false;
            this.Kquality.Visible = true;
            this.Kquality.VisibleIndex = 11;
            this.Kquality.Width = 60;
            // 
            // ktabsshow
            // 
            this.ktabsshow.Caption = "标签(百度)";
            this.ktabsshow.FieldName = "tabs";
            this.ktabsshow.Name = "ktabsshow";
            this.ktabsshow.Visible = true;
            this.ktabsshow.VisibleIndex = 8;
            // 
            // kminiProgramUrl
            // 
            this.kminiProgramUrl.Caption = "小程序url(百度)";
            this.kminiProgramUrl.FieldName = "miniProgramUrl";
            this.kminiProgramUrl.Name = "kminiProgramUrl";
            this.kminiProgramUrl.Visible = true;
            this.kminiProgramUrl.VisibleIndex = 8;
            // 
            // FrmRepeatKeyword
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(904, 498);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.gridRepeatkeyWord);
            this.Controls.Add(this.pnlBottom);
            this.Name = "FrmRepeatKeyword";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "重复关键词";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmRepeatKeyword_FormClosing);
            this.Load += new System.EventHandler(this.FrmRepeatKeyword_Load);
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridRepeatkeyWord)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewkeyWord)).EndInit();
            this.ResumeLayout(false);
        }

        #region 控件定义
        private System.Windows.Forms.Panel pnlBottom;
        private NorraTor.Controls.ImgButton btnClose;
        private NorraTor.Controls.ImgButton btnToExcel;
        private System.Windows.Forms.Label lblReKeyCount;
        private NorraTor.Controls.ProgressBar progressBar;
        private DevExpress.XtraGrid.GridControl gridRepeatkeyWord;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewkeyWord;
        private DevExpress.XtraGrid.Columns.GridColumn KcurAccname;
        private DevExpress.XtraGrid.Columns.GridColumn KplanName;
        private DevExpress.XtraGrid.Columns.GridColumn KunitName;
        private DevExpress.XtraGrid.Columns.GridColumn KkwName;
        private DevExpress.XtraGrid.Columns.GridColumn KmatchType;
        private DevExpress.XtraGrid.Columns.GridColumn Kprice;
        private DevExpress.XtraGrid.Columns.GridColumn KrealUrl;
        private DevExpress.XtraGrid.Columns.GridColumn Kurl;
        private DevExpress.XtraGrid.Columns.GridColumn Kpause;
        private DevExpress.XtraGrid.Columns.GridColumn Kstatus;
        private DevExpress.XtraGrid.Columns.GridColumn Kquality;
        private DevExpress.XtraGrid.Columns.GridColumn ktabsshow;
        private DevExpress.XtraGrid.Columns.GridColumn kminiProgramUrl;

        
        #endregion
    }
}
