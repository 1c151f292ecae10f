using System.Net;

namespace NorraTor
{
    /// <summary>
    /// The client's web proxy (MainForm sets it at start): the system's proxy settings with the
    /// signed-in user's credentials, for every web request of the process.
    /// </summary>
    public static class ProxySetting
    {
        public static void SetProxy()
        {
            IWebProxy proxy = WebRequest.GetSystemWebProxy();
            proxy.Credentials = CredentialCache.DefaultCredentials;
            WebRequest.DefaultWebProxy = proxy;
        }
    }
}
