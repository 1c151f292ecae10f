// Async completion types of the generated SOAP proxy (wsdl.exe style); nothing in the suite calls the async API.
namespace NMSAPIV2.GroupConfigService {

    /// <summary>
    /// Handler type for the end of an addExcludeApp call. A subscriber gets the proxy as sender and
    /// an addExcludeAppCompletedEventArgs holding the error, the cancel flag and the user state.
    /// </summary>
    public delegate void addExcludeAppCompletedEventHandler(object sender, addExcludeAppCompletedEventArgs e);

    public partial class addExcludeAppCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Holds the raw reply values exactly as they were passed in. The constructor stores the
        /// array reference itself, so no copy is made, and a null array stays null.
        /// </summary>
        private object[] results;
        /// <summary>
        /// The base constructor runs before the field assignment and records exception, cancelled
        /// and userState as Error, Cancelled and UserState. A null exception with cancelled false
        /// is the AsyncCompletedEventArgs way of saying the call ended without a fault.
        /// </summary>
        internal addExcludeAppCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Any method with the signature (object, addExcludeIpCompletedEventArgs) can be attached. The
    /// sender parameter is typed as object, so a handler must cast it to reach the proxy.
    /// </summary>
    public delegate void addExcludeIpCompletedEventHandler(object sender, addExcludeIpCompletedEventArgs e);

    public partial class addExcludeIpCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Internal, so only code in this assembly can build these args. No argument is checked,
        /// and results, exception and userState may each be null.
        /// </summary>
        internal addExcludeIpCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Completion callback type for addExcludeKeyword. It follows the sender-plus-event-args
    /// pattern of event-based asynchronous calls.
    /// </summary>
    public delegate void addExcludeKeywordCompletedEventHandler(object sender, addExcludeKeywordCompletedEventArgs e);

    public partial class addExcludeKeywordCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Passes the three status values up unchanged, then keeps results. userState comes back to
        /// the handler exactly as the caller supplied it, which lets one handler tell overlapping
        /// calls apart.
        /// </summary>
        internal addExcludeKeywordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Handler shape for the end of addExcludePeople. The args type carries the outcome; the sender
    /// is whatever object raised the event.
    /// </summary>
    public delegate void addExcludePeopleCompletedEventHandler(object sender, addExcludePeopleCompletedEventArgs e);

    public partial class addExcludePeopleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// The inherited RaiseExceptionIfNecessary throws TargetInvocationException wrapping Error
        /// when Error is set, and InvalidOperationException when Cancelled is true. Code reading
        /// the stored results can call it first to avoid using a failed reply.
        /// </summary>
        internal addExcludePeopleCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Delegate for the completion of addExcludeSite. It has the same two-parameter form as every
    /// other handler type declared in this namespace.
    /// </summary>
    public delegate void addExcludeSiteCompletedEventHandler(object sender, addExcludeSiteCompletedEventArgs e);

    public partial class addExcludeSiteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Mirrors each of the other constructors here: status goes to the base class and the
        /// object array is kept as given, with no length or type check.
        /// </summary>
        internal addExcludeSiteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Completion handler type for addInterestInfo. It receives the event args built by the
    /// constructor below.
    /// </summary>
    public delegate void addInterestInfoCompletedEventHandler(object sender, addInterestInfoCompletedEventArgs e);

    public partial class addInterestInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Object array of reply values. Its length and element types are not checked here, so
        /// whoever reads it must know the reply layout.
        /// </summary>
        private object[] results;
        /// <summary>
        /// Status values are fixed at construction, because the base class exposes Error, Cancelled
        /// and UserState as read-only properties.
        /// </summary>
        internal addInterestInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Callback signature for the end of an addKeyword call.
    /// </summary>
    public delegate void addKeywordCompletedEventHandler(object sender, addKeywordCompletedEventArgs e);

    public partial class addKeywordCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// A cancelled call is recorded through the cancelled flag rather than by throwing, so the
        /// handler still runs and must check Cancelled itself.
        /// </summary>
        internal addKeywordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Handler type for addPackInfo completion; it is bound to addPackInfoCompletedEventArgs, not
    /// the generic AsyncCompletedEventArgs.
    /// </summary>
    public delegate void addPackInfoCompletedEventHandler(object sender, addPackInfoCompletedEventArgs e);

