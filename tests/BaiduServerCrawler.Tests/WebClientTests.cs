using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using BaiduServerCrawler;
using Xunit;

namespace BaiduServerCrawler.Tests
{
    /// <summary>
    /// Drives WebClient against a login page served on 127.0.0.1 (the address in this assembly's
    /// config). Under Mono the browser control loads no page, so the back office never becomes
    /// ready: WebClient reports "not ready" and fetches nothing. With Internet Explorer (Windows)
    /// the login page loads and IsReady saves its captcha, which is still "not ready".
    /// </summary>
    public class WebClientTests : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private int requests;

        public WebClientTests()
        {
            // Mono's settings provider reads the host program's config (here the test host's), not
            // this assembly's, so the values of app.config are put in place here.
            var settings = (System.Configuration.ApplicationSettingsBase)typeof(WebClient).Assembly
                .GetType("BaiduServerCrawler.Properties.Settings").GetProperty("Default").GetValue(null);
            settings["LoginUrl"] = "http://127.0.0.1:18092/login.html";
            settings["PreviewUrl"] = "http://127.0.0.1:18092/preview.html";
            settings["PageTimeout"] = 2;
            listener.Prefixes.Add("http://127.0.0.1:18092/");
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    try
                    {
                        HttpListenerContext ctx = listener.GetContext();
                        Interlocked.Increment(ref requests);
                        byte[] body = Encoding.UTF8.GetBytes(ctx.Request.Url.AbsolutePath.EndsWith(".png") ? "png" :
                            "<html><body><img id='verifyImg' src='/code.png'><input id='userName'><input id='password'><input id='verifyCode'><button id='loginBtn'>登录</button></body></html>");
                        ctx.Response.OutputStream.Write(body, 0, body.Length);
                        ctx.Response.Close();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        [Fact]
        public void BackOfficeIsNotReadyBeforeSignIn()
        {
            WebClient client = WebClient.GetInstance();
            Assert.False(client.IsReady(Path.GetTempFileName()));
            Assert.False(client.isServerLogined());
            Assert.False(client.isReadyForCrawler());
        }

        [Fact]
        public void GetResultGivesNothingWhileTheBackOfficeIsNotReady()
        {
            Assert.Equal("", WebClient.GetInstance().GetResult("鲜花"));
        }

        [Fact]
        public void NewKeywordInfoHoldsItsKeywordInState1()
        {
            KeywordInfo ki = new KeywordInfo("鲜花");
            Assert.Equal("鲜花", ki.Content);
            Assert.Equal(1, ki.State);
            Assert.Equal("", new KeywordInfo().Content);
        }
    }
}
