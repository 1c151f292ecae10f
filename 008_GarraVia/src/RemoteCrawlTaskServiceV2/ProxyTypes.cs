// Data types and completed-event args of the RemoteCrawlTaskServiceV2 SOAP proxy (generated code that
// was not in the repository), with the members RemoteCrawlServiceV2 and the proxy use.
namespace GarraVia.RemoteCrawlTaskServiceV2 {
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [XmlType(Namespace="http://tempuri.org/")]
    public partial class KeywordRequest {
        /// <summary>
        /// One crawl request holds the keyword, the page number, the engine, an int agent and an
        /// int save-locally flag. The XmlType namespace is the one written for these types when
        /// they are serialized.
        /// </summary>
        public string KwName { get; set; }
        public int PageNo { get; set; }
        public SE_TYPE SeType { get; set; }
        /// <summary>
        /// Agent is a plain int here, whereas the other service's request carries an Agent object.
        /// </summary>
        public int Agent { get; set; }
        public int IsSaveLocal { get; set; }
    }

    [Serializable]
    [XmlType(Namespace="http://tempuri.org/")]
    public partial class KeywordResult {
        /// <summary>
        /// Pairs a stored result's key with its rank XML; both are strings and stay null when the
        /// service sends no value for them.
        /// </summary>
        public string Id { get; set; }
        /// <summary>The page's ranks as the RankInfoSet XML that ParseXmlToPageRecord reads.</summary>
        public string Result { get; set; }
    }

    [Serializable]
    [XmlType(Namespace="http://tempuri.org/")]
    public partial class Region {
        /// <summary>
        /// One region as the service lists it, with a numeric id and a display name;
        /// GetAllRegionInfoCompletedEventArgs returns these as an array.
        /// </summary>
        public int RegionId { get; set; }
        public string RegionName { get; set; }
    }

    public partial class GetCrawlResultCompletedEventArgs : AsyncCompletedEventArgs {
        /// <summary>
        /// Holds the completed call's return values; a SOAP method with one return value puts it at
        /// index 0.
        /// </summary>
        private object[] results;

        /// <summary>
        /// The proxy builds these args when an async call ends; the error, cancel flag and user
        /// state go to AsyncCompletedEventArgs.
        /// </summary>
        internal GetCrawlResultCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public string Result {
            get {
                // Throws if the call failed (Error wrapped in a TargetInvocationException) or was
                // cancelled (InvalidOperationException), so handlers check Error and Cancelled
                // before reading Result.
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
                // Applies the same check, then casts index 0 to a string array; a null result
                // stays null.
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

    public partial class GetAllRegionInfoCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal GetAllRegionInfoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public Region[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Applies the same check, then casts index 0 to Region[].
                return ((Region[])(this.results[0]));
            }
        }
    }
}
