using System.Web.Services;
using System.Web.Services.Protocols;
using CrawlerLibrary.Utility;

namespace CrawlerLibrary.BaiduHomePageCaptureService
{
    /// <summary>
    /// Client of the page-capture SOAP service that SeleniumCrawler.Crawl calls (its generated
    /// proxy was not in the repository). Address: appSetting "BaiduHomePageCaptureServiceUrl".
    /// </summary>
    [WebServiceBinding(Name = "Application", Namespace = "http://tempuri.org/")]
    public class Application : SoapHttpClientProtocol
    {
        public Application()
        {
            Url = HostSettings.Get("BaiduHomePageCaptureServiceUrl", "http://127.0.0.1:8093/Application");
        }

        [SoapDocumentMethod("http://tempuri.org/get_search_page", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("get_search_pageResponse", Namespace = "http://tempuri.org/")]
        public get_search_pageResponse get_search_page([System.Xml.Serialization.XmlElement(Namespace = "http://tempuri.org/")] get_search_page get_search_page)
        {
            object[] results = Invoke("get_search_page", new object[] { get_search_page });
            return (get_search_pageResponse)results[0];
        }
    }

    public class get_search_page
    {
        public string keyword;
    }

    /// <summary>
    /// get_search_pageResult is base64 of the UTF-8 page.
    /// </summary>
    public class get_search_pageResponse
    {
        public string get_search_pageResult;
    }
}