    public partial class addPackInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Keeps the result array even when exception is non-null. Error and results are therefore
        /// independent, and a failed call may still carry a results array or null.
        /// </summary>
        internal addPackInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Delegate for the end of addRegion. A handler gets the outcome through the args, not through
    /// a return value.
    /// </summary>
    public delegate void addRegionCompletedEventHandler(object sender, addRegionCompletedEventArgs e);

    public partial class addRegionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// The base constructor takes exception, cancelled, userState in that order. The three
        /// trailing parameters here are forwarded in the same order, so swapping them would
        /// mislabel the outcome.
        /// </summary>
        internal addRegionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Completion handler type for addRtRelation.
    /// </summary>
    public delegate void addRtRelationCompletedEventHandler(object sender, addRtRelationCompletedEventArgs e);

    public partial class addRtRelationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Internal constructor; the args object is produced inside the assembly and handed to
        /// subscribers ready-made.
        /// </summary>
        internal addRtRelationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Handler signature for the addSite completion event.
    /// </summary>
    public delegate void addSiteCompletedEventHandler(object sender, addSiteCompletedEventArgs e);

    public partial class addSiteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Stores the reply array by reference, so later changes to that same array by its creator
        /// would be visible through this field.
        /// </summary>
        internal addSiteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Callback type for the end of an addSitePrice call.
    /// </summary>
    public delegate void addSitePriceCompletedEventHandler(object sender, addSitePriceCompletedEventArgs e);

    public partial class addSitePriceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Same pattern as the other args: status goes to the base class and the raw results go
        /// into the private field.
        /// </summary>
        internal addSitePriceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Delegate for addTrade completion, taking the raising object and the matching args.
    /// </summary>
    public delegate void addTradeCompletedEventHandler(object sender, addTradeCompletedEventArgs e);

    public partial class addTradeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// userState is typed as object and passed through untouched. Any token the caller
        /// attached, including null, reaches the handler unchanged.
        /// </summary>
        internal addTradeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Handler type for the completion of addTradePrice.
    /// </summary>
    public delegate void addTradePriceCompletedEventHandler(object sender, addTradePriceCompletedEventArgs e);

    public partial class addTradePriceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// An exception from the call is not thrown here; it is stored on the base class for the
        /// handler to inspect through Error.
        /// </summary>
        internal addTradePriceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Completion callback signature for addVtPeople.
    /// </summary>
    public delegate void addVtPeopleCompletedEventHandler(object sender, addVtPeopleCompletedEventArgs e);

    public partial class addVtPeopleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Builds the args for addVtPeople. The results array is kept without inspection, so an
        /// empty array and a null array are both stored as they are.
        /// </summary>
        internal addVtPeopleCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Handler type raised when a deleteExcludeApp call finishes.
    /// </summary>
    public delegate void deleteExcludeAppCompletedEventHandler(object sender, deleteExcludeAppCompletedEventArgs e);

    public partial class deleteExcludeAppCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Internal construction keeps callers outside the assembly from creating these args. They
        /// only receive them in a handler.
        /// </summary>
        internal deleteExcludeAppCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Delegate for the end of deleteExcludeIp.
    /// </summary>
    public delegate void deleteExcludeIpCompletedEventHandler(object sender, deleteExcludeIpCompletedEventArgs e);

    public partial class deleteExcludeIpCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Forwards the outcome to AsyncCompletedEventArgs and keeps the reply values for this
        /// operation.
        /// </summary>
        internal deleteExcludeIpCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Completion handler type for deleteExcludeKeyword.
    /// </summary>
    public delegate void deleteExcludeKeywordCompletedEventHandler(object sender, deleteExcludeKeywordCompletedEventArgs e);

    public partial class deleteExcludeKeywordCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Cancelled true and a non-null exception can both be passed. The base class keeps each as
        /// given, and RaiseExceptionIfNecessary reports the error before the cancellation.
        /// </summary>
        internal deleteExcludeKeywordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Callback signature for deleteExcludePeople completion.
    /// </summary>
    public delegate void deleteExcludePeopleCompletedEventHandler(object sender, deleteExcludePeopleCompletedEventArgs e);

    public partial class deleteExcludePeopleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Same three-step pattern as the others: the base constructor first, then results is
        /// assigned, with no other work.
        /// </summary>
        internal deleteExcludePeopleCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Handler type for the end of a deleteExcludeSite call.
    /// </summary>
    public delegate void deleteExcludeSiteCompletedEventHandler(object sender, deleteExcludeSiteCompletedEventArgs e);

