using System.Web.Services;
using System.Web.Services.Protocols;
using CrawlerLibrary.Utility;

namespace CrawlerLibrary.AgPreviewService
{
    /// <summary>
    /// Client of the ad-preview SOAP service that BaiduPreviewCrawler.Crawl calls (its generated
    /// proxy was not in the repository). Address: appSetting "AgPreviewServiceUrl".
    /// </summary>
    [WebServiceBinding(Name = "previewService", Namespace = "http://tempuri.org/")]
    public class previewServiceClient : SoapHttpClientProtocol
    {
        public previewServiceClient()
        {
            Url = HostSettings.Get("AgPreviewServiceUrl", "http://127.0.0.1:8092/previewService");
        }

        [SoapDocumentMethod("http://tempuri.org/getPreview", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", ParameterStyle = SoapParameterStyle.Wrapped)]
        public resHeader getPreview(authHeader auth, string[] keywords, int device, int region, int page, int display, int flag)
        {
            object[] results = Invoke("getPreview", new object[] { auth, keywords, device, region, page, display, flag });
            return (resHeader)results[0];
        }
    }

    public class authHeader
    {
        public string username;
        public string password;
    }

    public class resHeader
    {
        public previewInfo[] previewInfo;
    }

    /// <summary>
    /// One keyword's preview: data is base64 of the gzip-compressed UTF-8 page.
    /// </summary>
    public class previewInfo
    {
        public string keyword;
        public string data;
    }
}
