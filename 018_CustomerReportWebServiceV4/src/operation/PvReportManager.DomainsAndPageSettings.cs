/*
 * Runs report queries and settings writes against per-customer MySQL tables, whose names come from
 * CidConfigHelper for a given cid. Each request method builds SQL text with string.Format, logs it
 * through Global.log, and runs it through MySqlHelperBase on a connection from ConnectionFactory.
 * It maps reader rows onto response entities and closes what it opened in finally blocks. The
 * private daily helper instead uses a connection owned by its caller; it pads missing days with
 * zeroed rows and then either derives per-day ratios or collapses everything into one summed row.
 * The write methods first read to choose between UPDATE and INSERT, and they pass text values
 * through EscapeSql before placing them inside quoted SQL literals.
 */
using CustomerReportWebServiceV4.entity;
using MySql.Data.MySqlClient;
using MySQLPackage;
using System;
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.operation
{
    public partial class PvReportManager
    {
        private log4net.ILog log;//日志

        /// <summary>
        /// EscapeString escapes the characters that would end or alter a quoted MySQL literal, so
        /// the result must still be wrapped in quotes by the caller. A null input returns null, and
        /// string.Format and string.Join render that as empty text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// Builds one entry per calendar day from startDate to endDate out of the cid's PvRef
        /// table, excluding rows whose type is 10, or a single summed entry when isSum is true. The
        /// caller owns mysqlConn and this method never closes it.
        /// </summary>
        private List<PVAnalysisData> GetDetailedPVAnalysisDataByDate(int cid, GetPVAnalysisDataByDateRequest.TIME_LEVEL time_LEVEL, MySqlConnection mysqlConn, DateTime startDate, DateTime endDate, int device, bool isSum)
        {
            List<PVAnalysisData> pvAnalysisDataList = new List<PVAnalysisData>();

            string tableName = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.PvRef", cid);
            // Maps the device argument to an IN list: 0 gives "0", 1 gives "1", and any other
            // value (for example 2 or -1) selects both devices with "0,1".
            string deviceCondition = string.Empty;
            if (device == 0)
            {
                deviceCondition = "0";
            }
            else if (1 == device)
            {
                deviceCondition = "1";
            }
            else
            {
                deviceCondition = "0,1";
            }

            MySqlDataReader dr = null;
            String executeSql = "";
            // Only the DAY time level sets the query text here.
            if (time_LEVEL == GetPVAnalysisDataByDateRequest.TIME_LEVEL.DAY)
            {
                // The duration column multiplies each row's average by its entry visits before
                // summing. For example, 10 visits averaging 30 and 20 visits averaging 60 give
                // 1500. Dividing by the summed entryvisit later turns this back into a weighted
                // average: 1500 / 30 = 50.
                executeSql = string.Format("SELECT SUM(pv) AS pv,SUM(ip) AS ip,SUM(entryvisit) AS entryvisit,SUM(uv) AS uv,SUM(nuv) AS nuv,SUM(bounce) AS bounce," +
                    "SUM(avgduration*entryvisit) AS duration,dateline FROM {0} WHERE cid = {1} AND dateline>='{2}' AND dateline <='{3}' AND type<>10 AND device IN({4}) GROUP BY dateline ORDER BY dateline ASC;",
                    tableName, cid, startDate, endDate, deviceCondition);
                Global.log.Info("GetDetailedPVAnalysisDataByDate：" + executeSql);
            }


            dr = MySqlHelperBase.ExcuteReader(mysqlConn, System.Data.CommandType.Text, executeSql, null);
            // The cursor starts one day before startDate because each row advances it by a day
            // before any padding. Example: startDate is day 1 and the first row is day 3. The
            // cursor moves to day 1, the inner loop adds zero rows for days 1 and 2, and the
            // cursor stops at day 3, where the real row is added. A following day-4 row then needs
            // no padding.
            DateTime dtFillZero = startDate.AddDays(-1);
            bool hasData = false;
            while (dr.Read())
            {
                hasData = true;
                dtFillZero = dtFillZero.AddDays(1);
                PVAnalysisData ada = new PVAnalysisData();
                // Each aggregate that comes back as NULL is stored as 0, so the sums and ratio
                // checks below never see a missing value.
                ada.pv = System.DBNull.Value == dr["pv"] ? 0 : dr.GetInt32("pv");
                ada.uv = System.DBNull.Value == dr["uv"] ? 0 : dr.GetInt32("uv");
                ada.ip = System.DBNull.Value == dr["ip"] ? 0 : dr.GetInt32("ip");
                ada.entryvisit = System.DBNull.Value == dr["entryvisit"] ? 0 : dr.GetInt32("entryvisit");
                ada.nuv = System.DBNull.Value == dr["nuv"] ? 0 : dr.GetInt32("nuv");
                ada.bounce = System.DBNull.Value == dr["bounce"] ? 0 : dr.GetInt32("bounce");
                ada.duration = System.DBNull.Value == dr["duration"] ? 0 : dr.GetDouble("duration");

                // A NULL dateline becomes DateTime.MinValue, which is never later than the cursor,
                // so no padding rows are added before that entry.
                ada.dateline = System.DBNull.Value == dr["dateline"] ? DateTime.MinValue : dr.GetDateTime("dateline");

                // Fills every day between the cursor and this row's date with a new, otherwise
                // empty entry. This works because the query returns days in ascending order.
                while (dtFillZero < ada.dateline)
                {
                    PVAnalysisData ad = new PVAnalysisData();
                    ad.dateline = dtFillZero;
                    pvAnalysisDataList.Add(ad);
                    dtFillZero = dtFillZero.AddDays(1);
                }

                pvAnalysisDataList.Add(ada);
            }

            // The reader is closed before post-processing; the connection stays open for the
            // caller.
            if (dr != null)
                dr.Close();

            // Summing mode adds up every counter, including padding rows, into one fresh entry and
            // returns a list of exactly one element, even when the query found nothing. Ratios are
            // not computed and trailing days are not added on this path.
            if (isSum == true)
            {
                PVAnalysisData ada = new PVAnalysisData();
                foreach (PVAnalysisData pvAnalysisData in pvAnalysisDataList)
                {
                    ada.pv += pvAnalysisData.pv;
                    ada.uv += pvAnalysisData.uv;
                    ada.ip += pvAnalysisData.ip;
                    ada.entryvisit += pvAnalysisData.entryvisit;
                    ada.nuv += pvAnalysisData.nuv;
                    ada.bounce += pvAnalysisData.bounce;
                    ada.duration += pvAnalysisData.duration;
                }

                pvAnalysisDataList.Clear();
                pvAnalysisDataList.Add(ada);
                return pvAnalysisDataList;
            }
            else
            {
                // Each ratio divides by entryvisit and yields 0 when that is 0. Example: bounce
                // 30, pv 240, duration 3600 and entryvisit 120 give a bounce rate of 0.25, an
                // avgPV of 2 and an avgduration of 30.
                foreach (PVAnalysisData pvAnalysisData in pvAnalysisDataList)
                {
                    pvAnalysisData.bouncerate = pvAnalysisData.entryvisit == 0 ? 0 : (double)(pvAnalysisData.bounce) / pvAnalysisData.entryvisit;
                    pvAnalysisData.avgPV = pvAnalysisData.entryvisit == 0 ? 0 : (double)(pvAnalysisData.pv) / pvAnalysisData.entryvisit;
                    pvAnalysisData.avgduration = pvAnalysisData.entryvisit == 0 ? 0 : pvAnalysisData.duration / pvAnalysisData.entryvisit;
                }
                // Pads from the day after the last entry up to and including endDate. Example: the
                // last entry is day 5 and endDate is day 7, so days 6 and 7 are appended. These
                // rows come after the ratio loop and are not passed through it.
                if (hasData == true)
                {
                    DateTime dt = pvAnalysisDataList[pvAnalysisDataList.Count - 1].dateline.AddDays(1);

                    while (dt <= endDate)
                    {
                        PVAnalysisData ada = new PVAnalysisData();
                        ada.dateline = dt;
                        pvAnalysisDataList.Add(ada);
                        dt = dt.AddDays(1);
                    }
                }
                else
                {
                    // With no rows at all, one empty entry is added per day from startDate through
                    // endDate. If startDate is after endDate, the list stays empty.
                    DateTime dt = startDate;
                    while (dt <= endDate)
                    {
                        PVAnalysisData ada = new PVAnalysisData();
                        ada.dateline = dt;
                        pvAnalysisDataList.Add(ada);
                        dt = dt.AddDays(1);
                    }
                }


                return pvAnalysisDataList;
            }
        }

        #region restful api
        /// <summary>
        /// Reads PvDomain aggregates for the cid, date range and device. At DAY level it groups by
        /// dateline, giving one row per day. At any other level there is no GROUP BY, so the
        /// aggregate query returns a single row over the whole range. Database failures are
        /// reported as a DB_SELECT_EXCEPTION entry in response.errors instead of being thrown.
        /// </summary>
        internal GetPvByDomainResponse GetPvByDomainV1(GetPvByDomainRequest pvRequest)
        {
            GetPvByDomainResponse response = new GetPvByDomainResponse();
            /*
             * sql
             * */
            string groupSql = string.Empty;
            string sql = string.Empty;
            int cid = pvRequest.cid;
            //获取设备类型
            string device = string.Empty;
            string tableName = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.PvDomain", cid);

            if (pvRequest.reportTimeLevel == GetPvByDomainRequest.PV_TIME_LEVEL.DAY)
            {
                groupSql = "GROUP BY dateline";
            }
            // Device 2 selects both devices; any other value is written into the IN list as its
            // own number, for example 1 becomes "1".
            if (pvRequest.device == 2)
            {
                device = "0,1";
            }
            else
            {
                device = pvRequest.device.ToString();
            }
            string domainSql = string.Empty;
            // A non-empty domain list filters by domain and does not filter by level. Each name is
            // escaped and quoted, so a list of x and y becomes " AND domain IN ('x','y')".
            // Placeholder {6} comes before {5} so that the domain condition stays inside the WHERE
            // clause ahead of any GROUP BY.
            if (null != pvRequest.domainList && pvRequest.domainList.Count > 0)
            {
                domainSql = " AND domain IN ('" + string.Join("','", pvRequest.domainList.ConvertAll<string>(EscapeSql).ToArray()) + "')";
                // MIN(dateline) is returned as datetime; at DAY level that is the group's day, and
                // otherwise it is the earliest day with data in the range.
                sql = string.Format("SELECT SUM(pagenum) AS pagenum,SUM(nuv) AS nuv,SUM(avgduration*entryvisit) AS duration," +
                    "MIN(cid) AS cid,MIN(domain) AS domain,MIN(device) AS device,SUM(pv) AS pv," +
                    "SUM(uv) AS uv,SUM(ip) AS ip,SUM(visit) AS visit,SUM(bounce) AS bounce,SUM(entryvisit) AS " +
                    "entryvisit,MIN(dateline) AS datetime FROM {0} WHERE cid={1} and dateline>='{2}' and dateline<='{3}'" +
                    "AND device IN ({4}) {6} {5} ORDER BY dateline DESC",
                    tableName, cid, pvRequest.startDate, pvRequest.endDate, device, groupSql, domainSql);
            }
            else
            {
                // Without domains, rows are restricted to the request's level value instead.
                sql = string.Format("SELECT SUM(pagenum) AS pagenum,SUM(nuv) AS nuv,SUM(avgduration*entryvisit) AS duration," +
                    "MIN(cid) AS cid,MIN(domain) AS domain,MIN(device) AS device,SUM(pv) AS pv," +
                    "SUM(uv) AS uv,SUM(ip) AS ip,SUM(visit) AS visit,SUM(bounce) AS bounce,SUM(entryvisit) AS " +
                    "entryvisit,MIN(dateline) AS datetime FROM {0} WHERE cid={1} and dateline>='{2}' and dateline<='{3}'" +
                    "AND level = {6} AND device IN ({4}) {5} ORDER BY dateline DESC",
                    tableName, cid, pvRequest.startDate, pvRequest.endDate, device, groupSql, pvRequest.level);
            }
            Global.log.Info("GetPvByDomainV1 sql = " + sql);


            /*
             * 请求数据
             * */
            MySqlDataReader dr = null;
            MySqlConnection mysqlconn = null;
            WebServiceError errors = new WebServiceError();
            try
            {
                mysqlconn = ConnectionFactory.GetInstance().CreateCidConnection(cid);//工厂创建连接
                dr = MySqlHelperBase.ExcuteReader(mysqlconn, System.Data.CommandType.Text, sql, null);
                while (dr.Read())
                {
                    PvDomainDataRes pv = new PvDomainDataRes();
                    pv.cid = System.DBNull.Value == dr["cid"] ? 0 : dr.GetInt32("cid");
                    pv.domain = System.DBNull.Value == dr["domain"] ? String.Empty : dr.GetString("domain");
                    pv.device = System.DBNull.Value == dr["device"] ? 0 : dr.GetInt32("device");
                    pv.pv = System.DBNull.Value == dr["pv"] ? 0 : dr.GetInt32("pv");
                    pv.uv = System.DBNull.Value == dr["uv"] ? 0 : dr.GetInt32("uv");
                    pv.ip = System.DBNull.Value == dr["ip"] ? 0 : dr.GetInt32("ip");
                    pv.entryvisit = System.DBNull.Value == dr["entryvisit"] ? 0 : dr.GetInt32("entryvisit");
                    pv.bounce = System.DBNull.Value == dr["bounce"] ? 0 : dr.GetInt32("bounce");
                    pv.duration = System.DBNull.Value == dr["duration"] ? 0 : dr.GetDouble("duration");
                    pv.pagenum = System.DBNull.Value == dr["pagenum"] ? 0 : dr.GetInt32("pagenum");
                    pv.nuv = System.DBNull.Value == dr["nuv"] ? 0 : dr.GetInt32("nuv");
                    // An aggregate without GROUP BY still returns one row when nothing matches,
                    // with every column NULL. In that case the entry is added with zero counters
                    // and an empty domain, and the diff and ratio fields are not set.
                    if (dr["datetime"] != System.DBNull.Value)
                    {
                        // Only SUM and DAY map to a label; any other level passes an empty string
                        // to GetPvStartAndEnd.
                        string reportTimeLevel = string.Empty;
                        if (pvRequest.reportTimeLevel == GetPvByDomainRequest.PV_TIME_LEVEL.SUM)
                        {
                            reportTimeLevel = "SUM";
                        }
                        else if (pvRequest.reportTimeLevel == GetPvByDomainRequest.PV_TIME_LEVEL.DAY)
                        {
                            reportTimeLevel = "DAY";
                        }
                        CommonMethod common = new CommonMethod();
                        // GetPvStartAndEnd is called twice with the same arguments; element 0 of
                        // its result becomes startDiff and element 1 becomes endDiff.
                        pv.startDiff = common.GetPvStartAndEnd(DateTime.Parse(dr["datetime"].ToString()), pvRequest.startDate, pvRequest.endDate, reportTimeLevel).ToArray()[0];
                        pv.endDiff = common.GetPvStartAndEnd(DateTime.Parse(dr["datetime"].ToString()), pvRequest.startDate, pvRequest.endDate, reportTimeLevel).ToArray()[1];
                        pv.bouncerate = pv.entryvisit == 0 ? 0 : (double)pv.bounce / pv.entryvisit;
                        // The average page count here divides pagenum, not pv, by entry visits,
                        // unlike the daily helper above.
                        pv.avgpv = pv.entryvisit == 0 ? 0 : (double)pv.pagenum / pv.entryvisit;
                        pv.avgduration = pv.entryvisit == 0 ? 0 : pv.duration / pv.entryvisit;

                    }
                    response.value.Add(pv);
                }
                // Success is marked only after every row has been read; after an exception the
                // status is left as constructed, and the error entry is the only signal.
                response.status = Constants.ResponseStatus.SUCCESS;
            }
            catch (Exception e)
            {
                Global.log.Error("ThreadId=" + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString() + ",GetPvByDomain sql=" + sql, e);
                errors.errorCode = Constants.WebServiceErrorCode.DB_SELECT_EXCEPTION;
                errors.errmsg = "DB_SELECT_EXCEPTION";
                response.errors.Add(errors);
            }
            finally
            {
                // The reader is closed before its connection because the reader was opened on it.
                if (dr != null) dr.Close();
                if (mysqlconn != null) mysqlconn.Close();
            }

            return response;
        }

        /// <summary>
        /// For each page detail, checks whether a row for that page exists with a status other than
        /// -1, then builds either an UPDATE of the flagged fields or an INSERT. All statements are
        /// concatenated and run as one batch at the end. Reads and the batch share one connection
        /// opened with ReadFlag.WRITE, so each reader must be closed before the next query on it,
        /// because a MySQL connection allows only one open reader at a time.
        /// </summary>
        internal KeyPagesResponse AddAndUpdatePages(AddAndUpdatePagesRequest keyPagesRequest)
        {
            KeyPagesResponse resp = new KeyPagesResponse();
            int cid = keyPagesRequest.cid;
            MySqlConnection cidconn = null;
            MySqlDataReader dr = null;
            string tableName = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.DAKeyPage", cid);
            try
            {
                cidconn = ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.WRITE, cid);
                string totalSql = string.Empty;
                foreach (PageSetDetail detail in keyPagesRequest.pageSetDetail)
                {
                    string executeSql = string.Empty;
                    string selectSql = string.Format("SELECT * FROM {0} WHERE cid={2} AND page='{1}' AND `status`<>-1", tableName, EscapeSql(detail.page), cid);
                    Global.log.Info("AddAndUpdatePages selectSQL=" + selectSql);
                    dr = MySqlHelperBase.ExcuteReader(cidconn, System.Data.CommandType.Text, selectSql, null);
                    // The alias and status fragments each end in a comma that leads into
                    // updatetime, so any combination yields a valid SET list. With aliasFlag alone
                    // the SET list is pagealias, then updatetime. With neither flag, executeSql
                    // stays empty and this page adds nothing. The UPDATE matches rows by page and
                    // cid only, whatever their status.
                    if (dr.HasRows)
                    {
                        Global.log.Info("page: " + detail.page + " existed in DAKeyPage");
                        string pageAndAlias = string.Empty;
                        string status = string.Empty;
                        if (detail.aliasFlag)
                        {
                            pageAndAlias = string.Format("pagealias=\"{0}\",", EscapeSql(detail.alias));
                        }
                        if (detail.statusFlag)
                        {
                            status = "`status`=" + detail.status + ",";
                        }
                        if (detail.aliasFlag || detail.statusFlag)
                        {
                            executeSql = string.Format("UPDATE {0} SET {1} {2} updatetime='{5}' WHERE page=\"{3}\" AND cid={4};", tableName, pageAndAlias, status, EscapeSql(detail.page), cid, DateTime.Now);
                        }
                        Global.log.Info("update sql=" + executeSql);
                    }
                    else
                    {
                        Global.log.Info("page: " + detail.page + " NOT existed in DAKeyPage");
                        // A new page is inserted only when at least one flag is set. Alias without
                        // status inserts status 0, and status without alias leaves pagealias out
                        // of the column list.
                        if (detail.aliasFlag && detail.statusFlag)
                        {
                            executeSql = string.Format("INSERT INTO {0} (cid,page,pagealias,`status`,createtime,updatetime) VALUES({1},'{2}','{3}',{4},'{5}','{5}');", tableName, cid, EscapeSql(detail.page), EscapeSql(detail.alias), detail.status, DateTime.Now);
                        }
                        else if (detail.aliasFlag && !detail.statusFlag)
                        {
                            executeSql = string.Format("INSERT INTO {0} (cid,page,pagealias,`status`,createtime,updatetime) VALUES({1},'{2}','{3}',0,'{4}','{4}');", tableName, cid, EscapeSql(detail.page), EscapeSql(detail.alias), DateTime.Now);
                        }
                        else if (detail.statusFlag && !detail.aliasFlag)
                        {
                            executeSql = string.Format("INSERT INTO {0} (cid,page,`status`,createtime,updatetime) VALUES({1},'{2}',{3},'{4}','{4}');", tableName, cid, EscapeSql(detail.page), detail.status, DateTime.Now);
                        }
                        Global.log.Info("insert sql=" + executeSql);
                    }
                    dr.Close();
                    // Every generated statement ends in a semicolon, so plain concatenation forms
                    // a multi-statement batch.
                    totalSql += executeSql;
                }
                int result = MySqlHelperBase.ExecuteNonQuery(cidconn, totalSql);
                // Status 1000 is set when the batch reports at least 1 affected row. Other
                // counts, and exceptions, leave the status unset with no error entry.
                if (result >= 1)
                {
                    resp.status = Constants.ResponseStatus.SUCCESS;
                }
            }
            catch (Exception e)
            {
                // Exceptions are only logged; the response carries no error entry and its status
                // is not set.
                Global.log.Error("AddAndUpdatePages exception:" + e);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                if (cidconn != null) cidconn.Close();
            }
            return resp;
        }

        /// <summary>
        /// Returns the domain and step of the cid's most recently updated DADomain row. With no
        /// row, status is still SUCCESS and both fields keep their defaults. A NULL domain becomes
        /// empty and a NULL step becomes -1.
        /// </summary>
        internal GetDomainNameAndStepResp GetDomainNameAndStep(int cid)
        {
            GetDomainNameAndStepResp resp = new GetDomainNameAndStepResp();

            MySqlDataReader dr = null;
            MySqlConnection cidconn = null;
            try
            {
                string tableName = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.DADomain", cid);
                cidconn = ConnectionFactory.GetInstance().CreateCidConnection(cid);
                string sql = string.Format("SELECT * FROM {0} WHERE cid = {1} ORDER BY updatetime DESC LIMIT 1", tableName, cid);
                Global.log.Info("GetDomainNameAndStep sql=" + sql);
                dr = MySqlHelperBase.ExcuteReader(cidconn, System.Data.CommandType.Text, sql, null);
                // LIMIT 1 means this loop runs at most once.
                while (dr.Read())
                {
                    resp.domainName = System.DBNull.Value == dr["domain"] ? String.Empty : dr["domain"].ToString();
                    resp.step = System.DBNull.Value == dr["step"] ? -1 : dr.GetInt32("step");
                }
                resp.status = Constants.ResponseStatus.SUCCESS;
            }
            catch (Exception e)
            {
                WebServiceError errors = new WebServiceError();
                Global.log.Error("ThreadId=" + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString() + e);
                errors.errorCode = Constants.WebServiceErrorCode.DB_SELECT_EXCEPTION;
                errors.errmsg = "DB_SELECT_EXCEPTION";
                resp.errors.Add(errors);
            }
            finally
            {
                if (dr != null) dr.Close();
                if (cidconn != null) cidconn.Close();
            }
            return resp;
        }

        /// <summary>
        /// Works in two phases: a lookup on a default connection that is closed in its own finally
        /// block, and then a write on a separate ReadFlag.WRITE connection. An existing cid and
        /// domain pair has its step and updatetime updated; otherwise a row is inserted with the
        /// same timestamp for createtime and updatetime.
        /// </summary>
        internal AddAndUpdateDADomainResp AddAndUpdateDADomain(AddAndUpdateDADomainRequest request)
        {
            AddAndUpdateDADomainResp resp = new AddAndUpdateDADomainResp();

            MySqlDataReader dr = null;
            MySqlConnection cidconn = null;
            bool existence = false;
            string tableName = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.DADomain", request.cid);
            try
            {
                cidconn = ConnectionFactory.GetInstance().CreateCidConnection(request.cid);
                string queryDomain = string.Format("SELECT * FROM {0} WHERE cid = {1} AND domain=\"{2}\"", tableName, request.cid, EscapeSql(request.domainName));
                Global.log.Info("AddAndUpdateDADomain querysql=" + queryDomain);
                dr = MySqlHelperBase.ExcuteReader(cidconn, System.Data.CommandType.Text, queryDomain, null);
                if (dr.Read())
                {
                    Global.log.Info(request.domainName + " exists");
                    //域名存在
                    existence = true;
                }
                else
                {
                    Global.log.Info(request.domainName + " NOT exists");
                    //域名不存在
                    existence = false;
                }
                // This success status is provisional; the write phase below always overwrites it.
                resp.status = Constants.ResponseStatus.SUCCESS;
            }
            catch (Exception e)
            {
                WebServiceError errors = new WebServiceError();
                Global.log.Error("ThreadId=" + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString() + e);
                errors.errorCode = Constants.WebServiceErrorCode.DB_SELECT_EXCEPTION;
                errors.errmsg = "DB_SELECT_EXCEPTION";
                resp.errors.Add(errors);
                // Returning from the catch still runs the finally block, so the lookup reader and
                // connection are closed before the response is returned without attempting the
                // write.
                return resp;
            }
            finally
            {
                if (dr != null) dr.Close();
                if (cidconn != null) cidconn.Close();
            }
            try
            {
                // The variable is reused for a new write connection, because the lookup connection
                // was already closed above.
                cidconn = ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.WRITE, request.cid);
                string updateSQL = string.Empty;
                if (existence)
                {
                    updateSQL = string.Format("UPDATE {0} SET step={1}, updatetime='{4}' WHERE cid={2} AND domain=\"{3}\"", tableName, request.step, request.cid, EscapeSql(request.domainName), DateTime.Now);
                }
                else
                {
                    updateSQL = string.Format("INSERT INTO {0}(cid,domain,step,createtime,updatetime) VALUES({1},\"{2}\",{3},'{4}','{4}')", tableName, request.cid, EscapeSql(request.domainName), request.step, DateTime.Now);
                }
                Global.log.Info("AddAndUpdateDADomain updateSQL: " + updateSQL);
                int dataupdate = MySqlHelperBase.ExecuteNonQuery(cidconn, updateSQL);
                // Only a result of -1 counts as failure, so a result of 0 affected rows is still
                // reported as success.
                if (dataupdate != -1)
                {
                    resp.status = Constants.ResponseStatus.SUCCESS;
                    Global.log.Info("AddAndUpdateDADomain update Success! ");
                }
                else
                {
                    resp.status = Constants.ResponseStatus.FAIL;
                    Global.log.Info("AddAndUpdateDADomain update Fail! ");
                }
            }
            catch (Exception e)
            {
                // An exception here adds no error entry and marks the write as failed.
                resp.status = Constants.ResponseStatus.FAIL;
                Global.log.Error("AddAndUpdateDADomain update exception:" + e);
            }
            finally
            {
                // This phase opens no reader, so only the write connection needs closing.
                if (cidconn != null) cidconn.Close();
            }
            return resp;
        }


        #endregion

    }
}
