/*
 * Split walks a date range one calendar month at a time and asks Create for the eleven table names
 * in force on each piece's first day. It then joins a piece onto the part before it when
 * SameTables finds every name equal. Name is the single lookup both Create and RevManager use, and
 * it always resolves a logical name for exactly one day. The class keeps no state, so each call
 * works out the names afresh.
 */
using System;
using System.Collections.Generic;
using CustomerReportWebServiceV4.entity;
using MySQLPackage;

namespace CustomerReportWebServiceV4.operation
{
    /// <summary>
    /// Fills the MonthDepart table names that the report SQL builders read: each name is the
    /// customer's date-split table (CidConfigHelper.GetTableNames) of the logical AD_BASE table.
    /// A date range whose months lie in different tables is cut into one MonthDepart per run of
    /// months that share their tables; with one table for all months it gives a single part.
    /// </summary>
    public static class ReportTables
    {
        /// <summary>
        /// Logical table names passed to CidConfigHelper; Rev and IdeaWebRev are also read by
        /// RevManager, so renaming one changes the tables both classes query.
        /// </summary>
        public const string KWCost = "AD_BASE.KWCost";
        public const string Rev = "AD_BASE.TEs_EvtDate";
        public const string AdCost = "AD_BASE.IdeaCost";
        public const string PvRate = "AD_BASE.PvRate";
        public const string Feed = "AD_BASE.Feed3Cost";
        public const string WebKWCost = "AD_BASE.WebKWCost";
        public const string Ad3WebKWCost = "AD_BASE.AD3WebKWCost";
        public const string IdeaWebRev = "AD_BASE.IdeaWebRev";
        public const string SearchWord = "AD_BASE.SearchWordCostAndRev";
        public const string AD3GARev = "AD_BASE.AD3GARev";
        public const string Pv = "AD_BASE.NetPv";

        /// <summary>
        /// Both ends count, and an end before the start gives an empty list. Example: from the 20th
        /// of one month to the 10th of the month after next, the pieces run from the 20th to that
        /// month's end, then the whole middle month, then the 1st to the 10th; if the first two
        /// pieces share all tables, they become one part ending on the middle month's last day.
        /// </summary>
        public static List<MonthDepart> Split(DateTime startDate, DateTime endDate, int cid)
        {
            List<MonthDepart> parts = new List<MonthDepart>();
            // Dropping the time of day makes the end's whole day count and lets the month-end
            // comparisons below work on midnights.
            DateTime start = startDate.Date;
            DateTime end = endDate.Date;
            if (end < start)
            {
                return parts;
            }
            DateTime from = start;
            while (from <= end)
            {
                // The first of the month plus one month minus one day gives the month's last day,
                // whether the month has 28, 29, 30 or 31 days.
                DateTime monthEnd = new DateTime(from.Year, from.Month, 1).AddMonths(1).AddDays(-1);
                DateTime to = monthEnd < end ? monthEnd : end;
                MonthDepart mdpt = Create(from, to, cid);
                // Only the newest part is compared, so a later month that returns to earlier
                // tables starts a new part rather than joining a part that is not adjacent.
                MonthDepart last = parts.Count > 0 ? parts[parts.Count - 1] : null;
                if (last != null && SameTables(last, mdpt))
                {
                    // Widening the end keeps the part's start date and the names resolved for its
                    // first month, which SameTables has shown to be the same.
                    last.endDate = to;
                }
                else
                {
                    parts.Add(mdpt);
                }
                // Either the first day of the next month or, after the last piece, the day after
                // end, which ends the loop.
                from = to.AddDays(1);
            }
            return parts;
        }

        /// <summary>
        /// Asks for the one-day range day..day and takes the first entry of the returned list.
        /// </summary>
        public static string Name(string logicalName, DateTime day, int cid)
        {
            return CidConfigHelper.GetTableNames(day, day, logicalName, cid)[0];
        }

        /// <summary>
        /// Names are resolved only for the first day, which holds because a piece never crosses a
        /// month boundary.
        /// </summary>
        private static MonthDepart Create(DateTime from, DateTime to, int cid)
        {
            MonthDepart mdpt = new MonthDepart();
            mdpt.cid = cid;
            mdpt.startDate = from;
            mdpt.endDate = to;
            mdpt.kwsName = Name(KWCost, from, cid);
            mdpt.revName = Name(Rev, from, cid);
            mdpt.adCostName = Name(AdCost, from, cid);
            mdpt.pvRateName = Name(PvRate, from, cid);
            mdpt.feedName = Name(Feed, from, cid);
            mdpt.webKwsName = Name(WebKWCost, from, cid);
            mdpt.Ad3WebKwsName = Name(Ad3WebKWCost, from, cid);
            mdpt.ideaWebRevName = Name(IdeaWebRev, from, cid);
            mdpt.SearchWordCostAndRevName = Name(SearchWord, from, cid);
            mdpt.ad3GARevName = Name(AD3GARev, from, cid);
            mdpt.pvName = Name(Pv, from, cid);
            return mdpt;
        }

        /// <summary>
        /// Compares all eleven names with ordinal string equality; cid and the dates are not part
        /// of the test.
        /// </summary>
        private static bool SameTables(MonthDepart a, MonthDepart b)
        {
            return a.kwsName == b.kwsName && a.revName == b.revName && a.adCostName == b.adCostName
                && a.pvRateName == b.pvRateName && a.feedName == b.feedName && a.webKwsName == b.webKwsName
                && a.Ad3WebKwsName == b.Ad3WebKwsName && a.ideaWebRevName == b.ideaWebRevName
                && a.SearchWordCostAndRevName == b.SearchWordCostAndRevName && a.ad3GARevName == b.ad3GARevName
                && a.pvName == b.pvName;
        }
    }
}
