/*
 * Builds page-view reports for one cid from MySQL tables whose names CidConfigHelper resolves per
 * cid. The reports are keyword rankings split by device, and PV shares by province, by screen
 * resolution and by language. Each report method opens its own cid connection through
 * ConnectionFactory, runs SELECT ... GROUP BY queries, fills a response object and closes the
 * connection in finally. A device code of 2 becomes the SQL list "0,1", so both devices are
 * summed. The keyword methods run in a fixed order: device totals, then the ranked word list, then
 * per-device details limited to those words, then a sort step that runs even after a failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using CustomerReportWebServiceV4.entity;
using MySql.Data.MySqlClient;
using ICSharpCode.SharpZipLib.Zip;
using System.Threading;
using System.Configuration;
using SEAPICommons;
using System.Data;
using MySQLPackage;

using log4net;
using System.Xml.XPath;
namespace CustomerReportWebServiceV4.operation
{
    public partial class PvReportManager
    {
        /// <summary>
        /// Handles a keyword PV analysis for at most one keyword. When keyword is null or empty,
        /// the top words across the range are ranked; otherwise the ranking is limited to that one
        /// word. The response holds three series, pcValue, mobValue and totalValue, for device
        /// codes 0, 1 and 2, and all three are built from the same words list.
        /// </summary>
        public GetKWPVAnalysisDataResponse GetKWPVAnalysisData(GetKWPVAnalysisDataRequest getKWPVAnalysisDataRequest)
        {
            // The totals are declared outside the try so the sort step after finally can still
            // read them. On failure they keep 0, or whatever was assigned before the exception.
            int mobUv = 0;
            int sumUv = 0;
            int pcUv = 0;
            int mobPv = 0;
            int sumPv = 0;
            int pcPv = 0;
            // words also lives outside the try: if a query fails, the sort step receives an empty
            // list or the list already read.
            List<string> words = new List<string>();
            GetKWPVAnalysisDataResponse kwPvAnalysisDataResponse = new GetKWPVAnalysisDataResponse();
            // A top of zero or less is replaced by 100000000, which becomes the SQL LIMIT and so
            // acts as no limit. The request object itself is changed.
            if (0 >= getKWPVAnalysisDataRequest.top)
            {
                getKWPVAnalysisDataRequest.top = 1 * 100000000;
            }
            MySqlConnection connectedConnection = null;
            try
            {
                
                // This one connection is shared by all seven queries below and is closed in
                // finally whatever happens.
                connectedConnection = ConnectionFactory.GetInstance().CreateCidConnection(getKWPVAnalysisDataRequest.cid);

                // Each call returns a pair: index 0 (PV) goes into a *Pv total and index 1 (UV) into the
                // matching *Uv total. Device 0 feeds pcValue, device 1 feeds mobValue and device
                // 2 feeds totalValue in the sorting step below.
                int[] pcTotals = getTotalPVAndUVForKWPVAnalysisData(getKWPVAnalysisDataRequest.cid, connectedConnection, getKWPVAnalysisDataRequest.startTime, getKWPVAnalysisDataRequest.endTime, 0, string.Empty, 1);
                int[] mobTotals = getTotalPVAndUVForKWPVAnalysisData(getKWPVAnalysisDataRequest.cid, connectedConnection, getKWPVAnalysisDataRequest.startTime, getKWPVAnalysisDataRequest.endTime, 1, string.Empty, 1);
                int[] sumTotals = getTotalPVAndUVForKWPVAnalysisData(getKWPVAnalysisDataRequest.cid, connectedConnection, getKWPVAnalysisDataRequest.startTime, getKWPVAnalysisDataRequest.endTime, 2, string.Empty, 1);

                sumPv = sumTotals[0];
                sumUv = sumTotals[1];
                mobPv = mobTotals[0];
                mobUv = mobTotals[1];
                pcPv = pcTotals[0];
                pcUv = pcTotals[1];
                // An empty array makes GetTopWordsFromPvSearchWord skip its word filter, so a
                // missing keyword ranks all words. A set keyword becomes a one-element filter.
                string[] kws = new string[0];
                if (!string.IsNullOrEmpty(getKWPVAnalysisDataRequest.keyword))
                {
                    kws = new string[1];
                    kws[0] = getKWPVAnalysisDataRequest.keyword;
                }
                // The request's device decides which device rows rank the words. The detail calls
                // below still ask for device codes 0, 1 and 2 with that same list.
                words = GetTopWordsFromPvSearchWord(getKWPVAnalysisDataRequest.cid, connectedConnection, getKWPVAnalysisDataRequest.startTime, getKWPVAnalysisDataRequest.endTime, getKWPVAnalysisDataRequest.device, getKWPVAnalysisDataRequest.top, kws);

                // isSUM goes both to the detail query and to the sort step, so the two run in the
                // same mode.
                kwPvAnalysisDataResponse.pcValue = GetDetailKWPVAnalysisData(getKWPVAnalysisDataRequest.cid, connectedConnection, getKWPVAnalysisDataRequest.startTime, getKWPVAnalysisDataRequest.endTime, 0, words, getKWPVAnalysisDataRequest.isSUM);
                kwPvAnalysisDataResponse.mobValue = GetDetailKWPVAnalysisData(getKWPVAnalysisDataRequest.cid, connectedConnection, getKWPVAnalysisDataRequest.startTime, getKWPVAnalysisDataRequest.endTime, 1, words, getKWPVAnalysisDataRequest.isSUM);
                kwPvAnalysisDataResponse.totalValue = GetDetailKWPVAnalysisData(getKWPVAnalysisDataRequest.cid, connectedConnection, getKWPVAnalysisDataRequest.startTime, getKWPVAnalysisDataRequest.endTime, 2, words, getKWPVAnalysisDataRequest.isSUM);

                // SUCCESS is reached only when every query above returned without throwing.
                kwPvAnalysisDataResponse.status = Constants.ResponseStatus.SUCCESS;
            }
            catch (Exception ex)
            {

                // Any exception from the queries lands here. Status becomes FAIL and one
                // DB_SELECT_EXCEPTION error is added, but response fields already assigned keep
                // their values.
                Global.log.Error("fail to GetKWPVAnalysisData,ex=" + ex);
                kwPvAnalysisDataResponse.status = Constants.ResponseStatus.FAIL;
                WebServiceError webServiceError = new WebServiceError();

                Global.log.Error("ThreadId=" + System.Threading.Thread.CurrentThread.ManagedThreadId + ex);
                webServiceError.errorCode = Constants.WebServiceErrorCode.DB_SELECT_EXCEPTION;
                webServiceError.errmsg = "DB_SELECT_EXCEPTION";

                kwPvAnalysisDataResponse.errors.Add(webServiceError);

            }
            finally
            {
                // connectedConnection stays null when CreateCidConnection itself throws, hence the
                // check.
                if (connectedConnection != null)
                {
                    connectedConnection.Close();
                }

            }
            // This block sits after finally, so it runs on success and on failure alike. With
            // isSUM, each series gets its UV total alongside its PV total; otherwise -1 is passed
            // where the UV total would go.
            if (getKWPVAnalysisDataRequest.isSUM)
            {
                kwPvAnalysisDataResponse.pcValue = SortKWPVAnalysisDataResAndImproveData(kwPvAnalysisDataResponse.pcValue, words, pcPv, getKWPVAnalysisDataRequest.isSUM, pcUv);
                kwPvAnalysisDataResponse.mobValue = SortKWPVAnalysisDataResAndImproveData(kwPvAnalysisDataResponse.mobValue, words, mobPv, getKWPVAnalysisDataRequest.isSUM, mobUv);
                kwPvAnalysisDataResponse.totalValue = SortKWPVAnalysisDataResAndImproveData(kwPvAnalysisDataResponse.totalValue, words, sumPv, getKWPVAnalysisDataRequest.isSUM, sumUv);

            }
            else
            {
                kwPvAnalysisDataResponse.pcValue = SortKWPVAnalysisDataResAndImproveData(kwPvAnalysisDataResponse.pcValue, words, pcPv, getKWPVAnalysisDataRequest.isSUM, -1);
                kwPvAnalysisDataResponse.mobValue = SortKWPVAnalysisDataResAndImproveData(kwPvAnalysisDataResponse.mobValue, words, mobPv, getKWPVAnalysisDataRequest.isSUM, -1);
                kwPvAnalysisDataResponse.totalValue = SortKWPVAnalysisDataResAndImproveData(kwPvAnalysisDataResponse.totalValue, words, sumPv, getKWPVAnalysisDataRequest.isSUM, -1);
            }
            return kwPvAnalysisDataResponse;
        }


        /// <summary>
        /// Follows the same flow as GetKWPVAnalysisData, but the word filter comes straight from
        /// the request's keywords array. A null or empty array means no filter, and several words
        /// give an IN list. Both methods return the same response type.
        /// </summary>
        public GetKWPVAnalysisDataResponse GetKWsPVAnalysisData(GetKWsPVAnalysisDataRequest getKWsPVAnalysisDataRequest)
        {
            int mobUv = 0;
            int sumUv = 0;
            int pcUv = 0;
            int mobPv = 0;
            int sumPv = 0;
            int pcPv = 0;
            List<string> words = new List<string>();
            GetKWPVAnalysisDataResponse kwPvAnalysisDataResponse = new GetKWPVAnalysisDataResponse();
            if (0 >= getKWsPVAnalysisDataRequest.top)
            {
                // Same rule as the single-keyword method: a zero or negative top becomes 100000000
                // on the request itself.
                getKWsPVAnalysisDataRequest.top = 1 * 100000000;
            }
            MySqlConnection connectedConnection = null;
            try
            {
                
                connectedConnection = ConnectionFactory.GetInstance().CreateCidConnection(getKWsPVAnalysisDataRequest.cid);

                int[] pcTotals = getTotalPVAndUVForKWPVAnalysisData(getKWsPVAnalysisDataRequest.cid, connectedConnection, getKWsPVAnalysisDataRequest.startTime, getKWsPVAnalysisDataRequest.endTime, 0, string.Empty, 1);
                int[] mobTotals = getTotalPVAndUVForKWPVAnalysisData(getKWsPVAnalysisDataRequest.cid, connectedConnection, getKWsPVAnalysisDataRequest.startTime, getKWsPVAnalysisDataRequest.endTime, 1, string.Empty, 1);
                int[] sumTotals = getTotalPVAndUVForKWPVAnalysisData(getKWsPVAnalysisDataRequest.cid, connectedConnection, getKWsPVAnalysisDataRequest.startTime, getKWsPVAnalysisDataRequest.endTime, 2, string.Empty, 1);

                sumPv = sumTotals[0];
                sumUv = sumTotals[1];
                mobPv = mobTotals[0];
                mobUv = mobTotals[1];
                pcPv = pcTotals[0];
                pcUv = pcTotals[1];

                // The keywords array is passed as is. GetTopWordsFromPvSearchWord strips quote
                // characters from its elements in place, so this call changes the request's own
                // array.
                words = GetTopWordsFromPvSearchWord(getKWsPVAnalysisDataRequest.cid, connectedConnection, getKWsPVAnalysisDataRequest.startTime, getKWsPVAnalysisDataRequest.endTime, getKWsPVAnalysisDataRequest.device, getKWsPVAnalysisDataRequest.top, getKWsPVAnalysisDataRequest.keywords);

                kwPvAnalysisDataResponse.pcValue = GetDetailKWPVAnalysisData(getKWsPVAnalysisDataRequest.cid, connectedConnection, getKWsPVAnalysisDataRequest.startTime, getKWsPVAnalysisDataRequest.endTime, 0, words, getKWsPVAnalysisDataRequest.isSUM);
                kwPvAnalysisDataResponse.mobValue = GetDetailKWPVAnalysisData(getKWsPVAnalysisDataRequest.cid, connectedConnection, getKWsPVAnalysisDataRequest.startTime, getKWsPVAnalysisDataRequest.endTime, 1, words, getKWsPVAnalysisDataRequest.isSUM);
                kwPvAnalysisDataResponse.totalValue = GetDetailKWPVAnalysisData(getKWsPVAnalysisDataRequest.cid, connectedConnection, getKWsPVAnalysisDataRequest.startTime, getKWsPVAnalysisDataRequest.endTime, 2, words, getKWsPVAnalysisDataRequest.isSUM);

                kwPvAnalysisDataResponse.status = Constants.ResponseStatus.SUCCESS;
            }
            catch (Exception ex)
            {

                Global.log.Error("fail to GetKWPVAnalysisData,ex=" + ex);
                kwPvAnalysisDataResponse.status = Constants.ResponseStatus.FAIL;
                WebServiceError webServiceError = new WebServiceError();

                Global.log.Error("ThreadId=" + System.Threading.Thread.CurrentThread.ManagedThreadId + ex);
                webServiceError.errorCode = Constants.WebServiceErrorCode.DB_SELECT_EXCEPTION;
                webServiceError.errmsg = "DB_SELECT_EXCEPTION";

                kwPvAnalysisDataResponse.errors.Add(webServiceError);

            }
            finally
            {
                // Same null check as above: no connection exists if opening it threw.
                if (connectedConnection != null)
                {
                    connectedConnection.Close();
                }

            }
            // This also runs after finally, even when a query failed. UV totals are passed only in
            // isSUM mode; -1 is passed otherwise.
            if (getKWsPVAnalysisDataRequest.isSUM)
            {
                kwPvAnalysisDataResponse.pcValue = SortKWPVAnalysisDataResAndImproveData(kwPvAnalysisDataResponse.pcValue, words, pcPv, getKWsPVAnalysisDataRequest.isSUM, pcUv);
                kwPvAnalysisDataResponse.mobValue = SortKWPVAnalysisDataResAndImproveData(kwPvAnalysisDataResponse.mobValue, words, mobPv, getKWsPVAnalysisDataRequest.isSUM, mobUv);
                kwPvAnalysisDataResponse.totalValue = SortKWPVAnalysisDataResAndImproveData(kwPvAnalysisDataResponse.totalValue, words, sumPv, getKWsPVAnalysisDataRequest.isSUM, sumUv);

            }
            else
            {
                kwPvAnalysisDataResponse.pcValue = SortKWPVAnalysisDataResAndImproveData(kwPvAnalysisDataResponse.pcValue, words, pcPv, getKWsPVAnalysisDataRequest.isSUM, -1);
                kwPvAnalysisDataResponse.mobValue = SortKWPVAnalysisDataResAndImproveData(kwPvAnalysisDataResponse.mobValue, words, mobPv, getKWsPVAnalysisDataRequest.isSUM, -1);
                kwPvAnalysisDataResponse.totalValue = SortKWPVAnalysisDataResAndImproveData(kwPvAnalysisDataResponse.totalValue, words, sumPv, getKWsPVAnalysisDataRequest.isSUM, -1);
            }
            return kwPvAnalysisDataResponse;
        }

        /// <summary>
        /// 获取搜索词推广情况重点词设置数据（重点词列表）
        /// </summary>
        private List<string> GetTopWordsFromPvSearchWord(int cid, MySqlConnection connectedConnection, DateTime startDate, DateTime endDate, int device, int top, string[] words)
        {
            // Ranks words by summed pv over the date range, counting only rows with level = 1, and
            // returns at most top of them in descending pv order. A null word comes back as an
            // empty string, so the list can contain "".
            List<string> results = new List<string>();
            string setName = CidConfigHelper.GetTableName("AD_BASE.PvSearchWord", cid);

            string device_param = "";
            string sWordFilter = "";
            List<MySqlParameter> wordParameters = new List<MySqlParameter>();
            // Devices 0 and 1 filter to themselves. Any other value, including 2, selects both
            // through IN(0,1).
            if (device == 0)
            {
                device_param = "0";
            }
            else if (device == 1)
            {
                device_param = "1";
            }
            else
            {
                device_param = "0,1";
            }
            // A null or empty words array leaves sWordFilter empty, so every word is ranked.
            if (words != null && words.Length > 0)
            {
                string[] wordParameterNames = new string[words.Length];
                for (int i = 0; i < words.Length; i++)
                {
                    // Quote characters are removed before binding, and the stripped value is
                    // written back into the caller's array; for example, it's becomes its. The
                    // words are sent as parameters @word0, @word1 and so on rather than as literal
                    // text.
                    words[i] = words[i].Replace("'", "").Replace("\"", "");
                    wordParameterNames[i] = "@word" + i;
                    wordParameters.Add(new MySqlParameter(wordParameterNames[i], words[i]));
                }
                // For example, two words give " AND word IN(@word0,@word1) ".
                sWordFilter = " AND word IN(" + string.Join(",", wordParameterNames) + ") ";
            }
            // Placeholder {6} is the word filter and sits right after the cid test. The dates go
            // in quoted, in DateTime's default string form, and both bounds are inclusive. top
            // fills LIMIT, so the callers' 100000000 acts as no limit.
            string sql = string.Format("SELECT word,SUM(pv) AS sumpv FROM {0} WHERE cid = {1} {6} AND dateline>='{2}' AND dateline <='{3}' AND level = 1 AND device IN({4})  GROUP BY word ORDER BY sumpv DESC LIMIT {5};",
                setName, cid, startDate, endDate, device_param, top, sWordFilter);
            Global.log.Info("GetTopWordsFromPvSearchWord sql=" + sql);

            // The bound word parameters go with the query; when no filter was built, the array is
            // empty.
            MySqlDataReader reader = MySqlHelperBase.ExcuteReader(connectedConnection, CommandType.Text, sql, wordParameters.ToArray());
            while (reader.Read())
            {
                string word = DBNull.Value == reader["word"] ? "" : reader.GetString("word");
                results.Add(word);
            }
            reader.Close();
            return results;
        }

        /// <summary>
        /// Returns a copy of the input with a backslash before single and double quotes, backslash,
        /// underscore, and the control characters NUL, newline, carriage return, tab, backspace and
        /// form feed. A control character stays as the raw character after its backslash; it is not
        /// turned into a letter escape. Example: a_b'c becomes a\_b\'c. Null or empty input gives
        /// an empty string.
        /// </summary>
        public string handleSpecialChars(string inputString)
        {
            StringBuilder outputString = new StringBuilder();
            if (!String.IsNullOrEmpty(inputString))
            {
                char[] inputChar = inputString.ToCharArray();
                foreach (char c in inputChar)
                {
                    switch (c)
                    {
                        case '\'':
                            outputString.Append("\\'");
                            break;
                        case '"':
                            outputString.Append("\\\"");
                            break;
                        case '\n':
                            outputString.Append("\\\n");
                            break;
                        case '\\':
                            outputString.Append("\\\\");
                            break;
                        case '\x00':
                            outputString.Append("\\\x00");
                            break;
                        case '\b':
                            outputString.Append("\\\b");
                            break;
                        case '\r':
                            outputString.Append("\\\r");
                            break;
                        case '\t':
                            outputString.Append("\\\t");
                            break;
                        case '\f':
                            outputString.Append("\\\f");
                            break;
                        case '_':
                            outputString.Append("\\_");
                            break;
                        default:
                            outputString.Append(c);
                            break;
                    }
                }
            }
            return outputString.ToString();
        }

        /// <summary>
        /// Sums pv per region1 for one cid and date range, then maps each region number to a name
        /// from the comma-separated provinces app setting. It also adds each region's share of the
        /// grand total and the largest and smallest pv.
        /// </summary>
        public GetPVByProvinceResponse GetPVByProvince(GetPVByProvinceRequest pvRequest)
        {
            GetPVByProvinceResponse pvByProvinceResponse = new GetPVByProvinceResponse();
            string selectPvByProvinceSql = string.Empty;
            int cid = pvRequest.cid;
            string device = string.Empty;
            string regionTableName = CidConfigHelper.GetTableName("AD_BASE.PvRegion", cid);

            // 2 means both devices. Any other value goes into IN() unchanged as its number.
            if (pvRequest.device == 2)
            {
                device = "0,1";
            }
            else
            {
                device = pvRequest.device.ToString();
            }

            // The end date is placeholder {2} and the start date is {3}, with both bounds
            // inclusive. Rows come back ordered by region number.
            selectPvByProvinceSql = string.Format("SELECT region1 AS region,SUM(pv) AS pv FROM {0} WHERE device IN({1}) AND cid={4} AND dateline<='{2}' AND dateline>='{3}' GROUP BY region1 ORDER BY region1;", regionTableName, device, pvRequest.endDate, pvRequest.startDate, cid);
            Global.log.Info("GetPvByProvince sql = " + selectPvByProvinceSql);
            string provinceString = string.Empty;
            try
            {
                // If reading the provinces key throws, the exception is logged at Info level.
                // provinceString then stays empty, and Split turns it into a single empty name.
                provinceString = System.Configuration.ConfigurationManager.AppSettings["provinces"].ToString();
            }
            catch (Exception e)
            {
                Global.log.Info("System.Configuration.ConfigurationManager.AppSettings Exception:" + e);
            }
            string[] provinces = provinceString.Split(',');
            MySqlDataReader reader = null; MySqlConnection connectedConnection = null;
            // One error object is prepared up front; it is added to the response only in the
            // catch.
            WebServiceError we = new WebServiceError();

            int province;
            double tot = 0.0;

            try
            {
                Global.log.Info("Enter try");
                connectedConnection = ConnectionFactory.GetInstance().CreateCidConnection(cid);
                reader = MySqlHelperBase.ExcuteReader(connectedConnection, CommandType.Text, selectPvByProvinceSql, null);
                while (reader.Read())
                {
                    PvProvinceInfo pvd = new PvProvinceInfo();
                    pvd.pv = DBNull.Value == reader["pv"] ? 0 : reader.GetInt32("pv");
                    // region1 is an index into provinces: region 0 reads the first name in the
                    // setting and region 3 the fourth. A null region is read as 0.
                    province = DBNull.Value == reader["region"] ? 0 : reader.GetInt32("region");
                    pvd.province = provinces[province];
                    pvByProvinceResponse.pvProvinceInfoList.Add(pvd);
                    // tot is a double, so pv / tot below divides in floating point; for example,
                    // 250 of a total of 1000 gives 0.25.
                    tot = tot + pvd.pv;
                }
                // With no rows or a zero total, no proportions are built, and maximum and minimium
                // keep their defaults.
                if (tot != 0.0)
                {
                    for (int i = 0; i < pvByProvinceResponse.pvProvinceInfoList.Count; i++)
                    {
                        PvProvinceProportion pvdr = new PvProvinceProportion();
                        pvdr.Province = pvByProvinceResponse.pvProvinceInfoList[i].province;
                        pvdr.proportion = pvByProvinceResponse.pvProvinceInfoList[i].pv / tot;
                        pvByProvinceResponse.pvProvinceProportionList.Add(pvdr);
                    }
                    // Rows are ordered by region1, not by pv. These two values are the largest and
                    // the smallest pv over all rows.
                    pvByProvinceResponse.maximum = pvByProvinceResponse.pvProvinceInfoList.Max(p => p.pv);
                    pvByProvinceResponse.minimium = pvByProvinceResponse.pvProvinceInfoList.Min(p => p.pv);

                }
                // SUCCESS is set only after every row was read and mapped without an exception.
                pvByProvinceResponse.status = Constants.ResponseStatus.SUCCESS;
            }
            catch (Exception e)
            {
                Global.log.Error("ThreadId=" + System.Threading.Thread.CurrentThread.ManagedThreadId + ",GetPvByProvince sql=" + selectPvByProvinceSql, e);
                we.errorCode = Constants.WebServiceErrorCode.DB_SELECT_EXCEPTION;
                we.errmsg = "DB_SELECT_EXCEPTION";
                pvByProvinceResponse.errors.Add(we);
                pvByProvinceResponse.status = Constants.ResponseStatus.FAIL;
            }
            finally
            {
                // The reader is closed before the connection it reads from.
                if (reader != null)
                {
                    reader.Close();
                }
                if (connectedConnection != null)
                {
                    connectedConnection.Close();
                }
            }
            return pvByProvinceResponse;
        }

        /// <summary>
        /// Sums pv per resolution and keeps the 19 largest as separate entries. All remaining rows
        /// are folded into one "others" entry, which is then moved to its place in the descending
        /// order. axis holds the labels and pvResolutionList the matching values, index for index.
        /// </summary>
        public GetPvByResolutionResponse GetPvByResolution(GetPvByResolutionRequest pvRequest)
        {
            GetPvByResolutionResponse pvByResolutionResponse = new GetPvByResolutionResponse();
            string selectPvByResolutionSql = string.Empty;
            int cid = pvRequest.cid;
            string device = string.Empty;
            string resolutionTableName = CidConfigHelper.GetTableName("AD_BASE.PvResolution", cid);
            if (pvRequest.device == 2)
            {
                device = "0,1";
            }
            else
            {
                device = pvRequest.device.ToString();
            }

            // Ordering by SUM(pv) DESC is what makes the first rows read the largest ones.
            selectPvByResolutionSql = string.Format("SELECT resolution,SUM(pv) AS pv FROM {0} WHERE device IN({1}) AND cid={4} AND dateline>='{2}' AND dateline<='{3}' GROUP BY resolution ORDER BY SUM(pv) DESC;", resolutionTableName, device, pvRequest.startDate, pvRequest.endDate, cid);

            Global.log.Info("GetPvByResolution sql = " + selectPvByResolutionSql);
            MySqlDataReader reader = null; MySqlConnection connectedConnection = null;
            WebServiceError webServiceError = new WebServiceError();

            try
            {
                connectedConnection = ConnectionFactory.GetInstance().CreateCidConnection(cid);
                reader = MySqlHelperBase.ExcuteReader(connectedConnection, CommandType.Text, selectPvByResolutionSql, null);
                int count = 0;
                String resolution = string.Empty;
                double tot = 0.0;
                int pv_others = 0;
                while (reader.Read())
                {
                    // Rows 0 through 18 are kept; from row 19 on, rows only add to pv_others. With
                    // 25 rows, 19 are kept and the pv of the last 6 is summed.
                    if (count < 19)
                    {
                        PvResolutionInfo pvd = new PvResolutionInfo();
                        pvd.pv = DBNull.Value == reader["pv"] ? 0 : reader.GetInt32("pv");
                        resolution = reader["resolution"].ToString();
                        pvByResolutionResponse.axis.Add(resolution);
                        pvByResolutionResponse.pvResolutionList.Add(pvd);
                        tot = tot + pvd.pv;
                    }
                    else
                    {
                        pv_others = pv_others + reader.GetInt32("pv");

                    }
                    count = count + 1;
                }
                // count reaches 19 with exactly 19 rows as well, so in that case an "others" entry
                // with pv 0 is still appended.
                if(count >=19)
                {
                    PvResolutionInfo pvd = new PvResolutionInfo();
                    pvd.pv = pv_others;
                    pvByResolutionResponse.pvResolutionList.Add(pvd);
                    pvByResolutionResponse.axis.Add("others");
                    tot = tot + pv_others;
                    // This is an insertion step; the new others entry starts in the last slot.
                    // Walking back from the entry before it, each entry with pv below pv_others is
                    // copied one place later. The first entry at least as large stops the walk,
                    // and others is written just after it. Example with kept pv 50, 30, 10 and
                    // others 20: 10 moves to the last slot, 30 stops the walk, and the list
                    // becomes 50, 30, 20, 10. Values and labels are copied into the existing
                    // objects; the objects themselves are not moved.
                    for (int i = pvByResolutionResponse.pvResolutionList.Count - 2; i >= 0; i--)
                    {
                        if (pvByResolutionResponse.pvResolutionList[i].pv < pv_others)
                        {
                            pvByResolutionResponse.pvResolutionList[i + 1].pv = int.Parse(pvByResolutionResponse.pvResolutionList[i].pv.ToString());
                            pvByResolutionResponse.axis[i + 1] = String.Copy(pvByResolutionResponse.axis[i]);
                        }
                        else
                        {
                            pvByResolutionResponse.pvResolutionList[i + 1].pv = pv_others;
                            pvByResolutionResponse.axis[i + 1] = "others";
                            break;
                        }
                    }
                }
                // Each proportion is that entry's pv over tot, and tot includes the others sum.
                // The proportion list carries no labels and lines up with axis by index.
                for (int i = 0; i < pvByResolutionResponse.pvResolutionList.Count; i++)
                {
                    PvResolutionProportion pvdr = new PvResolutionProportion();
                    pvdr.proportion = pvByResolutionResponse.pvResolutionList[i].pv / tot;
                    pvByResolutionResponse.pvResolutionProportionList.Add(pvdr);
                }
                pvByResolutionResponse.status = Constants.ResponseStatus.SUCCESS;
            }
            catch (Exception e)
            {
                // An exception adds one DB_SELECT_EXCEPTION error to the response.
                Global.log.Error("ThreadId=" + System.Threading.Thread.CurrentThread.ManagedThreadId + ",GetPvByResolution sql=" + selectPvByResolutionSql, e);
                webServiceError.errorCode = Constants.WebServiceErrorCode.DB_SELECT_EXCEPTION;
                webServiceError.errmsg = "DB_SELECT_EXCEPTION";

                pvByResolutionResponse.errors.Add(webServiceError);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (connectedConnection != null)
                {
                    connectedConnection.Close();
                }
            }
            return pvByResolutionResponse;
        }

        /// <summary>
        /// Sums pv per language and keeps the 9 largest as separate entries. The rest are folded
        /// into an "others" entry, placed by the same backward insertion step as in
        /// GetPvByResolution. legend holds the labels alongside pvLocaleList, and each proportion
        /// also carries its locale.
        /// </summary>
        public GetPvByLocaleResponse GetPvByLocale(GetPvByLocaleRequest pvRequest)
        {
            GetPvByLocaleResponse pvLocaResponse = new GetPvByLocaleResponse();
            string selectPvByLanguageSql = string.Empty;
            int cid = pvRequest.cid;
            string device = string.Empty;
            string languageTableName = CidConfigHelper.GetTableName("AD_BASE.PvLanguage", cid);

            if (pvRequest.device == 2)
            {
                device = "0,1";
            }
            else
            {
                device = pvRequest.device.ToString();
            }

            selectPvByLanguageSql = string.Format("SELECT language,SUM(pv) AS pv FROM {0} WHERE device IN({1}) AND cid={4} AND dateline>='{2}' AND dateline<='{3}' GROUP BY language ORDER BY SUM(pv) DESC;", languageTableName, device, pvRequest.startDate, pvRequest.endDate, cid);

            Global.log.Info("GetPvByLocale sql = " + selectPvByLanguageSql);
            MySqlDataReader reader = null; MySqlConnection connectedConnection = null;
            WebServiceError webServiceError = new WebServiceError();

            int count = 0;
            double tot = 0.0;
            int pv_others = 0;

            try
            {
                connectedConnection = ConnectionFactory.GetInstance().CreateCidConnection(cid);
                reader = MySqlHelperBase.ExcuteReader(connectedConnection, CommandType.Text, selectPvByLanguageSql, null);
                while (reader.Read())
                {
                    // Rows 0 through 8 are kept; from row 9 on, only pv_others grows. For 12
                    // languages, 9 are kept and the last 3 are summed.
                    if (count < 9)
                    {
                        PvLocaleInfo pvd = new PvLocaleInfo();
                        pvd.pv = DBNull.Value == reader["pv"] ? 0 : reader.GetInt32("pv");
                        // A null language and an empty one both become an empty locale, and that
                        // empty label is also added to legend.
                        if ((DBNull.Value == reader["language"]) || String.Empty == reader["language"].ToString())
                        {
                            pvd.locale = String.Empty;
                        }
                        else
                        {
                            pvd.locale = reader["language"].ToString();
                        }
                        pvLocaResponse.pvLocaleList.Add(pvd);
                        tot = tot + pvd.pv;
                        pvLocaResponse.legend.Add(pvd.locale);
                    }
                    else
                    {
                        // A null pv counts as 0 here, the same as for the kept rows.
                        pv_others = pv_others + (DBNull.Value == reader["pv"] ? 0 : reader.GetInt32("pv"));
                    }
                    count = count + 1;
                }
                // Exactly 9 rows also pass this test, which gives an "others" entry with pv 0.
                if(count >=9)
                {
                    pvLocaResponse.legend.Add("others");
                    PvLocaleInfo pvd = new PvLocaleInfo();
                    pvd.locale = "others";
                    pvd.pv = pv_others;
                    pvLocaResponse.pvLocaleList.Add(pvd);
                    tot = tot + pv_others;
                    // Smaller entries move one place later, copying locale, pv and the legend
                    // label. The walk stops at the first entry whose pv is at least pv_others, and
                    // others is written just after it. For example, kept pv 40, 15 with others 25
                    // becomes 40, 25, 15.
                    for (int i = pvLocaResponse.pvLocaleList.Count - 2; i >= 0; i--)
                    {
                        if (pvLocaResponse.pvLocaleList[i].pv < pv_others)
                        {
                            pvLocaResponse.pvLocaleList[i + 1].locale = String.Copy(pvLocaResponse.pvLocaleList[i].locale);
                            pvLocaResponse.pvLocaleList[i + 1].pv = int.Parse(pvLocaResponse.pvLocaleList[i].pv.ToString());
                            pvLocaResponse.legend[i + 1] = string.Copy(pvLocaResponse.legend[i]);
                        }
                        else
                        {
                            pvLocaResponse.pvLocaleList[i + 1].locale = "others";
                            pvLocaResponse.pvLocaleList[i + 1].pv = pv_others;
                            pvLocaResponse.legend[i + 1] = "others";
                            break;
                        }
                    }
                }
                // This guard means an empty or all-zero result adds no proportions, so no division
                // by zero happens.
                if (tot != 0.0)
                {
                    for (int i = 0; i < pvLocaResponse.pvLocaleList.Count; i++)
                    {
                        PvLocaleProportion pvdp = new PvLocaleProportion();
                        pvdp.locale = pvLocaResponse.pvLocaleList[i].locale;
                        pvdp.proportion = pvLocaResponse.pvLocaleList[i].pv / tot;
                        pvLocaResponse.pvLocaleProportionList.Add(pvdp);
                    }
                }
                pvLocaResponse.status = Constants.ResponseStatus.SUCCESS;
            }
            catch (Exception e)
            {
                // An exception adds one DB_SELECT_EXCEPTION error, and whatever entries were
                // already read stay in the response.
                Global.log.Error("ThreadId=" + System.Threading.Thread.CurrentThread.ManagedThreadId + ",GetPvByLanguage sql=" + selectPvByLanguageSql, e);
                webServiceError.errorCode = Constants.WebServiceErrorCode.DB_SELECT_EXCEPTION;
                webServiceError.errmsg = "DB_SELECT_EXCEPTION";
                pvLocaResponse.errors.Add(webServiceError);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (connectedConnection != null)
                {
                    connectedConnection.Close();
                }
            }
            return pvLocaResponse;
        }
    }

}
