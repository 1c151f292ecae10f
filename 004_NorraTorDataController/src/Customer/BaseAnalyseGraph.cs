using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using NorraTor.Common;
using NorraTor.DDL;
using NorraTor.Entity;
using TIME_LEVEL = NorraTor.DDL.customerReportService.TIME_LEVEL;

namespace NorraTor.DataController.Customer
{
    /// <summary>
    /// Cost and revenue rows of 012's period-comparison page (AnalyseDataGraph): one row per
    /// account, plan, unit, keyword or creative of the chosen accounts and dates, read from 018's
    /// customer report service (DataReader.GetCostAndRev), written into the page's table (columns
    /// ID, account, media, planName, unitName, grainName, matchType, startDiff, endDiff,
    /// description1/2 and &lt;metric&gt;_P1 for impress, click, cost, cpc, ctr, rank, rev, roi).
    /// grainIDs maps each row's grain key to its row index.
    /// </summary>
    public class BaseAnalyseGraph
    {
        public DataTable GetCostAndRev(DataTable table, string key, int[] accids, DateTime startDate, DateTime endDate,
            TIME_LEVEL timeLevel, int device, out Dictionary<string, int> grainIDs)
        {
            grainIDs = new Dictionary<string, int>();
            List<AGReportData> rows = new DataReader().GetCostAndRev(StatLevel(key), accids, startDate, endDate, timeLevel, device);
            if (rows == null) return table;
            foreach (AGReportData r in rows)
            {
                string grain = GrainName(key, r);
                string id = r.Accid + "|" + (r.Des3 ?? "") + "|" + (r.Des4 ?? "") + "|" + (r.Des5 ?? "") + "|" + (r.MatchTypeDes ?? "");
                // Daily rows of one grain stay apart; summed rows are one per grain.
                string rowKey = timeLevel == TIME_LEVEL.DAY ? id + "|" + r.StartDiff.ToString("yyyy-MM-dd") : id;
                if (grainIDs.ContainsKey(rowKey)) continue;
                DataRow dr = table.NewRow();
                dr["ID"] = key == "account" ? r.Accid.ToString() : id;
                dr["selected"] = 0;
                dr["account"] = r.AccName;
                TalneVan acc = UserInfoHelper.GetInstance().Account.CurUserAccountInfo.FirstOrDefault(a => a.Accid == r.Accid);
                if (acc != null) dr["media"] = acc.MediaId;
                dr["planName"] = r.Des3;
                dr["unitName"] = r.Des4;
                dr["grainName"] = grain;
                dr["matchType"] = r.MatchTypeDes;
                dr["startDiff"] = r.StartDiff.ToString("yyyy-MM-dd");
                dr["endDiff"] = r.EndDiff.ToString("yyyy-MM-dd");
                if (key == "creative")
                {
                    dr["description1"] = r.Des5;
                    dr["description2"] = r.NewSrc3;
                }
                double rev = r.Orev + (r.REV == null ? 0 : r.REV.Sum());
                SetValue(table, dr, "impress_P1", r.Imp);
                SetValue(table, dr, "click_P1", r.Click);
                SetValue(table, dr, "cost_P1", r.Cost);
                SetValue(table, dr, "cpc_P1", r.Click == 0 ? 0 : r.Cost / r.Click);
                SetValue(table, dr, "ctr_P1", r.Imp == 0 ? 0 : (double)r.Click / r.Imp);
                SetValue(table, dr, "rank_P1", 0);
                SetValue(table, dr, "rev_P1", rev);
                SetValue(table, dr, "roi_P1", r.Cost == 0 ? 0 : rev / r.Cost);
                if (r.REV != null)
                    for (int i = 0; i < r.REV.Length; i++) SetValue(table, dr, "rev" + i + "_P1", r.REV[i]);
                grainIDs.Add(rowKey, table.Rows.Count);
                table.Rows.Add(dr);
            }
            return table;
        }

        /// <summary>Kudu accounts: the same rows for the given accounts (timeLevel 5 day, 8 sum).</summary>
        public DataTable GetCostAndRevForKudu(DataTable table, string key, List<TalneVan> accList, DateTime startDate, DateTime endDate,
            int timeLevel, int device, out Dictionary<string, int> grainIDs)
        {
            int[] accids = (accList ?? new List<TalneVan>()).Select(a => a.Accid).ToArray();
            return GetCostAndRev(table, key, accids, startDate, endDate, timeLevel == 8 ? TIME_LEVEL.SUM : TIME_LEVEL.DAY, device, out grainIDs);
        }

        private static void SetValue(DataTable table, DataRow dr, string column, double value)
        {
            if (table.Columns.Contains(column)) dr[column] = value;
        }

        private static string StatLevel(string key)
        {
            switch (key)
            {
                case "plan": return "AD1";
                case "unit": return "AD2";
                case "keyword": return "AD3";
                case "creative": return "IDEA";
                default: return "ACCID";
            }
        }

        private static string GrainName(string key, AGReportData r)
        {
            switch (key)
            {
                case "plan": return r.Des3;
                case "unit": return r.Des4;
                case "keyword":
                case "creative": return r.Des5;
                default: return r.AccName;
            }
        }
    }
}
