// Stand-in helper: where the Baidu v3 SOAP proxies send their requests. appSetting
// "BaiduAPIV3.<Service>" of the host's config, else Baidu's own address.
namespace BaiduAPIV3
{
    internal static class Config
    {
        internal static string Url(string service)
        {
            return System.Configuration.ConfigurationManager.AppSettings["BaiduAPIV3." + service]
                ?? "https://api.baidu.com/sem/sms/v3/" + service;
        }
    }
}
