/*
 * Runs keyword recommendation seed by seed. Each non-blank row of the seed table is sent to the
 * word service, to the row's Baidu account API, or to both, as TypeList asks. The words returned
 * are pooled per seed and dropped when they contain one of that row's negative words; the rest are
 * appended to DataSourceList. GetKRResult never clears DataSourceList, so earlier results stay.
 * Failures per seed go into the returned message without stopping the run, and the progress bar
 * moves after each non-blank row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using NorraTor.DDL;
using NorraTor.Entity;
using SEAPICommons.common;

namespace NorraTor.DataController.SEMTool
{
    /// <summary>Where recommended keywords come from.</summary>
    public enum KeywordRecommendType
    {
        /// <summary>Baidu's keyword planner, through the account's ad API.</summary>
        Baidufengchao = 1,
        /// <summary>The suite's own search-word store (019's word service).</summary>
        AG = 2
    }

    /// <summary>
    /// Keyword recommendation of the SEM tool: for each seed row of DTSeedFilter (AccName,
    /// SeedWords, MatchType, NegativeWord, device) it asks each source of TypeList and adds the
    /// words found to DataSourceList, leaving out words that hold a negative word.
    /// </summary>
    public class BaseSEMKR
    {
        /// <summary>Most words asked of the word service per seed.</summary>
        public const int AGLimit = 200;

        private readonly DataReader dataReader = new DataReader();

        public BaseSEMKR()
        {
            // GetKRResult reads these columns by name, so renaming one breaks its lookups.
            DTSeedFilter = new DataTable("SeedFilter");
            DTSeedFilter.Columns.Add("AccName", typeof(string));
            DTSeedFilter.Columns.Add("SeedWords", typeof(string));
            DTSeedFilter.Columns.Add("MatchType", typeof(string));
            DTSeedFilter.Columns.Add("NegativeWord", typeof(string));
            DTSeedFilter.Columns.Add("device", typeof(int));
            AutoNegativeWords = new List<string>();
        }

        public DataTable DTSeedFilter { get; set; }
        public List<KeywordRecommendType> TypeList { get; set; }
        public NorraTor.Controls.ProgressBar AGProgressBar { get; set; }
        public BindingList<AGSEMKR> DataSourceList { get; set; }
        /// <summary>Negative words of the last run that matched some found word.</summary>
        public List<string> AutoNegativeWords { get; set; }

        /// <summary>
        /// Runs the recommendation; returns a message for the user ("" when all went well).
        /// </summary>
        public string GetKRResult()
        {
            StringBuilder info = new StringBuilder();
            // Cleared first so it lists only the negative words hit in this run.
            AutoNegativeWords.Clear();
            if (DataSourceList == null) DataSourceList = new BindingList<AGSEMKR>();
            // Checked before any row is read, so with no source nothing is added and the progress
            // bar does not move.
            if (TypeList == null || TypeList.Count == 0) return "请选择推荐来源！";
            int rows = DTSeedFilter.Rows.Count;
            for (int i = 0; i < rows; i++)
            {
                DataRow dr = DTSeedFilter.Rows[i];
                string seed = Convert.ToString(dr["SeedWords"]).Trim();
                // A blank seed gets no message, and the continue also skips the progress update
                // for that row.
                if (seed.Length == 0) continue;
                // Negative words may be split by spaces, line breaks, tabs, or ASCII or full-width
                // commas; "免费，招聘 dev" gives three words.
                string[] negatives = Convert.ToString(dr["NegativeWord"]).Split(new char[] { ' ', '\r', '\n', '\t', ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                List<AGSEMKR> found = new List<AGSEMKR>();
                if (TypeList.Contains(KeywordRecommendType.AG))
                {
                    // Asks for at most AGLimit words for this one seed; the other two arguments
                    // are passed as 1.
                    List<BaiduSearchKeyword> words = dataReader.GetKeywordsByModeOrderLimit(new string[] { seed }, 1, AGLimit, 1);
                    if (words == null)
                        info.AppendLine(string.Format("种子词\"{0}\"：推荐服务无返回！", seed));
                    else
                        foreach (BaiduSearchKeyword w in words)
                        {
                            // Query is preferred and RawQuery is used when it is empty; a word
                            // with neither is dropped.
                            string word = string.IsNullOrEmpty(w.Query) ? w.RawQuery : w.Query;
                            if (string.IsNullOrEmpty(word)) continue;
                            // Hot is clicks over impressions to four places, e.g. 37 clicks of
                            // 1200 impressions gives 0.0308. AVGCPC is charge over clicks to two
                            // places. Zero impressions or clicks give 0 instead of dividing by
                            // zero.
                            found.Add(new AGSEMKR
                            {
                                SeedWords = seed,
                                KeyWord = word,
                                Searches = w.Pv,
                                Hot = w.Imp == 0 ? 0 : Math.Round((decimal)w.Click / w.Imp, 4),
                                AVGCPC = w.Click == 0 ? "0" : Math.Round(w.Charge / w.Click, 2).ToString(),
                                Source = "AG"
                            });
                        }
                }
                if (TypeList.Contains(KeywordRecommendType.Baidufengchao))
                {
                    string accName = Convert.ToString(dr["AccName"]);
                    // The API is looked up by the Baidu media type and the row's account. An empty
                    // account skips the lookup, which leads to the skip message below.
                    NorraTor.RENTETIX.AGAPI api = string.IsNullOrEmpty(accName) ? null : NorraTor.RENTETIX.AGAPICache.GetAPIPro((int)NorraTor.Common.MediaType.Baidu, accName);
                    if (api == null || api.clService == null)
                        info.AppendLine(string.Format("账户\"{0}\"无法连接，百度推荐跳过种子词\"{1}\"。", accName, seed));
                    else
                    {
                        SESeedFilter filter = new SESeedFilter();
                        int matchType;
                        // MatchType is set only when the cell parses as an int; otherwise the
                        // filter keeps its default.
                        if (int.TryParse(Convert.ToString(dr["MatchType"]), out matchType)) filter.MatchType = matchType;
                        filter.NegativeWord = Convert.ToString(dr["NegativeWord"]);
                        SEKRResult[] krs = api.clService.GetKRByseedWord(seed, filter);
                        if (krs != null)
                            foreach (SEKRResult kr in krs)
                            {
                                if (string.IsNullOrEmpty(kr.Word)) continue;
                                found.Add(new AGSEMKR
                                {
                                    SeedWords = seed,
                                    KeyWord = kr.Word,
                                    Searches = (int)kr.PV,
                                    Hot = kr.Competition,
                                    GroupLable = kr.Group,
                                    Source = "百度凤巢"
                                });
                            }
                    }
                }
                // Words from both sources are checked against the row's negatives with
                // case-sensitive substring matching. The first negative found drops the word and
                // is recorded once. Duplicate words across sources or seeds are all kept.
                foreach (AGSEMKR kr in found)
                {
                    string hit = null;
                    foreach (string n in negatives)
                    {
                        if (kr.KeyWord.Contains(n)) { hit = n; break; }
                    }
                    if (hit != null)
                    {
                        if (!AutoNegativeWords.Contains(hit)) AutoNegativeWords.Add(hit);
                        continue;
                    }
                    DataSourceList.Add(kr);
                }
                if (AGProgressBar != null && rows > 0)
                {
                    // Progress runs from 0 to 900 in integer steps; row index 1 of 4 gives 2 * 900
                    // / 4 = 450.
                    int value = (i + 1) * 900 / rows;
                    NorraTor.Controls.ProgressBar bar = AGProgressBar;
                    // The bar is set through Invoke when the run is on a thread other than the
                    // bar's own.
                    if (bar.InvokeRequired) bar.Invoke(new Action(() => bar.SetProgressBarValue(value)));
                    else bar.SetProgressBarValue(value);
                }
            }
            // Trimmed so that a run without problems returns an empty string.
            return info.ToString().Trim();
        }
    }
}
