// Stand-in for the Google AdWords API .NET library (Google.Api.Ads.AdWords.Lib and
// Util.Reports): the user with its configuration, service creation and report download, which
// 022_SEAPICommons/src/API/google calls. Services are SOAP clients (see Types.cs) whose address is
// appSetting "GoogleAdWords.Server" (default https://adwords.google.com); the developer token and
// client customer id travel in the SOAP request header, the OAuth2 access token (appSetting-free:
// AdWordsAppConfig.OAuth2AccessToken) as a Bearer header.
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;

namespace Google.Api.Ads.AdWords.Lib
{
    /// <summary>
    /// In this stub these settings start empty and must be set by the caller. The library instead
    /// fills them from the application's configuration section when the config object is created.
    /// </summary>
    public class AdWordsAppConfig
    {
        public string DeveloperToken { get; set; }
        public string ClientCustomerId { get; set; }
        public string Email { get; set; }
        public string OAuth2ClientId { get; set; }
        public string OAuth2RefreshToken { get; set; }
        public string OAuth2AccessToken { get; set; }

        public string AdWordsApiServer
        {
            get { return ConfigurationManager.AppSettings["GoogleAdWords.Server"] ?? "https://adwords.google.com"; }
        }
    }

    /// <summary>
    /// This stub stores no tokens and never fetches or refreshes one, unlike the library's OAuth2
    /// provider. Requests carry only an OAuth2AccessToken that was already set on the config.
    /// </summary>
    public class OAuthProvider
    {
        private readonly AdWordsAppConfig _config;
        internal OAuthProvider(AdWordsAppConfig config) { _config = config; }
        public string ClientId { get { return _config.OAuth2ClientId; } }
    }

    /// <summary>Names a service: its version, group (cm, mcm) and class.</summary>
    public class ServiceSignature
    {
        public ServiceSignature(string version, string group, Type serviceType)
        {
            Version = version; Group = group; ServiceType = serviceType;
        }
        public string Version { get; private set; }
        public string Group { get; private set; }
        public Type ServiceType { get; private set; }
    }

    public class AdWordsService
    {
        public class v201402
        {
            public static readonly ServiceSignature CampaignService = new ServiceSignature("v201402", "cm", typeof(Google.Api.Ads.AdWords.v201402.CampaignService));
            public static readonly ServiceSignature BudgetService = new ServiceSignature("v201402", "cm", typeof(Google.Api.Ads.AdWords.v201402.BudgetService));
            public static readonly ServiceSignature AdGroupService = new ServiceSignature("v201402", "cm", typeof(Google.Api.Ads.AdWords.v201402.AdGroupService));
            public static readonly ServiceSignature AdGroupAdService = new ServiceSignature("v201402", "cm", typeof(Google.Api.Ads.AdWords.v201402.AdGroupAdService));
            public static readonly ServiceSignature AdGroupCriterionService = new ServiceSignature("v201402", "cm", typeof(Google.Api.Ads.AdWords.v201402.AdGroupCriterionService));
            public static readonly ServiceSignature ManagedCustomerService = new ServiceSignature("v201402", "mcm", typeof(Google.Api.Ads.AdWords.v201402.ManagedCustomerService));
        }
    }

    public class AdWordsUser
    {
        private readonly AdWordsAppConfig _config = new AdWordsAppConfig();

        public AdWordsUser() { OAuthProvider = new OAuthProvider(_config); }

        public AdWordsAppConfig Config { get { return _config; } }

        public OAuthProvider OAuthProvider { get; private set; }

        /// <summary>A SOAP client of the service, pointed at the configured server, with this user's header.</summary>
        public System.Web.Services.Protocols.SoapHttpClientProtocol GetService(ServiceSignature signature)
        {
            System.Web.Services.Protocols.SoapHttpClientProtocol service =
                (System.Web.Services.Protocols.SoapHttpClientProtocol)Activator.CreateInstance(signature.ServiceType);
            service.Url = _config.AdWordsApiServer.TrimEnd('/') + "/api/adwords/" + signature.Group + "/" + signature.Version + "/" + signature.ServiceType.Name;
            Google.Api.Ads.AdWords.v201402.AdWordsClient client = service as Google.Api.Ads.AdWords.v201402.AdWordsClient;
            if (client != null) client.User = this;
            return service;
        }
    }

    /// <summary>A fault of the API; ApiException holds the v201402 ApiException with its errors.</summary>
    public class AdWordsApiException : Exception
    {
        public AdWordsApiException(object apiException, string message, Exception inner) : base(message, inner)
        {
            ApiException = apiException;
        }
        public object ApiException { get; private set; }
    }
}

namespace Google.Api.Ads.AdWords.Util.Reports
{
    using Google.Api.Ads.AdWords.Lib;

    public class ReportDownloadError
    {
        public string ErrorType { get; set; }
        public string FieldPath { get; set; }
        public string Trigger { get; set; }
    }

    public class ReportsException : Exception
    {
        public ReportsException(string message, ReportDownloadError[] errors) : base(message) { Errors = errors; }
        public ReportDownloadError[] Errors { get; private set; }
    }

    /// <summary>Downloads reports over HTTP: an AWQL query (__rdquery) or an XML report definition (__rdxml).</summary>
    public class ReportUtilities
    {
        private readonly AdWordsUser _user;

        public ReportUtilities(AdWordsUser user) { _user = user; ReportVersion = "v201402"; }

        /// <summary>The API version of the report download address.</summary>
        public string ReportVersion { get; set; }

        private string DownloadUrl { get { return _user.Config.AdWordsApiServer.TrimEnd('/') + "/api/adwords/reportdownload/" + ReportVersion; } }

        public void DownloadClientReport(string query, string format, string path)
        {
            Download("__rdquery=" + Uri.EscapeDataString(query) + "&__fmt=" + Uri.EscapeDataString(format), path);
        }

        public void DownloadClientReport<T>(T reportDefinition, string path)
        {
            System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(T), new System.Xml.Serialization.XmlRootAttribute("reportDefinition"));
            StringWriter sw = new StringWriter();
            ser.Serialize(sw, reportDefinition);
            Download("__rdxml=" + Uri.EscapeDataString(sw.ToString()), path);
        }

        private void Download(string postBody, string path)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(DownloadUrl);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            request.Headers.Add("developerToken", _user.Config.DeveloperToken ?? "");
            request.Headers.Add("clientCustomerId", _user.Config.ClientCustomerId ?? "");
            if (!string.IsNullOrEmpty(_user.Config.OAuth2AccessToken))
                request.Headers.Add("Authorization", "Bearer " + _user.Config.OAuth2AccessToken);
            byte[] data = Encoding.UTF8.GetBytes(postBody);
            using (Stream s = request.GetRequestStream()) s.Write(data, 0, data.Length);
            try
            {
                using (WebResponse response = request.GetResponse())
                using (Stream rs = response.GetResponseStream())
                using (FileStream fs = File.Create(path))
                {
                    rs.CopyTo(fs);
                }
            }
            catch (WebException ex)
            {
                string body = null;
                if (ex.Response != null)
                    using (StreamReader sr = new StreamReader(ex.Response.GetResponseStream())) body = sr.ReadToEnd();
                // Here the raw error body, or the WebException message when there is no body, goes
                // whole into ErrorType, and FieldPath and Trigger stay null. The library parses
                // the report error XML into those separate fields.
                throw new ReportsException("Report download failed: " + (body ?? ex.Message),
                    new ReportDownloadError[] { new ReportDownloadError { ErrorType = body ?? ex.Message } });
            }
        }
    }
}
