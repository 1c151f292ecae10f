/*
 * Builds the two MySQL query strings for the keyword report: one over the cost table and one over
 * the revenue table, for one customer id and date window. The constructor copies the request,
 * customer id, window and both table names from a MonthDepart, and looks up the ad table for that
 * cid. CostSqlBuild and RevSqlBuild read only this stored state, so they can be called in any
 * order and more than once. Filter values from the request are escaped by EscapeList and spliced
 * into single-quoted IN lists. The revenue query's column aliases (sumrev1.., sumorev, datetime,
 * des1..des3, src3, matchtype) are the names KWRevFormatManager.RevFormat looks up.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using CustomerReportWebServiceV4.entity;
using CustomerReportWebServiceV4.Cache;
using MySql.Data.MySqlClient;
using MySQLPackage;
using FennoRix.Entity;


namespace CustomerReportWebServiceV4.operation
{
    public class KWReportSQLConstructor
    {
        /// <summary>
        /// These defaults last only until the constructor, which overwrites all five from its
        /// arguments. revNum sets how many rev columns RevSqlBuild sums.
        /// </summary>
        private GetCostAndRevByKeywordRequest opt = null;
        private int cid = -1;
        private int revNum = 0;
        private DateTime startDate = DateTime.Now;
        private DateTime endDate = DateTime.Now;
        public string accidlist = "";
        /// <summary>
        /// The table names are public and set once by the constructor. Both builders read them at
        /// call time, so changing them afterwards changes the generated SQL.
        /// </summary>
        public string costTableName = string.Empty;
        public string revTableName = string.Empty;
        public string adTableName = string.Empty;

        public KWReportSQLConstructor(GetCostAndRevByKeywordRequest this_opt, MonthDepart mdpt, int _revNum)
        {
            opt = this_opt;
            cid = mdpt.cid;
            startDate = mdpt.startDate;
            endDate = mdpt.endDate;
            costTableName = mdpt.kwsName;
            revTableName = mdpt.revName;
            revNum = _revNum;
            // Both queries use adTableName for the src3 subquery and for the LEFT JOIN. Their
            // select lists qualify its columns as AD3, so the joined table has to be reachable
            // under that qualifier.
            adTableName = CidConfigHelper.GetTableName("AD_BASE.AD3", cid);
        }

        public string CostSqlBuild()
        {
            string src3List = string.Empty;
            string keywordList = string.Empty;
            // The names cross over: src3List holds the escaped keywordList and is matched against
            // des3, while keywordList holds the escaped src3List and is matched against src3.
            // Joining with ',' and wrapping the result in ('...') gives a quoted list, e.g. [a, b]
            // becomes IN ('a','b'). An empty list becomes IN ('').
            src3List = string.Join("','", EscapeList(opt.keywordList));
            keywordList = string.Join("','", EscapeList(opt.src3List));
            string sumSql = string.Empty;
            string groupSql = string.Empty;

            // groupSql is used only by the non-SRC3 query. AD3 with SUM groups per src3, and any
            // level with DAY groups per src3 and dateline value. Every other combination leaves
            // groupSql empty, so the aggregates fold all matching rows into a single row.
            if (opt.reportStatLevel == GetCostAndRevByKeywordRequest.KW_STAT_LEVEL.AD3 && opt.reportTimeLevel == GetCostAndRevByKeywordRequest.KW_TIME_LEVEL.SUM)
            {
                groupSql = "GROUP BY AA.src3";
            }
            else if (opt.reportTimeLevel == GetCostAndRevByKeywordRequest.KW_TIME_LEVEL.DAY)
            {
                groupSql = "GROUP BY AA.src3,AA.dateline";
            }
            // Non-SRC3 levels select rows by description: src3 values whose des3 is in the
            // request's keyword list. These rows are limited to this cid in both the cost table
            // and the ad table.
            if (opt.reportStatLevel != GetCostAndRevByKeywordRequest.KW_STAT_LEVEL.SRC3)
            {
                // startDate and endDate go in as yyyy-MM-dd HH:mm:ss literals in the invariant
                // culture.
                sumSql = string.Format(@"SELECT MIN(AA.cid) AS cid,MIN(AA.accid) AS accid,MIN(AD3.des1) AS des1,MIN(AD3.des2) AS des2,MIN(AD3.des3) AS des3,MIN(matchtype) AS matchtype,MIN(AA.src3) AS src3,SUM(impression) AS impression,SUM(click) AS click,SUM(cost) AS cost,MIN(dateline) AS datetime " +
                                    "FROM(" +
                                        "(SELECT cid,accid,impression,click,cost,src3,dateline " +
                                        "FROM {0}" +
                                        " WHERE dateline>='{1}' AND dateline<='{2}' AND cid={3} " +
                                        "AND src3 IN (SELECT src3 FROM {4} WHERE cid={3} and des3 IN ('{5}'))) AA " +
                                    "LEFT JOIN" +
                                    " {4} ON AA.src3=AD3.src3) " +
                                    "{6}", costTableName, startDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), endDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), cid, adTableName, src3List, groupSql);
            }
            else { 
                 // The SRC3 level ignores groupSql and always groups by src3 and dateline. It
                 // selects rows whose src3 is in the request's src3 list, and the subquery still
                 // limits them to src3 values the ad table holds for this cid.
                 sumSql = string.Format(@"SELECT MIN(AA.cid) AS cid,MIN(AA.accid) AS accid,MIN(AD3.des1) AS des1,MIN(AD3.des2) AS des2,MIN(AD3.des3) AS des3,MIN(matchtype) AS matchtype,MIN(AA.src3) AS src3,SUM(impression) AS impression,SUM(click) AS click,SUM(cost) AS cost,MIN(dateline) AS datetime "+
                                    "FROM("+
                                        "(SELECT cid,accid,impression,click,cost,src3,dateline "+
                                        "FROM {0}" + 
                                        " WHERE dateline>='{1}' AND dateline<='{2}' AND cid={3} "+ 
                                        "AND src3 IN (SELECT src3 FROM {4} WHERE cid={3} and src3 IN ('{5}'))) AA "+
                                    "LEFT JOIN"+
                                    " {4} ON AA.src3=AD3.src3) "+
                                    "GROUP BY AA.src3,AA.dateline", costTableName, startDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), endDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), cid, adTableName, keywordList);
            }
            // The string is rebuilt from the current fields on every call; nothing is cached.
            return sumSql;
        }

        public string RevSqlBuild()
        {
            string src3List = string.Empty;
            string keywordList = string.Empty;
            // This uses the same crossed naming as CostSqlBuild: src3List carries keywordList for
            // the des3 filter, and keywordList carries src3List for the src3 filter.
            src3List = string.Join("','", EscapeList(opt.keywordList));
            keywordList = string.Join("','", EscapeList(opt.src3List));

            string sumSql = string.Empty;
            string revSumSql = string.Empty;
            string revSql = string.Empty;

            //拼接查询条件
            for (int i = 1; i <= revNum; i++)
            {
                // For revNum = 3 this yields revSql ",rev1,rev2,rev3" and revSumSql ",SUM(rev1) AS
                // sumrev1,SUM(rev2) AS sumrev2,SUM(rev3) AS sumrev3". Both start with a comma
                // because they are appended after a fixed column in the select lists. A revNum of
                // 0 or less adds nothing.
                revSumSql += ",SUM(rev" + i + ") AS sumrev" + i;
                revSql += ",rev" + i;
            }
            // sumorev is always appended, so the reader finds it even when revNum is 0.
            revSumSql += ", SUM(orev) AS sumorev ";
            string groupSql = string.Empty;


            // Grouping follows the same rules as the cost query, but on evtdatetime, the revenue
            // table's time column.
            if (opt.reportStatLevel == GetCostAndRevByKeywordRequest.KW_STAT_LEVEL.AD3 && opt.reportTimeLevel == GetCostAndRevByKeywordRequest.KW_TIME_LEVEL.SUM)
            {
                groupSql = "GROUP BY AA.src3";
            }
            else if (opt.reportTimeLevel == GetCostAndRevByKeywordRequest.KW_TIME_LEVEL.DAY)
            {
                groupSql = "GROUP BY AA.src3,AA.evtdatetime";
            }

            if (opt.reportStatLevel != GetCostAndRevByKeywordRequest.KW_STAT_LEVEL.SRC3)
            {
                // {6} lists the raw rev columns in the inner select and {7} their sums in the
                // outer one. Unlike the cost query, the revenue table itself is filtered only by
                // evtdatetime and src3; cid enters only through the subquery on the ad table.
                sumSql = string.Format(@"SELECT MIN(AA.cid) AS cid,MIN(AA.accid) AS accid,MIN(AD3.des1) AS des1,MIN(AD3.des2) AS des2,MIN(AD3.des3) AS des3,MIN(matchtype) AS matchtype,MIN(AA.src3) AS src3,MIN(evtdatetime) AS datetime {7} " +
                                   "FROM(" +
                                       "(SELECT cid,accid,src3,evtdatetime,orev {6} " +
                                       "FROM {0}" +
                                       " WHERE evtdatetime>='{1}' AND evtdatetime<='{2}' " +
                                       "AND src3 IN (SELECT src3 FROM {4} WHERE cid={3} and des3 IN ('{5}')))AA " +
                                   "LEFT JOIN" +
                                   " {4} ON AA.src3=AD3.src3) " +
                                   "{8}", revTableName, startDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), endDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), cid, adTableName, src3List, revSql, revSumSql, groupSql);
            }
            else
            {
                // The SRC3 level always groups by src3 and evtdatetime. groupSql is not passed, so
                // this format call takes only the arguments {0} to {7}.
                sumSql = string.Format(@"SELECT MIN(AA.cid) AS cid,MIN(AA.accid) AS accid,MIN(AD3.des1) AS des1,MIN(AD3.des2) AS des2,MIN(AD3.des3) AS des3,MIN(matchtype) AS matchtype,MIN(AA.src3) AS src3,MIN(evtdatetime) AS datetime {7} " +
                                    "FROM(" +
                                        "(SELECT cid,accid,src3,evtdatetime,orev {6} " +
                                        "FROM {0}" +
                                        " WHERE evtdatetime>='{1}' AND evtdatetime<='{2}' " +
                                        "AND src3 IN (SELECT src3 FROM {4} WHERE cid={3} and src3 IN ('{5}')))AA " +
                                    "LEFT JOIN" +
                                    " {4} ON AA.src3=AD3.src3) " +
                                    "GROUP BY AA.src3,AA.evtdatetime", revTableName, startDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), endDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), cid, adTableName, keywordList, revSql, revSumSql);
            }
            return sumSql;
        }

        /// <summary>
        /// Converts each value with Convert.ToString and passes it through the MySQL connector's
        /// EscapeString, which escapes quote characters so the value stays inside its single-quoted
        /// literal. A null sequence makes the foreach throw NullReferenceException.
        /// </summary>
        private static string[] EscapeList<T>(IEnumerable<T> values)
        {
            List<string> escaped = new List<string>();
            foreach (T value in values)
            {
                escaped.Add(MySql.Data.MySqlClient.MySqlHelper.EscapeString(Convert.ToString(value)));
            }
            return escaped.ToArray();
        }
    }
}
