using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using log4net;
using BaiduServerCrawler.Properties;

namespace BaiduServerCrawler
{
    /// <summary>
    /// The form that hosts the browser for WebClient: it signs in to the ad back office (user name,
    /// password and captcha) and then fetches the ad preview of one keyword at a time.
    /// step: -1 no page, 0 login page with captcha, 1 page loading or unknown, 5 preview page ready.
    /// Element ids read on the pages: login page "verifyImg", "userName", "password", "verifyCode",
    /// "loginBtn"; preview page "keyword", "previewBtn", "previewResult", "area" (a select) and the
    /// device radio buttons WebClient names.
    /// </summary>
    public class WebForm : Form
    {
        private static readonly ILog log = LogManager.GetLogger("fileLog");

        private const string VerifyImgId = "verifyImg";
        private const string UserNameId = "userName";
        private const string PassWordId = "password";
        private const string VerifyCodeId = "verifyCode";
        private const string LoginBtnId = "loginBtn";
        private const string KeywordId = "keyword";
        private const string PreviewBtnId = "previewBtn";
        private const string ResultId = "previewResult";
        private const string AreaId = "area";

        private AGWebBrowserEx browser;
        private WebClient webClient;

        public bool IsNeedClose;
        public int step = -1;
        public bool IsReadyForCrawl;
        public bool IsLogined;
        public String UserName;
        public String PassWord;

        public WebForm()
        {
            browser = new AGWebBrowserEx();
            browser.Dock = DockStyle.Fill;
            browser.ScriptErrorsSuppressed = true;
            Controls.Add(browser);
            Text = "WebForm";
            Width = 1024;
            Height = 768;
            FormClosing += WebForm_FormClosing;
            CreateControl();
            Navigate(Settings.Default.LoginUrl);
        }

        public void SetWebClient(WebClient wc)
        {
            webClient = wc;
        }

