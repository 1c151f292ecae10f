// Data types and completed-event args of the RemoteCrawlTaskService SOAP proxy (generated code that
// was not in the repository), with the members RemoteCrawlService and the proxy use.
namespace GarraVia.RemoteCrawlTaskService {
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [XmlType(Namespace="http://talvazo.cn/")]
    public partial class KeywordRequest {
        /// <summary>
        /// Request fields are the keyword, the page, the engine, the agent and an int flag for
        /// saving locally; XmlType puts these types in the service's XML namespace when serialized.
        /// </summary>
        public string KwName { get; set; }
        public int PageNo { get; set; }
        public SE_TYPE SeType { get; set; }
        /// <summary>
        /// Agent is an object here, serialized as a nested element, while the V2 request sends an
        /// int.
        /// </summary>
        public Agent Agent { get; set; }
        public int IsSaveLocal { get; set; }
    }

    [Serializable]
    [XmlType(Namespace="http://talvazo.cn/")]
    public partial class KeywordResult {
        public string Id { get; set; }
        /// <summary>The page's ranks as the RankInfoSet XML that ParseXmlToPageRecord reads.</summary>
        public string Result { get; set; }
    }

    public partial class GetCrawlResultCompletedEventArgs : AsyncCompletedEventArgs {
        /// <summary>
        /// Holds the return values of the finished call; the method's single return value is at
        /// index 0.
        /// </summary>
        private object[] results;

        /// <summary>
        /// This constructor is internal, so only code in this assembly (the proxy) builds these
        /// args when an async call ends, passing the error, cancel flag and user state to the base.
        /// </summary>
        internal GetCrawlResultCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public string Result {
            get {
                // Throws if the call failed (the Error wrapped in a TargetInvocationException) or
                // was cancelled, so handlers check Error and Cancelled first.
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    public partial class GetCrawlResultIdCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal GetCrawlResultIdCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Applies the same check, then casts index 0 to a string array.
                return ((string[])(this.results[0]));
            }
        }
    }

    public partial class GetCrawlResultByIdsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal GetCrawlResultByIdsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public KeywordResult[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Applies the same check, then casts index 0 to KeywordResult[].
                return ((KeywordResult[])(this.results[0]));
            }
        }
    }
}
