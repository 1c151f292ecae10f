/*
 * Renders a page in a hidden WebBrowser control and saves a JPEG screenshot of it. createImageFile
 * starts a single-threaded-apartment thread, which the control requires, and blocks on Join until
 * that thread finishes. The thread navigates and pumps messages until the document is complete or
 * a limit is reached. The DocumentCompleted handler then draws the page and saves the image under
 * BasePath\images\, in a folder named from the stored time as yyyyMMdd.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing;
using System.Threading;
using NorraTor.Function;
namespace GarraVia.Common
{
    public class HtmlToImgTool
    {
        /// <summary>
        /// Only its date part is used, to name the image folder.
        /// </summary>
        private DateTime time;

        public DateTime Time
        {
            get { return time; }
            set { time = value; }
        }

        public HtmlToImgTool(DateTime time)
        {
            this.time = time;
        }

        public void createImageFile(string absoluteFileName)
        {
            // Join makes the call synchronous: it returns after the image is saved, or after the
            // attempt has failed and been logged.
            Thread staThread = new Thread(saveHtmlAsImage);
            staThread.SetApartmentState(ApartmentState.STA);
            Logger.Info(string.Format("准备启动生成图片的线程：" + staThread.ManagedThreadId.ToString()));
            staThread.Start(absoluteFileName);
            staThread.Join();
        }

        /// <summary>
        /// 生成截图
        /// </summary>
        /// <param name="obj"></param>
        private void saveHtmlAsImage(object obj)
        {
            string fileName = obj as string;
            WebBrowser webBrowser = new WebBrowser();
            //禁止载入活动时脚本错误
            webBrowser.ScriptErrorsSuppressed = true;
            webBrowser.ScrollBarsEnabled = false;
            webBrowser.Visible = false;
            webBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webBrowserDocumentCompleted);
            try
            {

                webBrowser.Navigate(fileName);
                int count = 0;
                // Polls every 100 ms and calls Application.DoEvents, so the control can keep
                // loading and raise DocumentCompleted on this thread.
                while (webBrowser.ReadyState != WebBrowserReadyState.Complete)
                {
                    Logger.Info("Thread" + Thread.CurrentThread.ManagedThreadId.ToString() + "WebBrowserReadyState : " + webBrowser.ReadyState.ToString());
                    if (webBrowser.ReadyState == WebBrowserReadyState.Interactive)
                    {
                        count++;
                        // After 500 polls in Interactive state, about 50 seconds, the handler is
                        // called directly with null event args and the loop stops. No other ready
                        // state has a limit.
                        if (count == 500)
                        {
                            webBrowserDocumentCompleted(webBrowser, null);
                            break;
                        }
                    }
                    Thread.Sleep(100);
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                string messageDetail = ex.StackTrace;
                Logger.Error(messageDetail, ex);
            }
            finally
            {
                // Disposed once the wait loop ends, so the capture must already have happened
                // inside the loop.
                webBrowser.Dispose();
            }
        }

        /// <summary>
        /// 将页面保存为截图
        /// </summary>
        private void webBrowserDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            Bitmap bitmap = null;
            WebBrowser webBrowser = (WebBrowser)sender;

            try
            {
                // The file name comes from the loaded URL: a page at .../rank_1.html is saved as
                // rank_1.jpg, replacing any image of that name in the same day's folder.
                string filefullname = webBrowser.Url.OriginalString;
                string fileNameNoPost = System.IO.Path.GetFileNameWithoutExtension(filefullname);
                string fileName = fileNameNoPost + ".jpg";
                string path = Settings.GetInstance().BasePath + "\\images";
                if (!System.IO.Directory.Exists(path))
                    System.IO.Directory.CreateDirectory(path);
                if (!System.IO.Directory.Exists(path + "\\" + this.time.ToString("yyyyMMdd")))
                    System.IO.Directory.CreateDirectory(path + "\\" + this.time.ToString("yyyyMMdd"));
                string imagepath = path + "\\" + this.time.ToString("yyyyMMdd") + "\\" + fileName;

                Logger.Info("正在生成截图" + imagepath);
                // The control is sized 950×2100 but drawn into a 950×1100 bitmap, so only the top
                // 1100 pixels are kept. The thumbnail then scales that to 950×1000 before it is
                // saved as JPEG.
                webBrowser.ClientSize = new Size(950, 2100);
                webBrowser.ScrollBarsEnabled = false;
                bitmap = new Bitmap(950, 1100);
                webBrowser.BringToFront();
                webBrowser.DrawToBitmap(bitmap, webBrowser.Bounds);
                bitmap = (Bitmap)bitmap.GetThumbnailImage(950, 1000, null, IntPtr.Zero);
                bitmap.Save(imagepath, ImageFormat.Jpeg);
                Logger.Info("截图" + imagepath + "生成成功！");
            }
            catch (Exception ex)
            {

                Logger.Error("SEMOpewrations.m_WebBrowser_DocumentCompleted:", ex);
            }
            finally
            {
                if (bitmap != null)
                    bitmap.Dispose();
            }
        }
    }
}