        /// <summary>
        /// Closing by the user only hides the form; WebClient.CloseWebClient sets IsNeedClose first.
        /// </summary>
        private void WebForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!IsNeedClose)
            {
                e.Cancel = true;
                Hide();
            }
        }

        private T OnUi<T>(Func<T> f)
        {
            if (InvokeRequired)
            {
                return (T)Invoke(f);
            }
            return f();
        }

        private HtmlElement Element(string id)
        {
            HtmlDocument doc = browser.Document;
            return doc == null ? null : doc.GetElementById(id);
        }

        /// <summary>
        /// Navigates and pumps messages until the page is complete or the timeout passes.
        /// </summary>
        private bool Navigate(string url)
        {
            browser.Navigate(url);
            return WaitComplete();
        }

        private bool WaitComplete()
        {
            DateTime end = DateTime.Now.AddSeconds(Settings.Default.PageTimeout);
            Application.DoEvents();
            while (browser.ReadyState != WebBrowserReadyState.Complete || browser.IsBusy)
            {
                if (DateTime.Now > end)
                {
                    log.Error("page load timed out: " + browser.Url);
                    return false;
                }
                Thread.Sleep(10);
                Application.DoEvents();
            }
            return true;
        }

        public void step_judge()
        {
            OnUi(() =>
            {
                if (browser.Document == null || browser.Document.Body == null)
                {
                    step = -1;
                }
                else if (Element(KeywordId) != null)
                {
                    step = 5;
                    IsLogined = true;
                }
                else if (Element(VerifyImgId) != null)
                {
                    step = 0;
                    IsLogined = false;
                }
                else
                {
                    step = 1;
                }
                IsReadyForCrawl = step == 5;
                return step;
            });
        }

        /// <summary>
        /// Brings the browser to the preview page: once signed in it opens the preview page again;
        /// on the login page it signs in with the stored user name and password when the page asks
        /// for no captcha. True when the preview page is ready.
        /// </summary>
        public bool step_adjust()
        {
            return OnUi(() =>
            {
                step_judge();
                if (step == 5)
                {
                    return true;
                }
                if (IsLogined || step == -1 || step == 1)
                {
                    Navigate(IsLogined ? Settings.Default.PreviewUrl : Settings.Default.LoginUrl);
                    step_judge();
                }
                if (step == 0 && Element(VerifyCodeId) == null && !string.IsNullOrEmpty(UserName))
                {
                    Login("", UserName, PassWord);
                }
                return step == 5;
            });
        }

        /// <summary>
        /// Saves the captcha image of the login page to path, fetched with the page's cookies.
        /// </summary>
        public void SaveVerifyImg(String path)
        {
            string src = OnUi(() =>
            {
                HtmlElement img = Element(VerifyImgId);
                return img == null ? null : new Uri(browser.Url, img.GetAttribute("src")).AbsoluteUri;
            });
            if (src == null)
            {
                return;
            }
            string cookie = OnUi(() => browser.Document.Cookie);
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(src);
            if (!string.IsNullOrEmpty(cookie))
            {
                req.Headers[HttpRequestHeader.Cookie] = cookie;
            }
            using (WebResponse resp = req.GetResponse())
            using (Stream s = resp.GetResponseStream())
            using (FileStream fs = File.Create(path))
            {
                s.CopyTo(fs);
            }
        }

        /// <summary>
        /// Asks the page for a new captcha (a click on the image) and saves it to path.
        /// </summary>
        public void ChangeImg(String path)
        {
            OnUi(() =>
            {
                HtmlElement img = Element(VerifyImgId);
                if (img != null)
                {
                    img.InvokeMember("click");
                    WaitComplete();
                }
                return 0;
            });
            SaveVerifyImg(path);
        }

        public void Login(String verifyCode, String userName, String passwd)
        {
            OnUi(() =>
            {
                SetUserNameAndPasswd(userName, passwd);
                SetValue(UserNameId, userName);
                SetValue(PassWordId, passwd);
                SetValue(VerifyCodeId, verifyCode);
                HtmlElement btn = Element(LoginBtnId);
                if (btn != null)
                {
                    btn.InvokeMember("click");
                    WaitComplete();
                }
                step_judge();
                return 0;
            });
        }

        private void SetValue(string id, string value)
        {
            HtmlElement e = Element(id);
            if (e != null)
            {
                e.SetAttribute("value", value ?? "");
            }
        }

        public void SetUserNameAndPasswd(String userName, String passwd)
        {
            UserName = userName;
            PassWord = passwd;
        }

        /// <summary>
        /// Types the keyword into the preview page, asks for its preview and returns the markup of
        /// the result area. False (and "") when the page is not ready or nothing came back in time.
        /// </summary>
        public bool GrabWord(String kwd, ref String rst)
        {
            string html = OnUi(() =>
            {
                if (!step_adjust())
                {
                    return "";
                }
                HtmlElement result = Element(ResultId);
                if (result != null)
                {
                    result.InnerHtml = "";
                }
                SetValue(KeywordId, kwd);
                HtmlElement btn = Element(PreviewBtnId);
                if (btn == null)
                {
                    return "";
                }
                btn.InvokeMember("click");
                WaitComplete();
                DateTime end = DateTime.Now.AddSeconds(Settings.Default.PageTimeout);
                while (DateTime.Now < end)
                {
                    result = Element(ResultId);
                    if (result != null && !string.IsNullOrEmpty(result.InnerHtml))
                    {
                        return browser.Document.Body.Parent.OuterHtml;
                    }
                    Thread.Sleep(10);
                    Application.DoEvents();
                }
                return "";
            });
            rst = html;
            return !string.IsNullOrEmpty(html);
        }

        public bool[] GrabWords(List<String> kList, ref List<String> results)
        {
            bool[] ok = new bool[kList.Count];
            results = new List<string>();
            for (int i = 0; i < kList.Count; i++)
            {
                String rst = "";
                ok[i] = GrabWord(kList[i], ref rst);
                results.Add(rst);
            }
            return ok;
        }

        public void ClickWebBtn(String id)
        {
            OnUi(() =>
            {
                HtmlElement btn = Element(id);
                if (btn != null)
                {
                    btn.InvokeMember("click");
                }
                return 0;
            });
        }

        /// <summary>
        /// Picks option opt of the region list (0 = current region) and lets the page know.
        /// </summary>
        public void SelectArea(int opt)
        {
            OnUi(() =>
            {
                HtmlElement area = Element(AreaId);
                if (area != null)
                {
                    area.SetAttribute("selectedIndex", opt.ToString());
                    area.InvokeMember("onchange");
                }
                return 0;
            });
        }
    }
}
