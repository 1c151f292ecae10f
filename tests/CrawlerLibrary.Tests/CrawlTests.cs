using System;
using System.Net;
using System.Net.Security;
using System.Text;
using System.Threading;
using CrawlerLibrary.Common;
using CrawlerLibrary.Entity;
using Xunit;

namespace CrawlerLibrary.Tests
{
    public class CrawlTests
    {
        /// <summary>
        /// QihooHost in this assembly's config points the crawler at a page served here.
        /// </summary>
        [Fact]
        public void QihooCrawlFetchesTheResultPageFromTheConfiguredHost()
        {
            string requested = null;
            string ua = null;
            using (HttpListener listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:18090/");
                listener.Start();
                Thread t = new Thread(() =>
                {
                    HttpListenerContext ctx = listener.GetContext();
                    requested = ctx.Request.Url.PathAndQuery;
                    ua = ctx.Request.UserAgent;
                    byte[] body = Encoding.UTF8.GetBytes(ParseTests.Page("qihoo.html"));
                    ctx.Response.ContentType = "text/html; charset=utf-8";
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.Close();
                });
                t.Start();
                var crawler = CrawlerFactory.CreateCralwer(SE_TYPE.QIHOO);
                string html = crawler.Crawl(new Keyword { KwName = "flower", SeType = SE_TYPE.QIHOO }, 2);
                t.Join(5000);
                Assert.Equal("/qihoo/s?q=flower&pn=10", requested);
                Assert.False(string.IsNullOrEmpty(ua));
                Assert.Equal(4, crawler.Parse(html).RankInfoSet.Count);
            }
        }

        /// <summary>
        /// BaiduCloudHost points at a port where nothing listens; the request fails either way.
        /// </summary>
        [Fact]
        public void BaiduCloudCrawlLeavesNoCertificateAcceptedThatHasErrors()
        {
            var crawler = CrawlerFactory.CreateCralwer(SE_TYPE.BAIDUCLOUD);
            Assert.ThrowsAny<Exception>(() => crawler.Crawl(new Keyword { KwName = "flower" }));
            RemoteCertificateValidationCallback check = ServicePointManager.ServerCertificateValidationCallback;
            Assert.True(check == null || !check(null, null, null, SslPolicyErrors.RemoteCertificateChainErrors));
        }
    }
}
