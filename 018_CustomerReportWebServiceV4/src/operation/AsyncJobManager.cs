/*
 * Writes a waiting report job of one of three kinds into the customer's job table and returns its
 * id. The three public methods only choose the default type and the response type. Add does the
 * work in order: it checks the accounts, fills in type, status and start time, inserts a row under
 * a random placeholder, reads the auto number as the id, then updates the row with id, name and
 * the JoinParam string. Failures come back in the response as FAIL with an error entry and an
 * empty job id.
 */
using System;
using System.Collections.Generic;
using CustomerReportWebServiceV4.entity;
using MySql.Data.MySqlClient;
using MySQLPackage;

namespace CustomerReportWebServiceV4.operation
{
    /// <summary>
    /// Queues the asynchronous report jobs of AsyncReportService in the customer's
    /// AD_BASE.AsyncReportJob table (status 0 waiting), with the job's JoinParam string as its
    /// parameters and its columns, for the report runner to pick up and InitParam back.
    /// </summary>
    public class AsyncJobManager
    {
        /// <summary>
        /// This is a base name; CidConfigHelper.GetTableName picks the customer's own job table
        /// from it.
        /// </summary>
        public const string JobTable = "AD_BASE.AsyncReportJob";

        /// <summary>The job types; a job sent with type -1 gets its service's type.</summary>
        public const int SEARCH_JOB = 1;
        public const int NETWORK_JOB = 2;
        public const int FEED_JOB = 3;

        public AddAsyncSearchJobResponse AddAsyncSearchJob(AddAsyncSearchJobRequest request)
        {
            AddAsyncSearchJobResponse response = new AddAsyncSearchJobResponse();
            // The returned id is empty on failure; response.status tells which case it is.
            response.jobid = Add(request.jobInfo, SEARCH_JOB, response);
            return response;
        }

        public AddAsyncNetWorkJobResponse AddAsyncNetWorkJob(AddAsyncNetWorkJobRequest request)
        {
            AddAsyncNetWorkJobResponse response = new AddAsyncNetWorkJobResponse();
            response.jobid = Add(request.jobInfo, NETWORK_JOB, response);
            return response;
        }

        public AddAsyncFeedJobResponse AddAsyncFeedJob(AddAsyncFeedJobRequest request)
        {
            AddAsyncFeedJobResponse response = new AddAsyncFeedJobResponse();
            response.jobid = Add(request.jobInfo, FEED_JOB, response);
            return response;
        }

        private string Add(AsyncReportJobInfo job, int defaultType, BaseResponse response)
        {
            // This is refused before any database work: a missing or empty accidList gives FAIL
            // with PARAM_IS_NULL.
            if (job.accidList == null || job.accidList.Count == 0)
            {
                response.status = OperCode.FAIL;
                response.errors.Add(new WebServiceError { errorCode = OperCode.PARAM_IS_NULL, errmsg = "accidList is empty" });
                return string.Empty;
            }
            // Any type of zero or below is replaced by the service's type, not only -1.
            if (job.type <= 0)
            {
                job.type = defaultType;
            }
            job.status = 0;
            job.startTime = DateTime.Now;
            string table = CidConfigHelper.GetTableName(JobTable, job.cid);
            // This is a write connection for this customer; the finally block closes it on every
            // path, including the return from catch.
            MySqlConnection conn = ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.WRITE, job.cid);
            try
            {
                // The job id is the row's number, which the client reads back as an int; the row
                // is taken first under a unique placeholder, then given its id, name and parameters.
                string placeholder = Guid.NewGuid().ToString("N");
                // The INSERT and SELECT LAST_INSERT_ID run as one command on the same connection,
                // so the value read is this row's auto number; null columns are stored as an empty
                // string.
                using (MySqlDataReader reader = MySqlHelperBase.ExcuteReader(conn, System.Data.CommandType.Text,
                    "INSERT INTO " + table + " (jobid,cid,type,`columns`,status,timeout,createtime,updatetime) VALUES (@jobid,@cid,@type,@columns,@status,@timeout,@now,@now); SELECT LAST_INSERT_ID()",
                    new MySqlParameter("@jobid", placeholder), new MySqlParameter("@cid", job.cid), new MySqlParameter("@type", job.type),
                    new MySqlParameter("@columns", string.Join(",", job.columns ?? new List<string>())), new MySqlParameter("@status", job.status),
                    new MySqlParameter("@timeout", job.timeout), new MySqlParameter("@now", job.startTime)))
                {
                    reader.Read();
                    // For example, an auto number of 42 gives jobId "42".
                    job.jobId = Convert.ToInt64(reader.GetValue(0)).ToString();
                }
                // JoinParam runs only after jobId, type, status and start time are set on job.
                job.param = job.JoinParam();
                if (string.IsNullOrEmpty(job.name))
                {
                    // A job without a name is named after its id, so "42" in the example above.
                    job.name = job.jobId;
                }
                // The row is found by its placeholder and gets its real id, name and parameters.
                MySqlHelperBase.ExecuteNonQuery(conn, System.Data.CommandType.Text, "UPDATE " + table + " SET jobid=@jobid,name=@name,param=@param WHERE jobid=@placeholder",
                    new MySqlParameter("@jobid", job.jobId), new MySqlParameter("@name", job.name), new MySqlParameter("@param", job.param), new MySqlParameter("@placeholder", placeholder));
            }
            catch (Exception ex)
            {
                // A failure of either the insert or the update is logged and reported as
                // DB_INSERT_EXCEPTION with the exception text.
                Global.log.Error("AsyncJobManager.Add", ex);
                response.status = OperCode.FAIL;
                response.errors.Add(new WebServiceError { errorCode = OperCode.DB_INSERT_EXCEPTION, errmsg = ex.Message });
                return string.Empty;
            }
            finally
            {
                conn.Close();
            }
            // This is reached only when both statements ran.
            response.status = OperCode.SUCCESS;
            return job.jobId;
        }
    }
}
