// Async completion types of the generated SOAP proxy (wsdl.exe style); nothing in the suite calls the async API.
namespace NMSAPIV2.CampaignService {

    /// <summary>
    /// Handler shape for the end of an asynchronous addCampaign call; sender raised the event and e
    /// carries the outcome.
    /// </summary>
    public delegate void addCampaignCompletedEventHandler(object sender, addCampaignCompletedEventArgs e);

    /// <summary>
    /// Completion signature for getCampaign, paired with the args class below.
    /// </summary>
    public delegate void getCampaignCompletedEventHandler(object sender, getCampaignCompletedEventArgs e);

    public partial class getCampaignCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Response parts of the finished call, stored as given even when the base class records an
        /// error or a cancellation.
        /// </summary>
        private object[] results;
        /// <summary>
        /// Internal constructor; the exception, cancellation flag and user state pass through to
        /// AsyncCompletedEventArgs.
        /// </summary>
        internal getCampaignCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Completion signature for getCampaignByCampaignId; its args class follows the getCampaign
    /// layout.
    /// </summary>
    public delegate void getCampaignByCampaignIdCompletedEventHandler(object sender, getCampaignByCampaignIdCompletedEventArgs e);

    public partial class getCampaignByCampaignIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getCampaignByCampaignIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Completion signature for getCampaignId, with the same layout again.
    /// </summary>
    public delegate void getCampaignIdCompletedEventHandler(object sender, getCampaignIdCompletedEventArgs e);

    public partial class getCampaignIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getCampaignIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Completion signature for updateCampaign; results is likewise private and set only in the
    /// constructor.
    /// </summary>
    public delegate void updateCampaignCompletedEventHandler(object sender, updateCampaignCompletedEventArgs e);

    public partial class updateCampaignCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal updateCampaignCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

}
