namespace CustomerReportWebServiceV4.AddTaskService
{
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.7.3056.0")]
    public delegate void AddBaiDuBizAppCompletedEventHandler(object sender, AddBaiDuBizAppCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.7.3056.0")]
    public delegate void AddBizAppCompletedEventHandler(object sender, AddBizAppCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.7.3056.0")]
    public delegate void AddBizAppDailyAssistantCompletedEventHandler(object sender, AddBizAppDailyAssistantCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.7.3056.0")]
    public delegate void AddNewAccidCompletedEventHandler(object sender, AddNewAccidCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.7.3056.0")]
    public delegate void AddNewAccidKuduCompletedEventHandler(object sender, AddNewAccidKuduCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.7.3056.0")]
    public delegate void AddNewCidCompletedEventHandler(object sender, AddNewCidCompletedEventArgs e);
}

// Client proxy of the maker's AddTask service (SOAP, http://tempuri.org/): queues the crawl/report
// tasks of a new customer or account. As a web reference generates it, with the methods that
// AccountManager calls and the event-argument types named above. Address: appSetting AddTaskServiceAddr.
namespace CustomerReportWebServiceV4.AddTaskService
{
    using System.Web.Services;
    using System.Web.Services.Protocols;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name = "AddTaskSoap", Namespace = "http://tempuri.org/")]
    public partial class AddTask : SoapHttpClientProtocol
    {
        public AddTask(string url)
        {
            this.Url = url;
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/AddNewCid", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int AddNewCid(int cid)
        {
            object[] results = this.Invoke("AddNewCid", new object[] { cid });
            return (int)results[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/AddNewAccid", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int AddNewAccid(int cid, int accid, int mediaid, int channelid)
        {
            object[] results = this.Invoke("AddNewAccid", new object[] { cid, accid, mediaid, channelid });
            return (int)results[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/AddBizApp", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int AddBizApp(int cid, int accid)
        {
            object[] results = this.Invoke("AddBizApp", new object[] { cid, accid });
            return (int)results[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/AddBaiDuBizApp", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int AddBaiDuBizApp(int cid, int accid)
        {
            object[] results = this.Invoke("AddBaiDuBizApp", new object[] { cid, accid });
            return (int)results[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/AddBizAppDailyAssistant", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int AddBizAppDailyAssistant(int cid, int accid)
        {
            object[] results = this.Invoke("AddBizAppDailyAssistant", new object[] { cid, accid });
            return (int)results[0];
        }
    }

    public partial class AddNewCidCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal AddNewCidCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public int Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (int)this.results[0];
            }
        }
    }

    public partial class AddNewAccidCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal AddNewAccidCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public int Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (int)this.results[0];
            }
        }
    }

    public partial class AddNewAccidKuduCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal AddNewAccidKuduCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public int Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (int)this.results[0];
            }
        }
    }

    public partial class AddBizAppCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal AddBizAppCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public int Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (int)this.results[0];
            }
        }
    }

    public partial class AddBaiDuBizAppCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal AddBaiDuBizAppCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public int Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (int)this.results[0];
            }
        }
    }

    public partial class AddBizAppDailyAssistantCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal AddBizAppDailyAssistantCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public int Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (int)this.results[0];
            }
        }
    }
}
