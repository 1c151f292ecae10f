// Stand-in for the maker's offline-report job service (AsyncJobWebServiceV2) that the client's
// AsyncJobWebServiceDataSource calls (appSetting AsyncJobWebServiceAddr). The jobs are those that
// 018's AsyncReportService queued in AD_BASE.AsyncReportJob (MariaDB). Asked for a waiting job's
// status, it runs the job in the background from its stored parameters: for each account and day
// of a search job, 018's NewReportManager computes the rows at the job's stat and time level and
// device from the stored figures (AD_BASE.KWCost and the revenue tables), written as a
// tab-separated GB2312 file with a header line (the job's revenue columns revN included) and zipped;
// GetUrl then answers the address of the job's day list (cid, accid, dateline, updatetime, url of
// each day's zip), all served by Download.ashx.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Services;
using MySql.Data.MySqlClient;
using Report = CustomerReportWebServiceV4.entity;
using CustomerReportWebServiceV4.operation;

namespace ClientServices
{
    public enum JobStatusCode { WAIT, RUNNING, SUCCESS, FAIL, NotEXIST }

    public class WebServiceError
    {
        public int errorCode;
        public string errmsg;
    }

    public class JobStatus
    {
        public int jobId;
        public JobStatusCode statusCode;
        public string error;
    }

    public class AsyncJobStatusResponse
    {
        public int status;
        public WebServiceError[] errors;
        public JobStatus JobStatus;
    }