    public partial class deleteExcludeSiteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Keeps the raw reply array for deleteExcludeSite, with no length or type check.
        /// </summary>
        internal deleteExcludeSiteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Delegate raised on completion of deleteInterestInfo.
    /// </summary>
    public delegate void deleteInterestInfoCompletedEventHandler(object sender, deleteInterestInfoCompletedEventArgs e);

    public partial class deleteInterestInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Exception, cancel flag and state go to the base class, which makes them read-only once
        /// construction ends.
        /// </summary>
        internal deleteInterestInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Completion handler type for deleteKeyword.
    /// </summary>
    public delegate void deleteKeywordCompletedEventHandler(object sender, deleteKeywordCompletedEventArgs e);

    public partial class deleteKeywordCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Stores the results reference as is. The args object holds the array only for as long as
        /// the args object itself is referenced.
        /// </summary>
        internal deleteKeywordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Callback signature for the end of deletePackInfo.
    /// </summary>
    public delegate void deletePackInfoCompletedEventHandler(object sender, deletePackInfoCompletedEventArgs e);

    public partial class deletePackInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Builds the args for deletePackInfo with the same field layout as every other args class
        /// here.
        /// </summary>
        internal deletePackInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Handler type for deleteRegion completion.
    /// </summary>
    public delegate void deleteRegionCompletedEventHandler(object sender, deleteRegionCompletedEventArgs e);

    public partial class deleteRegionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// userState passes through so a handler can match this completion to the call that started
        /// it.
        /// </summary>
        internal deleteRegionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Delegate for the end of a deleteRtRelation call.
    /// </summary>
    public delegate void deleteRtRelationCompletedEventHandler(object sender, deleteRtRelationCompletedEventArgs e);

    public partial class deleteRtRelationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Status goes to the base class; the object array of reply values is kept privately.
        /// </summary>
        internal deleteRtRelationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Completion handler type for deleteSite.
    /// </summary>
    public delegate void deleteSiteCompletedEventHandler(object sender, deleteSiteCompletedEventArgs e);

    public partial class deleteSiteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// No null checks: a null results array together with a null exception is accepted as is.
        /// </summary>
        internal deleteSiteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Callback signature raised when deleteSitePrice finishes.
    /// </summary>
    public delegate void deleteSitePriceCompletedEventHandler(object sender, deleteSitePriceCompletedEventArgs e);

    public partial class deleteSitePriceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Forwards the outcome and keeps the reply array for deleteSitePrice.
        /// </summary>
        internal deleteSitePriceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Handler type for the end of deleteTrade.
    /// </summary>
    public delegate void deleteTradeCompletedEventHandler(object sender, deleteTradeCompletedEventArgs e);

    public partial class deleteTradeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Same constructor pattern as the others: base status first, then the results reference.
        /// </summary>
        internal deleteTradeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Delegate for deleteTradePrice completion.
    /// </summary>
    public delegate void deleteTradePriceCompletedEventHandler(object sender, deleteTradePriceCompletedEventArgs e);

    public partial class deleteTradePriceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Records the outcome on the base class and keeps the raw reply values for
        /// deleteTradePrice.
        /// </summary>
        internal deleteTradePriceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Completion handler type for deleteVtPeople.
    /// </summary>
    public delegate void deleteVtPeopleCompletedEventHandler(object sender, deleteVtPeopleCompletedEventArgs e);

    public partial class deleteVtPeopleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Builds the deleteVtPeople args; the results array is kept without inspection.
        /// </summary>
        internal deleteVtPeopleCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Handler type for the end of getExcludeApp, following the same pattern as the add and delete
    /// handlers.
    /// </summary>
    public delegate void getExcludeAppCompletedEventHandler(object sender, getExcludeAppCompletedEventArgs e);

    public partial class getExcludeAppCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Keeps whatever getExcludeApp returned as an object array, so the element types are only
        /// known to whoever reads it.
        /// </summary>
        internal getExcludeAppCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Delegate for getExcludeIp completion.
    /// </summary>
    public delegate void getExcludeIpCompletedEventHandler(object sender, getExcludeIpCompletedEventArgs e);

    public partial class getExcludeIpCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Outcome goes to the base class; the reply array is stored by reference.
        /// </summary>
        internal getExcludeIpCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Completion callback type for getExcludeKeyword.
    /// </summary>
    public delegate void getExcludeKeywordCompletedEventHandler(object sender, getExcludeKeywordCompletedEventArgs e);

