/*
 * Loads keyword analysis rows for one cid from MySQL into AnalysisDataRes lists. GetKWAnalysisData
 * takes its SQL from AnalysisSQLConstructor, while GetKWValidData formats its own query over the
 * cid's AdStatusCount table. Both pass the text to fetchResult, which maps each row and then
 * closes the reader and the connection. fetchResult logs read failures and rethrows them. Both
 * public methods catch those failures, log the SQL and return an empty list, so a caller sees a
 * failed query the same way as one with no rows.
 */
using MySql.Data.MySqlClient;
using MySQLPackage;
using System;
using System.Collections.Generic;
using CustomerReportWebServiceV4.entity;
using System.Data;


namespace CustomerReportWebServiceV4.operation
{
    public class AnalysisManager
    {
        public ZipOperator zp = new ZipOperator();

        public AnalysisManager()
        {
        }

        /// <summary>
        /// Builds the SQL from analysisoption, whose dates also choose the tables, and runs it
        /// against the cid's database. The list starts empty and is replaced only when fetchResult
        /// returns, so any failure, including a malformed query, ends as a logged error and an
        /// empty list.
        /// </summary>
        public List<AnalysisDataRes> GetKWAnalysisData(AnalysisOption analysisoption, int cid)
        {
            List<AnalysisDataRes> listAnalysisDataRes = new List<AnalysisDataRes>();
            AnalysisSQLConstructor AnalysisSQLConstructor = new AnalysisSQLConstructor(analysisoption,cid);
            string Analysissql = AnalysisSQLConstructor.build(analysisoption.startDate, analysisoption.endDate);
            Global.log.Info("AnalysisManager---GetKWAnalysisData--" + Analysissql);
            try
            {
                listAnalysisDataRes = fetchResult(Analysissql, cid, analysisoption.startDate.Date, analysisoption.endDate.Date);
            }
            catch (Exception ex)
            {
                Global.log.Error("AnalysisManager---GetKWAnalysisData--" + Analysissql, ex);
            }
            return listAnalysisDataRes;
        }
        