    public class AsyncUrlResponse
    {
        public int status;
        public WebServiceError[] errors;
        public string Url;
    }

    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class AsyncJobWebServiceV2 : WebService
    {
        const string Table = "AD_BASE.AsyncReportJob";
        static readonly Encoding Gb2312 = Encoding.GetEncoding("GB2312");

        /// <summary>A waiting job is started here and answered as waiting; an unknown job is NotEXIST.</summary>
        [WebMethod]
        public AsyncJobStatusResponse GetJobStatus(int jobId, int cid)
        {
            JobStatus job = new JobStatus { jobId = jobId, statusCode = JobStatusCode.NotEXIST };
            using (MySqlConnection conn = Open())
            {
                MySqlCommand cmd = Command(conn, "SELECT status, errmsg, type, param, `columns` FROM " + Table + " WHERE cid=@cid AND jobid=@jobid", cid, jobId);
                using (MySqlDataReader r = cmd.ExecuteReader())
                {
                    if (r.Read())
                    {
                        job.statusCode = (JobStatusCode)r.GetInt32(0);
                        job.error = r.IsDBNull(1) ? null : r.GetString(1);
                        if (job.statusCode == JobStatusCode.WAIT)
                        {
                            int type = r.GetInt32(2);
                            string param = r.IsDBNull(3) ? "" : r.GetString(3), columns = r.IsDBNull(4) ? "" : r.GetString(4);
                            r.Close();
                            if (Command(conn, "UPDATE " + Table + " SET status=1, updatetime=NOW() WHERE cid=@cid AND jobid=@jobid AND status=0", cid, jobId).ExecuteNonQuery() == 1)
                            {
                                string baseUrl = FileUrl("");
                                ThreadPool.QueueUserWorkItem(s => Run(cid, jobId, type, param, columns, baseUrl));
                            }
                        }
                    }
                }
            }
            return new AsyncJobStatusResponse { status = 1000, JobStatus = job };
        }

        /// <summary>The address of a finished job's day list; none for another job.</summary>
        [WebMethod]
        public AsyncUrlResponse GetUrl(int jobId, int cid)
        {
            using (MySqlConnection conn = Open())
            {
                object status = Command(conn, "SELECT status FROM " + Table + " WHERE cid=@cid AND jobid=@jobid", cid, jobId).ExecuteScalar();
                if (status != null && Convert.ToInt32(status) == (int)JobStatusCode.SUCCESS)
                    return new AsyncUrlResponse { status = 1000, Url = FileUrl(ListName(cid, jobId)) };
            }
            return new AsyncUrlResponse { status = 1001, errors = new[] { new WebServiceError { errorCode = 1001, errmsg = "job " + jobId + " has no file" } } };
        }

        static void Run(int cid, int jobId, int type, string param, string columns, string baseUrl)
        {
            // 018's SQL carries DateTime.ToString() as its host (Chinese Windows) wrote it
            Thread.CurrentThread.CurrentCulture = new CultureInfo("zh-CN");
            string error = null;
            try
            {
                if (type != AsyncJobManager.SEARCH_JOB)
                    throw new NotSupportedException("only search jobs are run here (job type " + type + ")");
                Report.AsyncReportJobInfo job = new Report.AsyncReportJobInfo { param = param, accidList = new List<int>() };
                job.InitParam();
                List<int> revs = new List<int>();
                foreach (string c in columns.Split(','))
                {
                    int n;
                    if (c.StartsWith("rev") && int.TryParse(c.Substring(3), out n)) revs.Add(n);
                }
                Directory.CreateDirectory(FileHandler.Folder());
                StringBuilder list = new StringBuilder("cid\taccid\tdateline\tupdatetime\turl\r\n");
                foreach (int accid in job.accidList)
                {
                    for (DateTime day = job.startDate.Date; day <= job.endDate.Date; day = day.AddDays(1))
                    {
                        string zip = ListName(cid, jobId).Replace(".csv", "_" + accid + "_" + day.ToString("yyyyMMdd") + ".zip");
                        WriteDay(cid, accid, day, job, revs, Path.Combine(FileHandler.Folder(), zip));
                        Report.UpdateTimeInfo update = new NewReportManager().GetUpdateTime(new List<Report.UpdateTimeInfo>
                            { new Report.UpdateTimeInfo { cid = cid, accid = accid, rptDate = day, device = job.device } })[0];
                        list.Append(cid + "\t" + accid + "\t" + day.ToString("yyyy-MM-dd") + "\t" + update.updateTime.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + baseUrl + HttpUtility.UrlEncode(zip) + "\r\n");
                    }
                }
                File.WriteAllText(Path.Combine(FileHandler.Folder(), ListName(cid, jobId)), list.ToString(), Gb2312);
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            using (MySqlConnection conn = Open())
            {
                MySqlCommand cmd = Command(conn, "UPDATE " + Table + " SET status=@status, errmsg=@errmsg, updatetime=NOW() WHERE cid=@cid AND jobid=@jobid", cid, jobId);
                cmd.Parameters.AddWithValue("@status", (int)(error == null ? JobStatusCode.SUCCESS : JobStatusCode.FAIL));
                cmd.Parameters.AddWithValue("@errmsg", error);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>One account's rows of one day, as 018's search report computes them.</summary>
        static void WriteDay(int cid, int accid, DateTime day, Report.AsyncReportJobInfo job, List<int> revs, string zip)
        {
            Report.ReportOption option = new Report.ReportOption
            {
                reportStatLevel = (Report.ReportOption.STAT_LEVEL)job.reportStatLevel,
                reportTimeLevel = (Report.ReportOption.TIME_LEVEL)job.reportTimeLevel,
                startDate = day, endDate = day, device = job.device, accidList = new List<int> { accid }
            };
            StringBuilder text = new StringBuilder("cid\taccid\taccname\tdevice\tstartdiff\tenddiff\tsrc1\tsrc2\tsrc3\tdes1\tdes2\tdes3\tsumimp\tsumclick\tsumcost\tposition\torev");
            foreach (int n in revs) text.Append("\trev" + n);
            text.Append("\r\n");
            foreach (Report.NewReportDataRes row in new NewReportManager().GetCostAndRev(option, cid))
            {
                List<object> values = new List<object> { cid, accid, row.accname, row.device, row.startDiff.ToString("yyyy-MM-dd"), row.endDiff.ToString("yyyy-MM-dd"),
                    row.src1, row.src2, row.src3, row.des1, row.des2, row.des3, row.imp, row.click, row.cost, row.position, row.orev };
                foreach (int n in revs) values.Add(row.rev != null && n <= row.rev.Length ? (object)row.rev[n - 1] : "");
                text.Append(string.Join("\t", values.ConvertAll(v => Convert.ToString(v, CultureInfo.InvariantCulture)))).Append("\r\n");
            }
            using (FileStream fs = File.Create(zip))
            using (ZipArchive archive = new ZipArchive(fs, ZipArchiveMode.Create))
            using (Stream entry = archive.CreateEntry(Path.GetFileNameWithoutExtension(zip) + ".csv").Open())
            {
                byte[] data = Gb2312.GetBytes(text.ToString());
                entry.Write(data, 0, data.Length);
            }
        }

        static string ListName(int cid, int jobId) { return "job_" + cid + "_" + jobId + ".csv"; }

        string FileUrl(string name)
        {
            Uri url = HttpContext.Current.Request.Url;
            return url.Scheme + "://" + url.Authority + HttpRuntime.AppDomainAppVirtualPath.TrimEnd('/') + "/Download.ashx?name=" + name;
        }

        static MySqlConnection Open()
        {
            MySqlConnection conn = new MySqlConnection(System.Configuration.ConfigurationManager.AppSettings["AdBaseConnection"]);
            conn.Open();
            return conn;
        }

        static MySqlCommand Command(MySqlConnection conn, string sql, int cid, int jobId)
        {
            MySqlCommand cmd = new MySqlCommand(sql, conn);
            cmd.Parameters.AddWithValue("@cid", cid);
            cmd.Parameters.AddWithValue("@jobid", jobId.ToString());
            return cmd;
        }
    }
}
