using System;
using System.Configuration;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;
using NorraTor.Function;

namespace NorraTor
{
    /// <summary>
    /// Starts NorraTor.exe as WordGroup's Main starts its program: log4net and CLLog, the TLS check,
    /// visual styles, the exception handlers, the splash screen on its own thread, the product
    /// name, then MainForm, whose Load shows the sign-in window.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        static void Main()
        {
            log4net.Config.XmlConfigurator.Configure();
            CLLog.InitLog();
            KeepClientConfiguration();
            // Accepts a server certificate only when the TLS check reports no policy errors.
            ServicePointManager.ServerCertificateValidationCallback = CheckValidationResult;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.ThreadException += Application_ThreadException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            Thread splashThread = new Thread(new ParameterizedThreadStart(NorraTor.Login.SplashScreen.ShowSplashScreen));
            splashThread.IsBackground = true;
            splashThread.Start(new string[] { "AG广告系统(旗舰版)", "正在启动" });
            NorraTor.Login.SplashScreen.WaitUntilShown(10000);

            // AGAPICache.InitMediaList gives the full media list only to "NORRATOR" and
            // "NORRATORENTERPRISE".
            NorraTor.Common.Const.REGNAME = "NorraTor";

            Application.Run(new MainForm());
        }

        // Mono: the first SOAP call starts System.Web, which swaps ConfigurationManager over to
        // web.config only, and NorraTor.exe.config's appSettings would read empty from then on.
        // System.Web is started here and ConfigurationManager keeps the program's config.
        private static void KeepClientConfiguration()
        {
            FieldInfo field = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);
            object client = field == null ? null : field.GetValue(null);
            System.Web.HttpUtility.UrlEncode(" ");
            if (client != null) field.SetValue(null, client);
        }

        private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None;
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception exception = e.ExceptionObject as Exception;
            if (exception != null)
            {
                CLLog.Error(exception.Message, exception);
            }
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            CLLog.Error(e.Exception.Message, e.Exception);
        }
    }
}
