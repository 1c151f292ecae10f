/*
 * Extends the WinForms WebBrowser so that two events of the underlying browser control, navigation
 * errors and before-navigate, reach .NET handlers. CreateSink attaches a private helper object to
 * the ActiveX instance as a listener for the DWebBrowserEvents2 dispatch interface, and DetachSink
 * disconnects it. The helper converts each COM call's VARIANT arguments to strings and ints,
 * builds an event-args object and calls the matching protected On method, which raises the public
 * event. A handler's Cancel value is copied back into the COM cancel flag, so a handler can stop
 * the navigation.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;
namespace BaiduServerCrawler
{
    public class AGWebBrowserEx:WebBrowser
    {
        /// <summary>
        /// Connection to the control's event source. It is non-null only between CreateSink and
        /// DetachSink, and DetachSink checks it before disconnecting.
        /// </summary>
        System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        /// <summary>
        /// Held in a field so the sink object that the control calls back into stays referenced
        /// while it is connected.
        /// </summary>
        AGWebBrowserExEventHelper helper;

        /// <summary>
        /// InterfaceIsIDispatch means the control delivers events through IDispatch Invoke, matched
        /// to methods by the DispId values below. The Guid names the event interface that
        /// ConnectionPointCookie subscribes to.
        /// </summary>
        [ComImport, TypeLibType(TypeLibTypeFlags.FHidden), Guid("34A715A0-6587-11D0-924A-0020AFC7AC4D"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
        public interface DWebBrowserEvents2
        {
            [DispId(271)]
            void NavigateError([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp, [In] ref object URL, [In] ref object frame, [In] ref object statusCode, [In, Out] ref bool cancel);
            [DispId(250)]
            void BeforeNavigate2([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp, [In] ref object URL, [In] ref object flags, [In] ref object targetFrameName, [In] ref object postData, [In] ref object headers, [In, Out] ref bool cancel);
        }
        /// <summary>
        /// StandardOleMarshalObject gives the sink standard OLE marshaling. Calls from the browser
        /// control are therefore marshaled to the thread that created the helper instead of being
        /// handled free-threaded.
        /// </summary>
        private class AGWebBrowserExEventHelper : System.Runtime.InteropServices.StandardOleMarshalObject, DWebBrowserEvents2
        {
            AGWebBrowserEx parent;
            public AGWebBrowserExEventHelper(AGWebBrowserEx parent)
            {
                this.parent = parent;
            }

            public void NavigateError(object pDisp, ref object url, ref object frame, ref object statusCode, ref bool cancel)
            {

                // The casts assume the VARIANTs hold a string url, a string frame and an int
                // statusCode, and throw otherwise. cancel is copied into the args, and a handler's
                // Cancel is written back to it.
                WebBrowserNavigateErrorEventArgs e = new WebBrowserNavigateErrorEventArgs((string)url, (string)frame, (int)statusCode, cancel);
                parent.OnNavigateError(e);
                cancel = e.Cancel;
            }
            /// <summary>
            /// Unlike NavigateError, this raises the event but leaves cancel as it came in,
            /// whatever a handler sets.
            /// </summary>
            public void NavigateError2(object pDisp, ref object url, ref object frame, ref object statusCode, ref bool cancel)
            {

                parent.OnNavigateError(new WebBrowserNavigateErrorEventArgs((string)url, (string)frame, (int)statusCode, cancel));
            }
            /// <summary>
            /// The COM cancel flag is overwritten by OnBeforeNavigate's out value, which is false
            /// unless a handler sets Cancel.
            /// </summary>
            public void BeforeNavigate2(object pDisp, ref object URL, ref object flags, ref object targetFrameName, ref object postData, ref object headers, ref bool cancel)
            {
                parent.OnBeforeNavigate((string)URL, (string)targetFrameName, out cancel);
            }
            /// <summary>
            /// Converts its arguments the same way as BeforeNavigate2, but raises Click through
            /// OnClickEx.
            /// </summary>
            public void OnClickEx(object pDisp,ref object URL, ref object flags, ref object targetFrameName, ref object postData, ref object headers, ref bool cancel)
            {
                parent.OnClickEx((string)URL, (string)targetFrameName, out cancel);
            }
        }
        /// <summary>
        /// Runs the base sink setup first, then connects helper as an additional listener for
        /// DWebBrowserEvents2 on the same ActiveX instance.
        /// </summary>
        protected override void CreateSink()
        {
            base.CreateSink();
            helper = new AGWebBrowserExEventHelper(this);
            cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ActiveXInstance, helper, typeof(DWebBrowserEvents2));
        }

        /// <summary>
        /// Disconnects the extra listener before the base class tears down its own sink. Clearing
        /// cookie makes a repeated call skip the disconnect.
        /// </summary>
        protected override void DetachSink()
        {
            if (null != cookie)
            {
                cookie.Disconnect();
                cookie = null;
            }
            base.DetachSink();
        }

        public delegate void WebBrowserNavigateErrorEventHandler(object sender, WebBrowserNavigateErrorEventArgs e);
        public event WebBrowserNavigateErrorEventHandler NavigateError;

        public delegate void WebBrowserExtendedNavigatingEventHandler(object sender, WebBrowserExtendedNavigatingEventArgs e);

        public event WebBrowserExtendedNavigatingEventHandler BeforeNavigate;

        public delegate void WebBrowserExtendedOnClickEventHandler(object sender, WebBrowserExtendedOnClickEventArgs e);

        public event WebBrowserExtendedOnClickEventHandler Click;


        /// <summary>
        /// Unlike the two extended args classes, every property here is settable, and Cancel starts
        /// from the value the control passed in.
        /// </summary>
        public class WebBrowserNavigateErrorEventArgs : EventArgs
        {
            private string urlValue;
            private string frameValue;
            private int statusCodeValue;
            private bool cancelValue;

            public WebBrowserNavigateErrorEventArgs(string url, string frame, int statusCode, bool cancel)
            {
                urlValue = url;
                frameValue = frame;
                statusCodeValue = statusCode;
                cancelValue = cancel;
            }

            public string Url { get { return urlValue; } set { urlValue = value; } }
            public string Frame { get { return frameValue; } set { frameValue = value; } }
            public int StatusCode { get { return statusCodeValue; } set { statusCodeValue = value; } }
            public bool Cancel { get { return cancelValue; } set { cancelValue = value; } }
        }

        /// <summary>
        /// Virtual so a subclass can intercept errors. With no subscribers the args stay unchanged,
        /// so NavigateError writes back the incoming cancel value.
        /// </summary>
        protected virtual void OnNavigateError(WebBrowserNavigateErrorEventArgs e)
        {
            if (null != NavigateError)
                NavigateError(this, e);
        }

        protected void OnBeforeNavigate(string url, string frame, out bool cancel)
        {

            WebBrowserExtendedNavigatingEventHandler handler = this.BeforeNavigate;
            WebBrowserExtendedNavigatingEventArgs e = new WebBrowserExtendedNavigatingEventArgs(url, frame);
            // The URL is checked only when a handler is attached. If it contains "fromLogin=1",
            // the parent control is hidden before the handler runs. With no handler, cancel comes
            // out false.
            if (!(null == handler))
            {
                if (url.Contains("fromLogin=1"))
                {
                    this.Parent.Visible = false;
                }
                handler(this, e);
            }
            cancel = e.Cancel;
        }

        /// <summary>
        /// Before raising Click, shows the URL in a modal message box, so the handler runs only
        /// after that box is closed.
        /// </summary>
        protected void OnClickEx(string url, string frame, out bool cancel)
        {
            WebBrowserExtendedOnClickEventHandler handler = this.Click;
            WebBrowserExtendedOnClickEventArgs e = new WebBrowserExtendedOnClickEventArgs(url, frame);
            if (!(null == handler))
            {
                MessageBox.Show("OnClick:" + url);
                handler(this, e);
            }
            cancel = e.Cancel;
        }

        /// <summary>
        /// Cancel comes from CancelEventArgs and starts false. Url and Frame are fixed at
        /// construction.
        /// </summary>
        public class WebBrowserExtendedNavigatingEventArgs : CancelEventArgs
        {
            private string _Url;
            private string _Frame;
            public string Url
            {
                get { return _Url; }
            }
            public string Frame
            {
                get { return _Frame;}
            }
            public WebBrowserExtendedNavigatingEventArgs(string url, string frame)
            {
                _Url = url;
                _Frame = frame;
            }
        }
        public class WebBrowserExtendedOnClickEventArgs : CancelEventArgs
        {
            private string _Url;
            private string _Frame;
            public string Url
            {
                get { return _Url; }
            }
            public string Frame
            {
                get { return _Frame; }
            }
            public WebBrowserExtendedOnClickEventArgs(string url, string frame)
            {
                _Url = url;
                _Frame = frame;
            }
        }
        /// <summary>
        /// Suspends and resumes layout with no controls added in between, so it changes nothing.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
    }
}
