using System;
using System.Collections.Generic;
using AGAPI = NorraTor.RENTETIX;

namespace NorraTor.DataController.SEMTool
{
    /// <summary>
    /// What the SEM tools share: the rows of the current run (baseAGSEMToolList), the pause and stop
    /// switches the page sets, the API of the single account when not in multi-account mode, and the
    /// checks every keyword passes before and during a run.
    /// </summary>
    public class BaseSEMTool
    {
        /// <summary>Most passes one keyword may run in one task.</summary>
        public const int MaxRunNo = 500;

        public static List<AGSEMTool> baseAGSEMToolList = new List<AGSEMTool>();
        public static List<int> seTypeList = new List<int>();
        public static string taskName = string.Empty;
        public static int finishedNum = 0;
        public static volatile bool pauseTask_Price = false;
        public static volatile bool stopTask_Price = false;
        /// <summary>True when rows belong to several accounts (each row's API is looked up by account name).</summary>
        public static bool IsMultiAccount = false;
        /// <summary>The API of the one account when IsMultiAccount is false.</summary>
        public static AGAPI.AGAPI agAPI = null;

        /// <summary>The account of the current single-account run.</summary>
        public static string AccName = string.Empty;

        /// <summary>
        /// False when the saved own site and competitor sites (SEMSettings.CorpSite and the
        /// '|'-separated CompetitorSite) name one site twice (ignoring case and blanks).
        /// </summary>
        public static bool CheckAllSites()
        {
            NorraTor.Common.SEMSettings settings = NorraTor.Common.UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings;
            List<string> sites = new List<string>();
            sites.Add(settings.CorpSite ?? string.Empty);
            sites.AddRange((settings.CompetitorSite ?? string.Empty).Split('|'));
            HashSet<string> seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (string s in sites)
            {
                string site = s.Trim();
                if (site.Length == 0) continue;
                if (!seen.Add(site)) return false;
            }
            return true;
        }

        /// <summary>The engine's name for a GarraVia.Entity.SearchEngine value.</summary>
        public static string GetSearchEngineNameBySeType(int seType)
        {
            switch (seType)
            {
                case 0: return "百度";
                case 1: return "谷歌";
                case 2: return "搜狗";
                case 3: return "百度移动";
                case 4: return "搜狗移动";
                case 5: return "360";
                case 6: return "360移动";
                default: return "未知";
            }
        }

        /// <summary>The value kept for key (a result page), or "无" when there is none.</summary>
        public static string CheckKeyExistAndReturn<T>(Dictionary<int, T> dic, int key)
        {
            if (dic == null || !dic.ContainsKey(key) || dic[key] == null) return "无";
            string value = dic[key].ToString();
            return value.Length == 0 ? "无" : value;
        }

        /// <summary>
        /// One rank of a site on a page ({ ad rank, natural rank }): the ad rank when sem, else the
        /// natural rank; "无" when the site is not there.
        /// </summary>
        public static string RankString(int[] ranks, bool sem)
        {
            int i = sem ? 0 : 1;
            if (ranks == null || ranks.Length <= i || ranks[i] <= 0) return "无";
            return ranks[i].ToString();
        }

        /// <summary>The own site and the competitor sites of the SEM settings (GetAllWebSiteToVariable).</summary>
        public static List<string> allWebSiteList = new List<string>();

        /// <summary>Copies the own site and the '|'-separated competitor sites into allWebSiteList.</summary>
        public static void GetAllWebSiteToVariable()
        {
            NorraTor.Common.SEMSettings settings = NorraTor.Common.UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings;
            allWebSiteList = new List<string>();
            foreach (string s in ((settings.CorpSite ?? string.Empty) + "|" + (settings.CompetitorSite ?? string.Empty)).Split('|'))
            {
                string site = s.Trim();
                if (site.Length > 0 && !allWebSiteList.Contains(site)) allWebSiteList.Add(site);
            }
        }

        /// <summary>
        /// Makes baseAGSEMToolList the rows of the sheet (row 0 holds the headers): account, plan,
        /// unit, keyword with IsMultiAccount, else plan, unit, keyword of the account AccName.
        /// Blank rows are skipped; seType is the media id of the run (taskName names the tool).
        /// </summary>
        public static void InitProcessData(SpreadsheetGear.Windows.Forms.WorkbookView workbook, string taskName, int seType, string agentName)
        {
            List<AGSEMTool> list = new List<AGSEMTool>();
            workbook.GetLock();
            try
            {
                SpreadsheetGear.IWorksheet sheet = workbook.ActiveWorkbook.Worksheets[0];
                int rows = sheet.UsedRange.RowCount;
                int c = IsMultiAccount ? 1 : 0;
                for (int r = 1; r < rows; r++)
                {
                    string acc = IsMultiAccount ? sheet.Cells[r, 0].Text.Trim() : AccName;
                    string plan = sheet.Cells[r, c].Text.Trim();
                    string unit = sheet.Cells[r, c + 1].Text.Trim();
                    string kw = sheet.Cells[r, c + 2].Text.Trim();
                    if (plan.Length == 0 && unit.Length == 0 && kw.Length == 0 && (!IsMultiAccount || acc.Length == 0)) continue;
                    list.Add(new AGSEMTool
                    {
                        LineNo = r + 1,
                        SeType = seType,
                        MediaId = seType,
                        Agent = agentName,
                        AccountName = acc,
                        Plan = plan,
                        Unit = unit,
                        KeyWord = kw,
                    });
                }
            }
            finally
            {
                workbook.ReleaseLock();
            }
            baseAGSEMToolList = list;
        }

        /// <summary>True once every row of the run is done (or the run was stopped).</summary>
        public static bool TaskCompleted()
        {
            return stopTask_Price || finishedNum >= baseAGSEMToolList.Count;
        }

        protected object globalLock = new object();

        /// <summary>
        /// True when the row cannot run (no account, plan, unit or keyword); Msg then says why.
        /// </summary>
        protected bool CheckTaskData(AGSEMTool tool)
        {
            if (tool == null) return true;
            if (string.IsNullOrEmpty(tool.AccountName) && IsMultiAccount)
            {
                tool.Msg = string.Format("第{0}行：账户为空！", tool.LineNo);
                return true;
            }
            if (string.IsNullOrEmpty(tool.Plan) || string.IsNullOrEmpty(tool.Unit) || string.IsNullOrEmpty(tool.KeyWord))
            {
                tool.Msg = string.Format("第{0}行：计划、单元或关键词为空！", tool.LineNo);
                return true;
            }
            return false;
        }

        /// <summary>True (and the row marked done) once the row has run MaxRunNo passes.</summary>
        protected bool TaskRunMax(AGSEMTool tool)
        {
            if (tool.RunNo < MaxRunNo) return false;
            lock (globalLock)
            {
                tool.Msg = string.Format("{0} 已达到最大执行次数{1}！", tool.KeyWord, MaxRunNo);
                tool.Status = "完成";
            }
            return true;
        }
    }
}
