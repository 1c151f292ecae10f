// Async completion types of the generated SOAP proxy (wsdl.exe style); nothing in the suite calls the async API.
namespace NMSAPIV2.AdService {

    /// <summary>
    /// A handler of this shape receives the end of an asynchronous addAd call; sender is the object
    /// that raised the event and e carries the outcome.
    /// </summary>
    public delegate void addAdCompletedEventHandler(object sender, addAdCompletedEventArgs e);

    public partial class addAdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Raw response parts of the finished call, kept exactly as passed in, also when the call
        /// failed or was cancelled.
        /// </summary>
        private object[] results;
        /// <summary>
        /// Internal, so only code in this assembly can build one; exception, cancelled and
        /// userState go to AsyncCompletedEventArgs, whose RaiseExceptionIfNecessary throws when the
        /// call failed or was cancelled.
        /// </summary>
        internal addAdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Completion signature for copyAd; the args class below has the same layout as the addAd one.
    /// </summary>
    public delegate void copyAdCompletedEventHandler(object sender, copyAdCompletedEventArgs e);

    public partial class copyAdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal copyAdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Completion signature for deleteAd, paired with the args class that follows.
    /// </summary>
    public delegate void deleteAdCompletedEventHandler(object sender, deleteAdCompletedEventArgs e);

    public partial class deleteAdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal deleteAdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Completion signature for getAdByAdId; as in every args class here, results is private and
    /// set only by the constructor.
    /// </summary>
    public delegate void getAdByAdIdCompletedEventHandler(object sender, getAdByAdIdCompletedEventArgs e);

    public partial class getAdByAdIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getAdByAdIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Completion signature for getAdByGroupId, following the same pattern as above.
    /// </summary>
    public delegate void getAdByGroupIdCompletedEventHandler(object sender, getAdByGroupIdCompletedEventArgs e);

    public partial class getAdByGroupIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getAdByGroupIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Completion signature for getAdIdByGroupId, a separate operation from getAdByGroupId with its
    /// own args type.
    /// </summary>
    public delegate void getAdIdByGroupIdCompletedEventHandler(object sender, getAdIdByGroupIdCompletedEventArgs e);

    public partial class getAdIdByGroupIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getAdIdByGroupIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Completion signature for replaceAd; sender and args play the same roles as for addAd.
    /// </summary>
    public delegate void replaceAdCompletedEventHandler(object sender, replaceAdCompletedEventArgs e);

    public partial class replaceAdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal replaceAdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Completion signature for setAdStatus, with the same roles as for addAd.
    /// </summary>
    public delegate void setAdStatusCompletedEventHandler(object sender, setAdStatusCompletedEventArgs e);

    public partial class setAdStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal setAdStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Completion signature for updateAd, the last delegate and args pair in this namespace.
    /// </summary>
    public delegate void updateAdCompletedEventHandler(object sender, updateAdCompletedEventArgs e);

    public partial class updateAdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal updateAdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

}