    public partial class getExcludeKeywordCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Same constructor shape as the others. The reply values are kept in results for this
        /// operation.
        /// </summary>
        internal getExcludeKeywordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Handler signature for the end of getExcludePeople.
    /// </summary>
    public delegate void getExcludePeopleCompletedEventHandler(object sender, getExcludePeopleCompletedEventArgs e);

    public partial class getExcludePeopleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// A failed call still produces these args, with Error set and results holding whatever
        /// array was passed, possibly null.
        /// </summary>
        internal getExcludePeopleCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Delegate for getExcludeSite completion.
    /// </summary>
    public delegate void getExcludeSiteCompletedEventHandler(object sender, getExcludeSiteCompletedEventArgs e);

    public partial class getExcludeSiteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Builds the getExcludeSite args by forwarding status to the base and storing the reply.
        /// </summary>
        internal getExcludeSiteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Completion handler type for getInterestInfo.
    /// </summary>
    public delegate void getInterestInfoCompletedEventHandler(object sender, getInterestInfoCompletedEventArgs e);

    public partial class getInterestInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// The reply values for getInterestInfo are kept as given, with no type or length check.
        /// </summary>
        internal getInterestInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Callback signature for the end of getKeyword.
    /// </summary>
    public delegate void getKeywordCompletedEventHandler(object sender, getKeywordCompletedEventArgs e);

    public partial class getKeywordCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Status goes up to AsyncCompletedEventArgs; the results reference is stored unchanged.
        /// </summary>
        internal getKeywordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Handler type for getKeywordByWordId completion. It is separate from the getKeyword handler
    /// because each operation has its own args type.
    /// </summary>
    public delegate void getKeywordByWordIdCompletedEventHandler(object sender, getKeywordByWordIdCompletedEventArgs e);

    public partial class getKeywordByWordIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Builds the args for getKeywordByWordId, keeping its reply array apart from getKeyword's.
        /// </summary>
        internal getKeywordByWordIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Delegate for the end of getPackInfo.
    /// </summary>
    public delegate void getPackInfoCompletedEventHandler(object sender, getPackInfoCompletedEventArgs e);

    public partial class getPackInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Forwards the outcome and keeps the reply values for getPackInfo.
        /// </summary>
        internal getPackInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Completion handler type for getPrice.
    /// </summary>
    public delegate void getPriceCompletedEventHandler(object sender, getPriceCompletedEventArgs e);

    public partial class getPriceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Stores the getPrice reply array by reference, after the base constructor has recorded
        /// the status.
        /// </summary>
        internal getPriceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Callback signature for getRegionConfig completion.
    /// </summary>
    public delegate void getRegionConfigCompletedEventHandler(object sender, getRegionConfigCompletedEventArgs e);

    public partial class getRegionConfigCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Same pattern: exception, cancel flag and state go to the base class; results is kept
        /// privately.
        /// </summary>
        internal getRegionConfigCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Handler type for the end of getSiteConfig.
    /// </summary>
    public delegate void getSiteConfigCompletedEventHandler(object sender, getSiteConfigCompletedEventArgs e);

    public partial class getSiteConfigCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Builds the getSiteConfig args; a null or empty results array is accepted without a
        /// check.
        /// </summary>
        internal getSiteConfigCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Delegate for getSiteUrl completion.
    /// </summary>
    public delegate void getSiteUrlCompletedEventHandler(object sender, getSiteUrlCompletedEventArgs e);

    public partial class getSiteUrlCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Outcome goes to the base class, and the reply values for getSiteUrl are stored as given.
        /// </summary>
        internal getSiteUrlCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Completion handler type for getTargetInfo.
    /// </summary>
    public delegate void getTargetInfoCompletedEventHandler(object sender, getTargetInfoCompletedEventArgs e);

    public partial class getTargetInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Keeps the getTargetInfo reply array after the base class has recorded the status.
        /// </summary>
        internal getTargetInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Callback signature for the end of getTradeSitePrice.
    /// </summary>
    public delegate void getTradeSitePriceCompletedEventHandler(object sender, getTradeSitePriceCompletedEventArgs e);