        /// <summary>
        /// Maps each row to an AnalysisDataRes, reading optional columns only when the query
        /// selected them. Failures while reading are logged and rethrown, so a partial list is
        /// never returned.
        /// </summary>
        private List<AnalysisDataRes> fetchResult(string sql, int cid, DateTime startDate, DateTime endDate)
        {
            List<AnalysisDataRes> Result=new List<AnalysisDataRes>();
            // Holds the result set's column names, filled from the first row and reused for every
            // later row. With no rows it stays empty and nothing is read.
            Dictionary<string, bool> dicField = new Dictionary<string, bool>();
            // A null or empty query returns the empty list without opening a connection.
            if (!string.IsNullOrEmpty(sql))
            {
                MySqlConnection conn = ConnectionFactory.GetInstance().CreateCidConnection(cid);
                Result = new List<AnalysisDataRes>();
                MySqlDataReader reader = null;
                try
                {
                    Global.log.Info("Begin AnalysisSql..." + sql);
                    reader = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, null);
                    while (reader.Read())
                    {
                        if (dicField.Count == 0)
                        {
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                dicField[reader.GetName(i)] = true;
                            }
                        }
                        AnalysisDataRes analysisDataRes = new AnalysisDataRes();
                        // When the text is not a number, int.TryParse leaves 0, so a NULL column
                        // (whose ToString is empty) reads as 0 instead of failing.
                        int.TryParse(reader["cid"].ToString(), out analysisDataRes.cid);
                        if (dicField.ContainsKey("accid"))
                        {
                            int.TryParse(reader["accid"].ToString(), out analysisDataRes.accid);
                        }
                        // An absent qs means 0 and an absent matchtype means -1. The query from
                        // AnalysisSQLConstructor selects exactly one of the two, so the other
                        // marks which grouping was used.
                        if (dicField.ContainsKey("qs"))
                        {
                            int.TryParse(reader["qs"].ToString(), out analysisDataRes.qs);
                        }
                        else
                        {
                            analysisDataRes.qs = 0;
                        }
                        if (dicField.ContainsKey("matchtype"))
                        {
                            int.TryParse(reader["matchtype"].ToString(), out analysisDataRes.matchtype);
                        }
                        else
                        {
                            analysisDataRes.matchtype = -1;
                        }
                        // dateline is read without a column check, as are cid and the match,
                        // quality, valid and invalid columns below, so every query passed in must
                        // select them. Convert.ToDateTime parses the text with the current
                        // culture.
                        analysisDataRes.dateline = Convert.ToDateTime(reader["dateline"].ToString());
                        if (dicField.ContainsKey("sumclick"))
                        {
                            int.TryParse(reader["sumclick"].ToString(), out analysisDataRes.click);
                        }
                        if (dicField.ContainsKey("sumimpression"))
                        {
                            int.TryParse(reader["sumimpression"].ToString(), out analysisDataRes.imp);
                        }
                        if (dicField.ContainsKey("sumcost"))
                        {
                            double.TryParse(Convert.ToDouble(reader["sumcost"].ToString()).ToString("F2"), out analysisDataRes.cost);
                        }
                        if (dicField.ContainsKey("sumorev"))
                        {
                            analysisDataRes.orev = Convert.ToDouble(Convert.ToDouble(reader["sumorev"].ToString()).ToString("F2"));
                        }
                        if (dicField.ContainsKey("sumclickkw"))
                        {
                            // The kw sums count keyword rows that have a positive value, whereas
                            // the fields above hold the summed values themselves.
                            int.TryParse(reader["sumclickkw"].ToString(), out analysisDataRes.clickkw);
                        }
                        if (dicField.ContainsKey("sumimpressionkw"))
                        {
                            int.TryParse(reader["sumimpressionkw"].ToString(), out analysisDataRes.impkw);
                        }
                        if (dicField.ContainsKey("sumcostkw"))
                        {
                            double.TryParse(Convert.ToDouble(reader["sumcostkw"].ToString()).ToString("F2"), out analysisDataRes.costkw);
                        }
                        if (dicField.ContainsKey("sumorevkw"))
                        {
                            analysisDataRes.orevkw = Convert.ToDouble(Convert.ToDouble(reader["sumorevkw"].ToString()).ToString("F2"));
                        }
                        int.TryParse(reader["match1"].ToString(), out analysisDataRes.matchtype1);
                        int.TryParse(reader["match2"].ToString(), out analysisDataRes.matchtype2);
                        int.TryParse(reader["match3"].ToString(), out analysisDataRes.matchtype3);
                        int.TryParse(reader["quality1"].ToString(), out analysisDataRes.quality1);
                        int.TryParse(reader["quality2"].ToString(), out analysisDataRes.quality2);
                        int.TryParse(reader["quality3"].ToString(), out analysisDataRes.quality3);
                        int.TryParse(reader["valid"].ToString(), out analysisDataRes.valid);
                        // The invalid column is stored in the field named intvalid.
                        int.TryParse(reader["invalid"].ToString(), out analysisDataRes.intvalid);
                        Result.Add(analysisDataRes);
                    }
                }
                catch (System.Exception ex)
                {
                    Global.log.Error("AnalysisManager Read data Exception!", ex);
                    // The error is rethrown after logging, and the finally block still closes the
                    // reader before the connection.
                    throw;
                } finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                    conn.Close();
                }
                Global.log.Info("End sql");
            }
            return Result;
        }

        /// <summary>
        /// 反馈valid.按照WeavePlatform、CustomerReportWeb分表.Service基础不变.
        /// </summary>
        public List<AnalysisDataRes> GetKWValidData(int[] accidlist, DateTime StartDate, DateTime EndDate, int cid)
        {
            List<AnalysisDataRes> listAnalysisDataRes = new List<AnalysisDataRes>();
            // Turns the account ids into a comma list for the IN clause: {3, 7} becomes "3, 7". An
            // empty array gives an empty IN list, which MySQL rejects; that error is caught below
            // and an empty list is returned.
            string[] str = new string[accidlist.Length];
            for (int i = 0; i < accidlist.Length; i++)
            {
                str[i] = accidlist[i].ToString();
            }
            string accid = String.Join(", ", str);
            string Analysissql = null;
            // Grouping by every selected column drops duplicate rows. The query selects no qs,
            // matchtype or sum columns, so fetchResult sets qs to 0 and matchtype to -1, and the
            // click, impression, cost and revenue fields keep their defaults.
            string temp = @"SELECT cid ,accid,valid,invalid,dateline,match1,match2,match3,quality1,quality2,quality3 
                        FROM {4}  
                        WHERE cid={0} AND accid IN ({1})  AND dateline>='{2}' AND dateline<='{3}'
                        GROUP BY cid ,accid,valid,invalid,dateline,match1,match2,match3,quality1,quality2,quality3 ";
            // The dates are formatted as yyyy-MM-dd HH:mm:ss, whatever the server culture. The
            // table name is resolved per cid.
            Analysissql = string.Format(temp, cid.ToString(), accid, StartDate.ToString("yyyy-MM-dd HH:mm:ss"), EndDate.ToString("yyyy-MM-dd HH:mm:ss"), CidConfigHelper.GetTableName("AD_BASE.AdStatusCount", cid));
            try
            {
                listAnalysisDataRes = fetchResult(Analysissql, cid, StartDate, EndDate);
            }
            catch (System.Exception ex)
            {
                // As in GetKWAnalysisData, a failure is logged together with the query and the
                // empty list is returned.
                Global.log.Error("AnalysisManager---GetKWValidData--" + Analysissql, ex);
            }

            return listAnalysisDataRes;
        }

    }
}
