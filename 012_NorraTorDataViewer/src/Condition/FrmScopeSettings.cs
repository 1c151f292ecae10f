/*
 * Edits a list of keyword rows (media, account, plan, unit, keyword, match type) in a spreadsheet
 * grid, which is pre-filled from AllAgcellData on load, typed by hand, or imported. There are two
 * import paths. The account-tree path takes media/account/unit selections from FrmAccountTree and
 * reads each account's plan, unit and keyword data. The optimisation path takes uids from
 * FrmOptTree and fetches AGDescription lists. Both run on a background thread, route UI updates
 * through Invoke, and write rows into the grid in batches of Const.MaxCount. On confirm, the grid
 * is read back into AllAgcellData, each row gains a seventh value from
 * DataReader.GetSrc3ByKeyWord, and DialogResult becomes OK.
 */
using NorraTor.RENTETIX;
using NorraTor.Common;
using NorraTor.Controls;
using NorraTor.DataController;
using NorraTor.DataController.Condition;
using NorraTor.DataViewer.SEMTool.Opt;
using NorraTor.DDL;
using NorraTor.Entity;
using NorraTor.Function;
using NorraTor.Interface;
using FennoRix.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace NorraTor.DataViewer.Condition
{
    public partial class FrmScopeSettings : FrmBase
    {
        /// <summary>
        /// Header captions for the six grid columns, in the same order as the DataTable columns
        /// built in Init and SavekwdOptToDataTableToAgCell.
        /// </summary>
        private readonly string[] _formatKw = new[] { "媒体", "账户", "计划", "单元", "关键词", "匹配方式" };
        /// <summary>
        /// Widths passed with _formatKw to InitWorkbookFormat; the array's length (6) is also the
        /// column count that GetAgcellData reads, and that length plus one sizes each returned row.
        /// </summary>
        private readonly double[] _formatWithKw = new double[] { 22, 22, 22, 12, 12, 16 };

        private string _pagesource = string.Empty;

        /// <summary>
        /// Supplies the rows shown on load and holds the result after OK; SetAgcellData reads
        /// indexes 0–5 of each array, while rows produced by btnsave carry seven entries.
        /// </summary>
        private List<string[]> _allAgcellData;

        public List<string[]> AllAgcellData
        {
            get { return _allAgcellData; }
            set { _allAgcellData = value; }
        }

        private List<int> _listUid;
        /// <summary>
        /// Keyed by uid as a string; only uids that returned a non-empty list get an entry, and the
        /// first list stored for a uid is kept.
        /// </summary>
        private Dictionary<string, List<AGDescription>> _dicKwOpt;
        private List<string[]> _agcellData;

        private readonly BaseSchemaSettings _baseSchemaSettings = new BaseSchemaSettings();

        private string _rulekey = string.Empty;
        public string PageSource
        {
            get { return _pagesource; }
            set { _pagesource = value; }
        }

        public string RuleKey
        {
            get { return _rulekey; }
            set { _rulekey = value; }
        }

        public FrmScopeSettings()
        {
            InitializeComponent();
        }

        private void FrmScopeSettings_Load(object sender, EventArgs e)
        {
            // Init must run before SetAgcellData because it creates _dt, the table SetAgcellData
            // fills.
            InitAgcell();
        }

        private void InitAgcell()
        {
            Init();
            agCell.Workbook.ActiveWorkbook.Worksheets[0].Name = "关键词";
            agCell.InitWorkbookFormat("关键词", _formatKw, _formatWithKw);
            // With no preset rows the grid keeps only its header formatting.
            if (AllAgcellData != null && AllAgcellData.Count != 0)
            {
                SetAgcellData();
            }
        }

        private void Init()
        {
            // _dt is shared by SetAgcellData and GetKeywordTreeDataToAgCell; both clear it before
            // adding rows, and its column order matches _formatKw.
            _dt = new DataTable();
            _dt.Columns.Add("medianame");
            _dt.Columns.Add("accname");
            _dt.Columns.Add("des3");
            _dt.Columns.Add("des4");
            _dt.Columns.Add("des5");
            _dt.Columns.Add("matchtype");
        }

        /// <summary>
        /// Rows are added to _dt, and every time the count reaches Const.MaxCount the batch is
        /// copied to the grid and the table cleared. Batch index k starts at row k*MaxCount+1, so
        /// grid row 0 stays the header row. For example, if AllAgcellData holds 2.5 batches,
        /// batches 0 and 1 are copied inside the loop and the last half batch is copied after it.
        /// </summary>
        private void SetAgcellData()
        {
            int count = 0;
            int index = 0;
            _dt.Clear();
            for (int i = 0; i < AllAgcellData.Count; i++)
            {
                _dt.Rows.Add(new object[]
                {
                    AllAgcellData[i][0],AllAgcellData[i][1],AllAgcellData[i][2],AllAgcellData[i][3],AllAgcellData[i][4],AllAgcellData[i][5]
                });
                count++;
                if (count == Const.MaxCount)
                {
                    agCell.CopyFromDataTable(index * Const.MaxCount + 1, 0, _dt);
                    _dt.Clear();
                    count = 0;
                    index++;
                }
            }
            if (_dt.Rows.Count > 0)
            {
                agCell.CopyFromDataTable(index * Const.MaxCount + 1, 0, _dt);
                _dt.Clear();
            }
            // The format is applied again once all rows are in the sheet, as the import paths also
            // do after filling.
            agCell.InitWorkbookFormat("关键词", _formatKw, _formatWithKw);
        }

        private DataTable _dt;

        /// <summary>
        /// Only the most recently started import thread is held here; FormClosing aborts it.
        /// </summary>
        private Thread _workthread;

        private void btncancel_ControlSelected(object sender)
        {
            Close();
        }

        private void resetinfo_ControlSelected(object sender)
        {
            // The sheet is emptied only when the first button is chosen; any other answer leaves
            // the input as it is.
            if (InfoBox.Show("输入内容将全部清空，是否继续？", "提示", "是", "否") == DialogResult.OK)
            {
                agCell.EmptyWorkbookView(0);
            }
        }

        /// <summary>
        /// Maps media id to account name to unit arrays; GetKeywordTreeDataToAgCell reads indexes
        /// 0–3 of each array.
        /// </summary>
        private Dictionary<int, Dictionary<string, List<string[]>>> _unitDic;

        private void btnImportAccTree_ControlSelected(object sender)
        {
            AccTreeData.AccountTreeData = AccTreeData.AccountTreeData;
            if (AccTreeData.IsNotNullValue)
            {
                InfoBox.Show("账户树没有数据，请到管理->账户树下载数据！");
                return;
            }
            var frmOpt = new FrmAccountTree();
            frmOpt.WorkSheetName = "关键词";
            // Cancelling the dialog leaves the grid and _unitDic untouched.
            if (frmOpt.ShowDialog() != DialogResult.OK) return;
            _unitDic = new Dictionary<int, Dictionary<string, List<string[]>>>();
            _unitDic = frmOpt.UnitDic;
            // Background thread, so it does not keep the process alive; TaskGetData reaches the
            // form only through Invoke.
            _workthread = new Thread(TaskGetData) { IsBackground = true };
            _workthread.Start();
        }

        private void SetUiEnable(bool isEnable)
        {
            Enabled = isEnable;
        }

        /// <summary>
        /// Invoke is synchronous, so the steps run in strict order: empty the sheet, disable the
        /// form, fill it, re-enable it, then reformat.
        /// </summary>
        private void TaskGetData()
        {
            Invoke(new Action<int>(agCell.EmptyWorkbookView), 0);
            Invoke(new Action<bool>(SetUiEnable), false);
            GetKeywordTreeDataToAgCell(_unitDic);

            Invoke(new Action<bool>(SetUiEnable), true);
            Invoke(new Action<string, string[], double[]>(agCell.InitWorkbookFormat), "关键词", _formatKw, _formatWithKw);
        }

        private void GetKeywordTreeDataToAgCell(Dictionary<int, Dictionary<string, List<string[]>>> unitDic)
        {
            int totalcount = 0;
            int index = 0;
            _dt.Clear();
            if (unitDic != null)
            {
                // The progress maximum is the total number of unit arrays; for example, two
                // accounts with 3 and 5 units give 8.
                int totalNum = unitDic.Keys.Sum(key => unitDic[key].Keys.Sum(accname => unitDic[key][accname].Count));

                Invoke(new Action<string, string, int>(InitProgressBar), "获取数据", "获取数据",
                    totalNum);
                foreach (int mediaId in unitDic.Keys)
                {
                    foreach (string accname in unitDic[mediaId].Keys)
                    {
                        AccTreeData.DBToPlanDataByAccount(mediaId, accname);
                        AccTreeData.DBToUnitDataByAccount(mediaId, accname);
                        AccTreeData.DBToKeywordDataByAccount(mediaId, accname);
                        for (int i = 0; i < unitDic[mediaId][accname].Count; i++)
                        {
                            string[] unit = unitDic[mediaId][accname][i];
                            // The unit key joins unit[0] and unit[2] with "_", and each keyword
                            // key appends a keyword id, so parts "a", "b" and id "c" give "a_b_c".
                            // A unit with no entry in UnitKeywordMap adds no rows but still
                            // advances the progress bar.
                            string key = unit[0] + "_" + unit[2];
                            if (AccTreeData.AccountTreeData[mediaId][accname].UnitKeywordMap.ContainsKey(key))
                            {
                                for (int j = 0; j < AccTreeData.AccountTreeData[mediaId][accname].UnitKeywordMap[key].Count; j++)
                                {
                                    string kwId = AccTreeData.AccountTreeData[mediaId][accname].UnitKeywordMap[key][j];
                                    string unitKw = key + "_" + kwId;
                                    string keyword = AccTreeData.AccountTreeData[mediaId][accname].KeywordMap[unitKw].Name;
                                    string matchkey = MatchTypeService.TransMatchType_CN(mediaId, AccTreeData.AccountTreeData[mediaId][accname].KeywordMap[unitKw].MatchType);
                                    // Row columns in order: media display name, account, unit[1],
                                    // unit[3], keyword name, and match type translated by
                                    // MatchTypeService.
                                    _dt.Rows.Add(new object[] { GetMediaNameByMediaId(mediaId), accname, unit[1], unit[3], keyword, matchkey });
                                    totalcount++;
                                    // totalcount counts rows in the current batch, not overall;
                                    // the flush follows the same row-offset scheme as
                                    // SetAgcellData.
                                    if (totalcount == Const.MaxCount)
                                    {
                                        agCell.CopyFromDataTable(index * Const.MaxCount + 1, 0, _dt);
                                        totalcount = 0;
                                        index++;
                                        _dt.Clear();
                                    }
                                }

                            }
                            Invoke(new Action<int>(progressBar.AddProgressBarValue), 1);
                        }
                        AccTreeData.ClearPlanCache(mediaId, accname);
                        AccTreeData.ClearUnitCache(mediaId, accname);
                        AccTreeData.ClearKeywordCache(mediaId, accname);
                        // One more progress tick per account on top of the one tick per unit.
                        Invoke(new Action<int>(progressBar.AddProgressBarValue), 1);
                    }
                }
                // Writes the last partial batch, if there is one.
                if (_dt.Rows.Count > 0)
                {
                    agCell.CopyFromDataTable(index * Const.MaxCount + 1, 0, _dt);
                    _dt.Clear();
                }
            }
            // CloseDB runs even when unitDic is null; the progress bar is then set to 100 and
            // hidden.
            AccTreeData.CloseDB();
            Invoke(new Action<int>(progressBar.SetProgressBarValue), 100);
            Invoke(new Action<bool>(SetProgressVisible), false);
        }

        /// <summary>
        /// Returns the display name for each media id listed; any other id yields null, which
        /// leaves the media cell empty.
        /// </summary>
        private string GetMediaNameByMediaId(int mediaId)
        {
            switch (mediaId)
            {
                case (int)MediaIDEnumeration.ENGINEID_BAIDU:
                    return "百度";
                case (int)MediaIDEnumeration.ENGINEID_GOOGLE:
                    return "谷歌";
                case (int)MediaIDEnumeration.ENGINEID_SOUGOU:
                    return "搜狗";
                case (int)MediaIDEnumeration.ENGINEID_360:
                    return "360";
                case (int)MediaIDEnumeration.ENGINEID_SHENMA:
                    return "神马";
                default:
                    return null;
            }
        }

        private void SetProgressVisible(bool isVisible)
        {
            progressBar.Visible = isVisible;
        }

        /// <summary>
        /// Centres the bar in the form using integer division; for example, a 730-wide form and the
        /// 407-wide bar give x = (730 − 407) / 2 = 161.
        /// </summary>
        private void InitProgressBar(string progressName, string msg, int maxVlaue)
        {
            progressBar.Init(progressName, msg, 0, 0, maxVlaue);
            progressBar.Location =
                new Point((Size.Width - progressBar.Size.Width) / 2,
                    (Size.Height - progressBar.Size.Height) / 2);
            progressBar.Visible = true;
        }

        /// <summary>
        /// The progress maximum is fixed at 100. Each uid adds 20 and a non-empty result adds 20
        /// more before writing; for example, three uids reach 60, then 80, before being set to 100.
        /// </summary>
        private void GetOptTreeData()
        {
            base.Invoke(new Action<bool>(SetUiEnable), false);
            _dicKwOpt = new Dictionary<string, List<AGDescription>>();
            base.Invoke(new Action<string, string, int>(InitProgressBar), "获取数据", "获取数据", 100);
            for (int i = 0; i < _listUid.Count; i++)
            {
                GetOptDateByListNode(_listUid[i]);
            }

            // When no uid returned data, the bar is closed and a message shown; the sheet stays as
            // btnOptImport left it, emptied.
            if (_dicKwOpt.Count != 0)
            {
                base.Invoke(new Action<int>(progressBar.AddProgressBarValue), 20);
                SavekwdOptToDataTableToAgCell();
                base.Invoke(new Action<string, string[], double[]>(agCell.InitWorkbookFormat), "关键词", _formatKw,
                    _formatWithKw);
                base.Invoke(new Action<int>(progressBar.SetProgressBarValue), 100);
                base.Invoke(new Action<bool>(SetProgressVisible), false);
            }
            else
            {
                base.Invoke(new Action<int>(progressBar.SetProgressBarValue), 100);
                base.Invoke(new Action<bool>(SetProgressVisible), false);
                base.Invoke(new MethodInvoker(delegate()
                {
                    InfoBox.Show("没有获取到任何数据！");
                }));
            }
            base.Invoke(new Action<bool>(SetUiEnable), true);
        }

        private void GetOptDateByListNode(int uid)
        {
            List<AGDescription> listkdoist = _baseSchemaSettings.GetOptKwData(uid);
            // The progress tick happens whether or not the fetch returned rows.
            base.Invoke(new Action<int>(progressBar.AddProgressBarValue), 20);
            if (listkdoist != null && listkdoist.Count != 0)
            {
                if (!_dicKwOpt.ContainsKey(uid.ToString()))
                {
                    _dicKwOpt.Add(uid.ToString(), listkdoist);
                }
            }
        }

        private void SavekwdOptToDataTableToAgCell()
        {
            // A local table with the same six columns as _dt; _dt itself is not touched here.
            var dt = new DataTable();
            dt.Columns.Add("medianame");
            dt.Columns.Add("accname");
            dt.Columns.Add("des3");
            dt.Columns.Add("des4");
            dt.Columns.Add("des5");
            dt.Columns.Add("matchtype");

            int totalcount = 0;
            int index = 0;

            foreach (string uid in _dicKwOpt.Keys)
            {
                for (int i = 0; i < _dicKwOpt[uid].Count; i++)
                {
                    // The media id is derived from the account id through AGAPICache and used both
                    // for the display name and to translate the match type. The match type is
                    // first turned into its Keyword.MATCH_TYPE enum name.
                    int mediaid = AGAPICache.GetMediaIDByAccid(_dicKwOpt[uid][i].Accid);
                    dt.Rows.Add(new object[]
                    {
                        GetMediaNameByMediaId(mediaid),
                        AGAPICache.GetAccName(_dicKwOpt[uid][i].Accid),
                        _dicKwOpt[uid][i].Des3,
                        _dicKwOpt[uid][i].Des4,
                        _dicKwOpt[uid][i].Des5,
                        MatchTypeService.TransMatchType_CN(mediaid, ((Keyword.MATCH_TYPE) _dicKwOpt[uid][i].MatchType).ToString())
                    });
                    totalcount++;
                    // Same batching and row offset as SetAgcellData, counting across all uids.
                    if (totalcount == Const.MaxCount)
                    {
                        agCell.CopyFromDataTable(index * Const.MaxCount + 1, 0, dt);
                        totalcount = 0;
                        index++;
                        dt.Clear();
                    }
                }
            }
            if (dt.Rows.Count > 0)
            {
                agCell.CopyFromDataTable(index * Const.MaxCount + 1, 0, dt);
                dt.Clear();
            }
        }

        private void btnOptImport_ControlSelected(object sender)
        {
            // If the dialog is cancelled, _listUid stays empty and the grid is unchanged.
            _listUid = new List<int>();
            var frmOptTree = new FrmOptTree();
            if (frmOptTree.ShowDialog() == DialogResult.OK)
            {
                // The sheet is emptied on the UI thread before the worker starts, so imported rows
                // replace the existing ones.
                agCell.EmptyWorkbookView(0);
                _listUid = frmOptTree.ListUid;
                _workthread = new Thread(GetOptTreeData) { IsBackground = true };
                _workthread.Start();
            }
        }

        private void btnsave_ControlSelected(object sender)
        {
            AllAgcellData = GetAgcellData();
            // When the page source is "rule", an empty grid is accepted; otherwise a message is
            // shown and the form stays open.
            if (_pagesource != "rule" && _allAgcellData.Count == 0)
            {
                InfoBox.Show("请输入信息！");
                return;
            }
            // Setting DialogResult on a modal form closes it, returning OK to the caller.
            DialogResult = DialogResult.OK;
        }

        private List<string[]> GetAgcellData()
        {
            _agcellData = new List<string[]>();
            // The workbook lock is held only while cells are read and is released before the
            // GetSrc3ByKeyWord call.
            agCell.Workbook.GetLock();
            // Row 0 is the header, so reading starts at 1; a used range of 11 rows yields 10 data
            // rows. Blank rows inside that range come back as empty strings.
            for (int row = 1; row < agCell.Workbook.ActiveWorkbook.Worksheets[0].UsedRange.RowCount; row++)
            {
                // Six cell values plus one extra slot, which SetSrc3ByKeyword fills.
                string[] data = new string[_formatWithKw.Length + 1];
                for (int col = 0; col < _formatWithKw.Length; col++)
                {
                    data[col] = agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[row, col].Text.Trim();
                }
                _agcellData.Add(data);
            }
            agCell.Workbook.ReleaseLock();
            SetSrc3ByKeyword(_agcellData);
            return _agcellData;
        }

        private void SetSrc3ByKeyword(List<string[]> agcellData)
        {
            if(agcellData == null || agcellData.Count==0)
                return;
            // Each row becomes an AGDescription: the account id is looked up from the media name
            // and account name, columns 2–4 become Des1–Des3, and column 5 is parsed into a match
            // type.
            var kwList =
                agcellData.Select(
                    agcellDataByOneRow =>
                        new AGDescription()
                        {
                            Accid = AGAPICache.GetAccID(NorraTor.Common.Function.GetMediaId(agcellDataByOneRow[0]), agcellDataByOneRow[1]),
                            Des1 = agcellDataByOneRow[2],
                            Des2 = agcellDataByOneRow[3],
                            Des3 = agcellDataByOneRow[4],
                            MatchType = (int) Keyword.GetMatchType(agcellDataByOneRow[5])
                        }).ToList();
            DataReader reader = new DataReader();
            // Results are matched to rows by position, so the extra slot is filled only when
            // exactly one value comes back per row.
            string[] allsrc3 = reader.GetSrc3ByKeyWord(kwList);
            if (allsrc3 == null)
            {
                CLLog.Debug("SetSrc3ByKeyword() error.allsrc3 is null.");
                return;
            }
            // On a null result or a length mismatch the extra slot of every row stays null, and
            // only a debug log is written.
            if (allsrc3.Length != agcellData.Count)
            {
                CLLog.Debug("SetSrc3ByKeyword() error.allsrc3.Length=" + allsrc3.Length + ", kwList.Count=" +
                            kwList.Count);
                return;
            }
            for (int i = 0; i < agcellData.Count; i++)
            {
                agcellData[i][_formatWithKw.Length] = allsrc3[i];
            }
        }

        private void FrmScopeSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            // _workthread is set only by the two import handlers; Abort is called whenever one has
            // been started, whether or not it is still running.
            if (_workthread != null)
            {
                _workthread.Abort();
            }
        }
    }
}