    public partial class getTradeSitePriceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Forwards the status and stores the getTradeSitePrice reply reference unchanged.
        /// </summary>
        internal getTradeSitePriceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Handler type for setExcludeIp completion. The set operations follow the same pattern as the
    /// add and delete ones.
    /// </summary>
    public delegate void setExcludeIpCompletedEventHandler(object sender, setExcludeIpCompletedEventArgs e);

    public partial class setExcludeIpCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Builds the setExcludeIp args; the base class keeps the status and results keeps the
        /// reply.
        /// </summary>
        internal setExcludeIpCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Delegate for the end of setExcludeKeyword.
    /// </summary>
    public delegate void setExcludeKeywordCompletedEventHandler(object sender, setExcludeKeywordCompletedEventArgs e);

    public partial class setExcludeKeywordCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Status is forwarded first, and then the results array is kept as given.
        /// </summary>
        internal setExcludeKeywordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Completion handler type for setExcludePeople.
    /// </summary>
    public delegate void setExcludePeopleCompletedEventHandler(object sender, setExcludePeopleCompletedEventArgs e);

    public partial class setExcludePeopleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Builds the setExcludePeople args with no argument checks.
        /// </summary>
        internal setExcludePeopleCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Callback signature for setExcludeSite completion.
    /// </summary>
    public delegate void setExcludeSiteCompletedEventHandler(object sender, setExcludeSiteCompletedEventArgs e);

    public partial class setExcludeSiteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Stores the setExcludeSite reply array by reference after the base constructor runs.
        /// </summary>
        internal setExcludeSiteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Handler type for the end of setInterestInfo.
    /// </summary>
    public delegate void setInterestInfoCompletedEventHandler(object sender, setInterestInfoCompletedEventArgs e);

    public partial class setInterestInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Outcome goes to AsyncCompletedEventArgs; the reply values are kept privately.
        /// </summary>
        internal setInterestInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Delegate for setKeyword completion.
    /// </summary>
    public delegate void setKeywordCompletedEventHandler(object sender, setKeywordCompletedEventArgs e);

    public partial class setKeywordCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Same constructor pattern as the others: base status, then the results reference.
        /// </summary>
        internal setKeywordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Completion handler type for setPackInfo.
    /// </summary>
    public delegate void setPackInfoCompletedEventHandler(object sender, setPackInfoCompletedEventArgs e);

    public partial class setPackInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Builds the setPackInfo args, keeping the reply array unchanged.
        /// </summary>
        internal setPackInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Callback signature for the end of setPrice.
    /// </summary>
    public delegate void setPriceCompletedEventHandler(object sender, setPriceCompletedEventArgs e);

    public partial class setPriceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Forwards exception, cancel flag and state, then stores the setPrice reply values.
        /// </summary>
        internal setPriceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Handler type for setRegionConfig completion.
    /// </summary>
    public delegate void setRegionConfigCompletedEventHandler(object sender, setRegionConfigCompletedEventArgs e);

    public partial class setRegionConfigCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// The reply array for setRegionConfig is stored as given, including null.
        /// </summary>
        internal setRegionConfigCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Delegate for the end of setSiteConfig.
    /// </summary>
    public delegate void setSiteConfigCompletedEventHandler(object sender, setSiteConfigCompletedEventArgs e);

    public partial class setSiteConfigCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Status goes to the base class, and the setSiteConfig results are kept by reference.
        /// </summary>
        internal setSiteConfigCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Completion handler type for setSiteUrl.
    /// </summary>
    public delegate void setSiteUrlCompletedEventHandler(object sender, setSiteUrlCompletedEventArgs e);

    public partial class setSiteUrlCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Builds the setSiteUrl args with the same layout as every other args class in this
        /// namespace.
        /// </summary>
        internal setSiteUrlCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Callback signature for setTargetInfo completion.
    /// </summary>
    public delegate void setTargetInfoCompletedEventHandler(object sender, setTargetInfoCompletedEventArgs e);

    public partial class setTargetInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Forwards the outcome and stores the setTargetInfo reply array unchanged.
        /// </summary>
        internal setTargetInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>
    /// Handler type for the end of setTradeSitePrice, the last completion delegate declared in this
    /// namespace.
    /// </summary>
    public delegate void setTradeSitePriceCompletedEventHandler(object sender, setTradeSitePriceCompletedEventArgs e);

    public partial class setTradeSitePriceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Builds the setTradeSitePrice args: status goes to the base class, and the reply values
        /// are kept in results with no check.
        /// </summary>
        internal setTradeSitePriceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

}
