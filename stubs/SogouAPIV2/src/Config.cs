// Stand-in helper: where the Sogou v2 SOAP proxies send their requests. appSetting
// "SogouAPIV2.<Service>" of the host's config, else Baidu's own address.
namespace SogouAPIV2
{
    internal static class Config
    {
        internal static string Url(string service)
        {
            return System.Configuration.ConfigurationManager.AppSettings["SogouAPIV2." + service]
                ?? "https://api.agent.sogou.com/sem/sms/v1/" + service;
        }
    }
}
