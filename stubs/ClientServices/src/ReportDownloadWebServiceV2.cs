// Stand-in for the maker's account-structure download service that the client's
// AGReportDownloadWebServiceDataSource calls: for a customer's account it writes the plans, units,
// keywords or creatives held in 009's AD_BASE tables (MariaDB) as a tab-separated text file with a
// header line, packed as the client unpacks it (gzip for a Baidu account, zip otherwise), and
// answers the file's address (served by Download.ashx, which also takes the task input files PUT
// to the addresses that TaskConfAndTrigger.GetInputUrl gives).
using System;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using MySql.Data.MySqlClient;

namespace ClientServices
{
    public class ReportSoapHeader : SoapHeader
    {
        public string Username;
        public int ProductId;
        public string Token;
    }

    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class ReportDownloadWebServiceV2 : WebService
    {
        public ReportSoapHeader ReportSoapHeader;

        [WebMethod]
        [SoapHeader("ReportSoapHeader")]
        public string DownloadPlanV3(int cid, int accid) { return Write(cid, accid, "AD1", "plan"); }

        [WebMethod]
        [SoapHeader("ReportSoapHeader")]
        public string DownloadGroupV3(int cid, int accid) { return Write(cid, accid, "AD2", "group"); }

        [WebMethod]
        [SoapHeader("ReportSoapHeader")]
        public string DownloadKeywordV3(int cid, int accid) { return Write(cid, accid, "AD3", "keyword"); }

        [WebMethod]
        [SoapHeader("ReportSoapHeader")]
        public string DownloadIdeaV3(int cid, int accid) { return Write(cid, accid, "Idea", "idea"); }

        /// <summary>Null when the account is not the customer's.</summary>
        string Write(int cid, int accid, string table, string kind)
        {
            using (MySqlConnection conn = new MySqlConnection(ConfigurationManager.AppSettings["AdBaseConnection"]))
            {
                conn.Open();
                MySqlCommand acc = new MySqlCommand("SELECT mediaid FROM AD_BASE.Account WHERE cid=@cid AND accid=@accid AND deleteflag=0", conn);
                acc.Parameters.AddWithValue("@cid", cid);
                acc.Parameters.AddWithValue("@accid", accid);
                object media = acc.ExecuteScalar();
                if (media == null || media == DBNull.Value) return null;

                StringBuilder text = new StringBuilder();
                MySqlCommand rows = new MySqlCommand("SELECT * FROM AD_BASE." + table + " WHERE cid=@cid AND accid=@accid ORDER BY id", conn);
                rows.Parameters.AddWithValue("@cid", cid);
                rows.Parameters.AddWithValue("@accid", accid);
                using (MySqlDataReader r = rows.ExecuteReader())
                {
                    string[] names = new string[r.FieldCount];
                    for (int i = 0; i < r.FieldCount; i++) names[i] = r.GetName(i);
                    text.Append(string.Join("\t", names)).Append("\r\n");
                    while (r.Read())
                    {
                        string[] values = new string[r.FieldCount];
                        for (int i = 0; i < r.FieldCount; i++) values[i] = r.IsDBNull(i) ? "" : Convert.ToString(r.GetValue(i)).Replace("\t", " ").Replace("\r", " ").Replace("\n", " ");
                        text.Append(string.Join("\t", values)).Append("\r\n");
                    }
                }

                bool baidu = Convert.ToInt32(media) == 1;
                string name = cid + "_" + accid + "_" + kind + "_" + Guid.NewGuid().ToString("N") + (baidu ? ".gz" : ".zip");
                string folder = FileHandler.Folder();
                Directory.CreateDirectory(folder);
                byte[] data = Encoding.UTF8.GetBytes(text.ToString());
                using (FileStream fs = File.Create(Path.Combine(folder, name)))
                {
                    if (baidu)
                    {
                        using (GZipStream gz = new GZipStream(fs, CompressionMode.Compress))
                            gz.Write(data, 0, data.Length);
                    }
                    else
                    {
                        using (ZipArchive zip = new ZipArchive(fs, ZipArchiveMode.Create))
                        using (Stream entry = zip.CreateEntry(kind + ".txt").Open())
                            entry.Write(data, 0, data.Length);
                    }
                }
                Uri url = HttpContext.Current.Request.Url;
                return url.Scheme + "://" + url.Authority + HttpRuntime.AppDomainAppVirtualPath.TrimEnd('/') + "/Download.ashx?name=" + HttpUtility.UrlEncode(name);
            }
        }
    }

    /// <summary>Serves the files that ReportDownloadWebServiceV2 wrote (Download.ashx?name=...).</summary>
    public class FileHandler : IHttpHandler
    {
        public bool IsReusable { get { return true; } }

        internal static string Folder()
        {
            string folder = ConfigurationManager.AppSettings["FileFolder"];
            return string.IsNullOrEmpty(folder) ? Path.Combine(Path.GetTempPath(), "ClientServices-files") : Path.Combine(HttpRuntime.AppDomainAppPath, folder);
        }

        public void ProcessRequest(HttpContext context)
        {
            string name = Path.GetFileName(context.Request.QueryString["name"] ?? "");
            string path = Path.Combine(Folder(), name);
            if (name.Length > 0 && context.Request.HttpMethod == "PUT")
            {
                // a task input file (WebClient.UploadFile sends it as the form's file)
                Directory.CreateDirectory(Folder());
                Stream body = context.Request.Files.Count > 0 ? context.Request.Files[0].InputStream : context.Request.InputStream;
                using (FileStream fs = File.Create(path)) body.CopyTo(fs);
                return;
            }
            if (name.Length == 0 || !File.Exists(path))
            {
                context.Response.StatusCode = 404;
                return;
            }
            context.Response.ContentType = "application/octet-stream";
            context.Response.BinaryWrite(File.ReadAllBytes(path));
        }
    }
}
